/*
 * Builds the outline model of the panel from glo_SolarRegion and the corrected image. The region
 * border is split into pieces, and the pieces are sorted into top, bottom, left and right sides by
 * angle range and by which half of the image they fall in. Each side is then merged, smoothed,
 * clipped and read back as point tuples. The sides are extended from their ends to estimate the
 * four corners, and each corner is refined by intersecting a FindLine edge with the side lines.
 * The corner segments, the sides and the closed outline region are published through the
 * ExpSetGlobalVar setters, and the top and bottom corner lengths are checked against
 * alg_connerLenthAbs.
 */
namespace AtvisionInspection
{
    using HalconDotNet;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Security;

    public partial class SolorDetect_TALRADOR : ClassBase.ImgProcessBase
    {
        /// <summary>
        /// Takes no arguments and returns nothing. It reads glo_ImageCorrect, glo_SolarRegion and
        /// the alg_* limits through the getters, and reports through the AT_Add* methods. Both
        /// globals must be set before the call. On success it sets glo_CornerTL, glo_CornerTR,
        /// glo_CornerBL and glo_CornerBR, the four *LineXLD side contours and glo_RegionSolarModel,
        /// in that order. The overall result is added only after all eight have been set.
        /// </summary>
        [HandleProcessCorruptedStateExceptions, MethodImpl(MethodImplOptions.NoInlining), SecurityCritical]
        public void GenSolarModel()
        {
            // Iconic handles. Most are created empty below so each can be disposed before it is
            // reassigned, and again in the cleanup lists. The corner, side-line and solar-region
            // handles are not created empty and are not in those lists; they are passed to the
            // global setters instead.
            HObject ho_SolarRegion = null;
            HObject ho_TopLineXLD = null;
            HObject ho_BottomLineXLD = null;
            HObject ho_LeftLineXLD = null;
            HObject ho_RightLineXLD = null;
            HObject ho_CornerTL = null;
            HObject ho_CornerTR = null;
            HObject ho_CornerBL = null;
            HObject ho_CornerBR = null;
            HObject ho_Contours = null;
            HObject ho_ContoursSplit = null;
            HObject ho_SelectedContours = null;
            HObject ho_VerticalLines = null;
            HObject ho_HorizontalLines = null;
            HObject ho_TopLines = null;
            HObject ho_BottomLines = null;
            HObject ho_LeftLines = null;
            HObject ho_RightLines = null;
            HObject ho_UnionContours = null;
            HObject ho_SelectedTop = null;
            HObject ho_SelectedBottom = null;
            HObject ho_SelectedLeft = null;
            HObject ho_SelectedRight = null;
            HObject ho_CircleTopBegin = null;
            HObject ho_CrossTopBegin = null;
            HObject ho_CircleTopEnd = null;
            HObject ho_CrossTopEnd = null;
            HObject ho_CircleBottomBegin = null;
            HObject ho_CrossBottomBegin = null;
            HObject ho_CircleBottomEnd = null;
            HObject ho_CrossBottomEnd = null;
            HObject ho_CircleSide = null;
            HObject ho_CrossLeftBegin = null;
            HObject ho_CrossLeftEnd = null;
            HObject ho_CrossRightBegin = null;
            HObject ho_CrossRightEnd = null;
            HObject ho_RegionLineTop = null;
            HObject ho_RegionLineLeft = null;
            HObject ho_Cross_T_L = null;
            HObject ho_Cross_T_R = null;
            HObject ho_Cross_B_L = null;
            HObject ho_Cross_B_R = null;
            HObject ho_CrossPoint = null;
            HObject ho_CrossROI_BL = null;
            HObject ho_ImageReduced_Cross = null;
            HObject ho_binImage_Cross = null;
            HObject ho_RegionDifference = null;
            HObject ho_EndCross = null;
            HObject ho_TopContour = null;
            HObject ho_LeftContour = null;
            HObject ho_MidCornerLine_TL = null;
            HObject ho_ROIRect_TL = null;
            HObject ho_ImageReduced_TL = null;
            HObject ho_EdgeLine_TL = null;
            HObject ho_RightContour = null;
            HObject ho_MidCornerLine_TR = null;
            HObject ho_ROIRect_TR = null;
            HObject ho_ImageReduced_TR = null;
            HObject ho_EdgeLine_TR = null;
            HObject ho_BottomContour = null;
            HObject ho_MidCornerLine_BL = null;
            HObject ho_ROIRect_BL = null;
            HObject ho_ImageReduced_BL = null;
            HObject ho_binImage_BL = null;
            HObject ho_EdgeLine_BL = null;
            HObject ho_MidCornerLine_BR = null;
            HObject ho_ROIRect_BR = null;
            HObject ho_ImageReduced_BR = null;
            HObject ho_binImage_BR = null;
            HObject ho_EdgeLine_BR = null;
            HObject ho_Regions = null;
            HObject ho_ErrorRect = null;
            HTuple hv_Width = new HTuple();
            HTuple hv_Height = new HTuple();
            HTuple hv_ClipLength = new HTuple();
            HTuple hv_RowsTop = new HTuple();
            HTuple hv_ColsTop = new HTuple();
            HTuple hv_RowsBottom = new HTuple();
            HTuple hv_ColsBottom = new HTuple();
            HTuple hv_RowsLeft = new HTuple();
            HTuple hv_ColsLeft = new HTuple();
            HTuple hv_RowsRight = new HTuple();
            HTuple hv_ColsRight = new HTuple();
            HTuple hv_Radius = new HTuple();
            HTuple hv_RowCross_TopBegin = new HTuple();
            HTuple hv_ColCross_TopBegin = new HTuple();
            HTuple hv_RowCross_TopEnd = new HTuple();
            HTuple hv_ColCross_TopEnd = new HTuple();
            HTuple hv_RowCross_BottomBegin = new HTuple();
            HTuple hv_ColCross_BottomBegin = new HTuple();
            HTuple hv_RowCross_BottomEnd = new HTuple();
            HTuple hv_ColCross_BottomEnd = new HTuple();
            HTuple hv_RowCross_LeftBegin = new HTuple();
            HTuple hv_ColCross_LeftBegin = new HTuple();
            HTuple hv_RowCross_LeftEnd = new HTuple();
            HTuple hv_ColCross_LeftEnd = new HTuple();
            HTuple hv_RowCross_RightBegin = new HTuple();
            HTuple hv_ColCross_RightBegin = new HTuple();
            HTuple hv_RowCross_RightEnd = new HTuple();
            HTuple hv_ColCross_RightEnd = new HTuple();
            HTuple hv_Offset = new HTuple();
            HTuple hv_Row_TL = new HTuple();
            HTuple hv_Column_TL = new HTuple();
            HTuple hv_IsOverlapping = new HTuple();
            HTuple hv_Row_TR = new HTuple();
            HTuple hv_Column_TR = new HTuple();
            HTuple hv_Row_BL = new HTuple();
            HTuple hv_Column_BL = new HTuple();
            HTuple hv_Row_BR = new HTuple();
            HTuple hv_Column_BR = new HTuple();
            HTuple hv_RowEnds_Top = new HTuple();
            HTuple hv_ColEnds_Top = new HTuple();
            HTuple hv_RowEnds_Right = new HTuple();
            HTuple hv_ColEnds_Right = new HTuple();
            HTuple hv_RowEnds_Bottom = new HTuple();
            HTuple hv_ColEnds_Bottom = new HTuple();
            HTuple hv_RowEnds_Left = new HTuple();
            HTuple hv_ColEnds_Left = new HTuple();
            HTuple hv_RowBegin_TL = new HTuple();
            HTuple hv_ColBegin_TL = new HTuple();
            HTuple hv_RowEnd_TL = new HTuple();
            HTuple hv_ColEnd_TL = new HTuple();
            HTuple hv_RowCenter = new HTuple();
            HTuple hv_ColCenter = new HTuple();
            HTuple hv_RectRow_TL = new HTuple();
            HTuple hv_RectCol_TL = new HTuple();
            HTuple hv_RectPhi_TL = new HTuple();
            HTuple hv_RectLen1_TL = new HTuple();
            HTuple hv_RectLen2_TL = new HTuple();
            HTuple hv_Threshold = new HTuple();
            HTuple hv_ResultRow = new HTuple();
            HTuple hv_ResultColumn = new HTuple();
            HTuple hv_LineRowBegin = new HTuple();
            HTuple hv_LineColBegin = new HTuple();
            HTuple hv_LineRowEnd = new HTuple();
            HTuple hv_LineColEnd = new HTuple();
            HTuple hv_RowInter_Left = new HTuple();
            HTuple hv_ColInter_Left = new HTuple();
            HTuple hv_RowBegin_TR = new HTuple();
            HTuple hv_ColBegin_TR = new HTuple();
            HTuple hv_RowEnd_TR = new HTuple();
            HTuple hv_ColEnd_TR = new HTuple();
            HTuple hv_RectRow_TR = new HTuple();
            HTuple hv_RectCol_TR = new HTuple();
            HTuple hv_RectPhi_TR = new HTuple();
            HTuple hv_RectLen1_TR = new HTuple();
            HTuple hv_RectLen2_TR = new HTuple();
            HTuple hv_RowInter_Right = new HTuple();
            HTuple hv_ColInter_Right = new HTuple();
            HTuple hv_RowBegin_BL = new HTuple();
            HTuple hv_ColBegin_BL = new HTuple();
            HTuple hv_RowEnd_BL = new HTuple();
            HTuple hv_ColEnd_BL = new HTuple();
            HTuple hv_RectRow_BL = new HTuple();
            HTuple hv_RectCol_BL = new HTuple();
            HTuple hv_RectPhi_BL = new HTuple();
            HTuple hv_RectLen1_BL = new HTuple();
            HTuple hv_RectLen2_BL = new HTuple();
            HTuple hv_Convexity = new HTuple();
            HTuple hv_RowInter_Left1 = new HTuple();
            HTuple hv_ColInter_Left1 = new HTuple();
            HTuple hv_RowBegin_BR = new HTuple();
            HTuple hv_ColBegin_BR = new HTuple();
            HTuple hv_RowEnd_BR = new HTuple();
            HTuple hv_ColEnd_BR = new HTuple();
            HTuple hv_RectRow_BR = new HTuple();
            HTuple hv_RectCol_BR = new HTuple();
            HTuple hv_RectPhi_BR = new HTuple();
            HTuple hv_RectLen1_BR = new HTuple();
            HTuple hv_RectLen2_BR = new HTuple();
            HTuple hv_RowInter_Right1 = new HTuple();
            HTuple hv_ColInter_Right1 = new HTuple();
            HTuple hv_Length_TL = new HTuple();
            HTuple hv_Length_TR = new HTuple();
            HTuple hv_Length_BL = new HTuple();
            HTuple hv_Length_BR = new HTuple();
            HTuple hv_dLength_Top = new HTuple();
            HTuple hv_dLength_Bottom = new HTuple();
            HTuple hv_CornerRows = new HTuple();
            HTuple hv_CornerCols = new HTuple();
            HTuple hv_Area = new HTuple();
            // Remains null unless the inner handler catches a HalconException, which fills it from
            // the exception.
            HTuple hv_Exception = null;
            // Creates every temporary handle as an empty object, so the Dispose calls before each
            // reassignment and in the cleanup lists act on a valid object even if a step was never
            // reached.
            HOperatorSet.GenEmptyObj(out ho_Contours);
            HOperatorSet.GenEmptyObj(out ho_ContoursSplit);
            HOperatorSet.GenEmptyObj(out ho_SelectedContours);
            HOperatorSet.GenEmptyObj(out ho_VerticalLines);
            HOperatorSet.GenEmptyObj(out ho_HorizontalLines);
            HOperatorSet.GenEmptyObj(out ho_TopLines);
            HOperatorSet.GenEmptyObj(out ho_BottomLines);
            HOperatorSet.GenEmptyObj(out ho_LeftLines);
            HOperatorSet.GenEmptyObj(out ho_RightLines);
            HOperatorSet.GenEmptyObj(out ho_UnionContours);
            HOperatorSet.GenEmptyObj(out ho_SelectedTop);
            HOperatorSet.GenEmptyObj(out ho_SelectedBottom);
            HOperatorSet.GenEmptyObj(out ho_SelectedLeft);
            HOperatorSet.GenEmptyObj(out ho_SelectedRight);
            HOperatorSet.GenEmptyObj(out ho_CircleTopBegin);
            HOperatorSet.GenEmptyObj(out ho_CrossTopBegin);
            HOperatorSet.GenEmptyObj(out ho_CircleTopEnd);
            HOperatorSet.GenEmptyObj(out ho_CrossTopEnd);
            HOperatorSet.GenEmptyObj(out ho_CircleBottomBegin);
            HOperatorSet.GenEmptyObj(out ho_CrossBottomBegin);
            HOperatorSet.GenEmptyObj(out ho_CircleBottomEnd);
            HOperatorSet.GenEmptyObj(out ho_CrossBottomEnd);
            HOperatorSet.GenEmptyObj(out ho_CircleSide);
            HOperatorSet.GenEmptyObj(out ho_CrossLeftBegin);
            HOperatorSet.GenEmptyObj(out ho_CrossLeftEnd);
            HOperatorSet.GenEmptyObj(out ho_CrossRightBegin);
            HOperatorSet.GenEmptyObj(out ho_CrossRightEnd);
            HOperatorSet.GenEmptyObj(out ho_RegionLineTop);
            HOperatorSet.GenEmptyObj(out ho_RegionLineLeft);
            HOperatorSet.GenEmptyObj(out ho_Cross_T_L);
            HOperatorSet.GenEmptyObj(out ho_Cross_T_R);
            HOperatorSet.GenEmptyObj(out ho_Cross_B_L);
            HOperatorSet.GenEmptyObj(out ho_Cross_B_R);
            HOperatorSet.GenEmptyObj(out ho_CrossPoint);
            HOperatorSet.GenEmptyObj(out ho_CrossROI_BL);
            HOperatorSet.GenEmptyObj(out ho_ImageReduced_Cross);
            HOperatorSet.GenEmptyObj(out ho_binImage_Cross);
            HOperatorSet.GenEmptyObj(out ho_RegionDifference);
            HOperatorSet.GenEmptyObj(out ho_EndCross);
            HOperatorSet.GenEmptyObj(out ho_TopContour);
            HOperatorSet.GenEmptyObj(out ho_LeftContour);
            HOperatorSet.GenEmptyObj(out ho_MidCornerLine_TL);
            HOperatorSet.GenEmptyObj(out ho_ROIRect_TL);
            HOperatorSet.GenEmptyObj(out ho_ImageReduced_TL);
            HOperatorSet.GenEmptyObj(out ho_EdgeLine_TL);
            HOperatorSet.GenEmptyObj(out ho_RightContour);
            HOperatorSet.GenEmptyObj(out ho_MidCornerLine_TR);
            HOperatorSet.GenEmptyObj(out ho_ROIRect_TR);
            HOperatorSet.GenEmptyObj(out ho_ImageReduced_TR);
            HOperatorSet.GenEmptyObj(out ho_EdgeLine_TR);
            HOperatorSet.GenEmptyObj(out ho_BottomContour);
            HOperatorSet.GenEmptyObj(out ho_MidCornerLine_BL);
            HOperatorSet.GenEmptyObj(out ho_ROIRect_BL);
            HOperatorSet.GenEmptyObj(out ho_ImageReduced_BL);
            HOperatorSet.GenEmptyObj(out ho_binImage_BL);
            HOperatorSet.GenEmptyObj(out ho_EdgeLine_BL);
            HOperatorSet.GenEmptyObj(out ho_MidCornerLine_BR);
            HOperatorSet.GenEmptyObj(out ho_ROIRect_BR);
            HOperatorSet.GenEmptyObj(out ho_ImageReduced_BR);
            HOperatorSet.GenEmptyObj(out ho_binImage_BR);
            HOperatorSet.GenEmptyObj(out ho_EdgeLine_BR);
            HOperatorSet.GenEmptyObj(out ho_Regions);
            HOperatorSet.GenEmptyObj(out ho_ErrorRect);
            try
            {
                try
                {
                    // Width and Height come from the corrected image and are only used to split
                    // side candidates into halves. The solar region must be in the same pixel
                    // frame for that split to select the right pieces.
                    HOperatorSet.GetImageSize(this.ExpGetGlobalVar_glo_ImageCorrect(), out hv_Width, out hv_Height);
                    ho_Contours.Dispose();
                    // Turns the border of glo_SolarRegion into an XLD contour, using the contour
                    // mode given by the string-table entry.
                    HOperatorSet.GenContourRegionXld(this.ExpGetGlobalVar_glo_SolarRegion(), out ho_Contours, StringTable.ResourceStrings.KX0HrYNeb(316));
                    ho_ContoursSplit.Dispose();
                    // Splits the border contour into pieces with smoothing 5 and maximum distances
                    // 4 and 3, under the segmentation mode from the string table. This lets long,
                    // roughly straight stretches be classified and merged separately.
                    HOperatorSet.SegmentContoursXld(ho_Contours, out ho_ContoursSplit, StringTable.ResourceStrings.KX0HrYNeb(332), 5, 4, 3);
                    ho_SelectedContours.Dispose();
                    // Keeps a piece only when the string-table feature lies between 60 and 999999.
                    // Fragments below 60 never reach the angle classification.
                    HOperatorSet.SelectShapeXld(ho_ContoursSplit, out ho_SelectedContours, StringTable.ResourceStrings.KX0HrYNeb(346), StringTable.ResourceStrings.KX0HrYNeb(306), 60, 999999);
                    ho_VerticalLines.Dispose();
                    // A vertical candidate passes if its value falls in either of two ranges,
                    // -105° to -75° or 75° to 105°, both converted to radians. Both ranges use the
                    // same feature and are joined by the operation string, so a near-vertical
                    // piece is accepted whichever way its points run.
                    HOperatorSet.SelectShapeXld(ho_SelectedContours, out ho_VerticalLines, new HTuple(StringTable.ResourceStrings.KX0HrYNeb(370)).TupleConcat(StringTable.ResourceStrings.KX0HrYNeb(370)), StringTable.ResourceStrings.KX0HrYNeb(394), new HTuple(new HTuple(-105).TupleRad()).TupleConcat(new HTuple(75).TupleRad()), new HTuple(new HTuple(-75).TupleRad()).TupleConcat(new HTuple(105).TupleRad()));
                    ho_HorizontalLines.Dispose();
                    // A horizontal candidate needs a value within ±15°, about ±0.262 rad. Pieces
                    // between 15° and 75° in either sign fall into neither set and are dropped.
                    HOperatorSet.SelectShapeXld(ho_SelectedContours, out ho_HorizontalLines, StringTable.ResourceStrings.KX0HrYNeb(370), StringTable.ResourceStrings.KX0HrYNeb(394), new HTuple(-15).TupleRad(), new HTuple(15).TupleRad());
                    ho_TopLines.Dispose();
                    // Top and bottom are split at Height/2 on another string-table feature. With a
                    // 3000-row image, a piece valued 700 goes to TopLines and one valued 2400 to
                    // BottomLines. A value of exactly 1500 lies inside both inclusive ranges.
                    HOperatorSet.SelectShapeXld(ho_HorizontalLines, out ho_TopLines, StringTable.ResourceStrings.KX0HrYNeb(402), StringTable.ResourceStrings.KX0HrYNeb(306), 0, hv_Height / 2);
                    ho_BottomLines.Dispose();
                    HOperatorSet.SelectShapeXld(ho_HorizontalLines, out ho_BottomLines, StringTable.ResourceStrings.KX0HrYNeb(402), StringTable.ResourceStrings.KX0HrYNeb(306), hv_Height / 2, hv_Height);
                    ho_LeftLines.Dispose();
                    // Left and right are split the same way at Width/2. For example, 2048 columns
                    // gives a split at 1024.
                    HOperatorSet.SelectShapeXld(ho_VerticalLines, out ho_LeftLines, StringTable.ResourceStrings.KX0HrYNeb(426), StringTable.ResourceStrings.KX0HrYNeb(306), 0, hv_Width / 2);
                    ho_RightLines.Dispose();
                    HOperatorSet.SelectShapeXld(ho_VerticalLines, out ho_RightLines, StringTable.ResourceStrings.KX0HrYNeb(426), StringTable.ResourceStrings.KX0HrYNeb(306), hv_Width / 2, hv_Width);
                    ho_UnionContours.Dispose();
                    // Joins collinear top pieces (maximum distance 500, relative 50, shift 35,
                    // angle 0.7 rad) so a side broken by gaps becomes one contour, then smooths it
                    // over 5 points. TopLines is disposed first because SmoothContoursXld writes
                    // into the same variable.
                    HOperatorSet.UnionCollinearContoursXld(ho_TopLines, out ho_UnionContours, 500, 50, 35, 0.7, StringTable.ResourceStrings.KX0HrYNeb(456));
                    ho_TopLines.Dispose();
                    HOperatorSet.SmoothContoursXld(ho_UnionContours, out ho_TopLines, 5);
                    ho_SelectedTop.Dispose();
                    // Only merged contours with a feature value of 500 or more count as the top
                    // side. The code below reads the result as a single point list per side.
                    HOperatorSet.SelectShapeXld(ho_TopLines, out ho_SelectedTop, StringTable.ResourceStrings.KX0HrYNeb(346), StringTable.ResourceStrings.KX0HrYNeb(306), 500, 999999);
                    ho_UnionContours.Dispose();
                    // Same merge, smooth and size filter for the bottom side. UnionContours is
                    // reused and disposed before each call.
                    HOperatorSet.UnionCollinearContoursXld(ho_BottomLines, out ho_UnionContours, 500, 50, 35, 0.7, StringTable.ResourceStrings.KX0HrYNeb(456));
                    ho_BottomLines.Dispose();
                    HOperatorSet.SmoothContoursXld(ho_UnionContours, out ho_BottomLines, 5);
                    ho_SelectedBottom.Dispose();
                    HOperatorSet.SelectShapeXld(ho_BottomLines, out ho_SelectedBottom, StringTable.ResourceStrings.KX0HrYNeb(346), StringTable.ResourceStrings.KX0HrYNeb(306), 500, 999999);
                    ho_UnionContours.Dispose();
                    // Left side, with the same merge, smoothing and size parameters.
                    HOperatorSet.UnionCollinearContoursXld(ho_LeftLines, out ho_UnionContours, 500, 50, 35, 0.7, StringTable.ResourceStrings.KX0HrYNeb(456));
                    ho_LeftLines.Dispose();
                    HOperatorSet.SmoothContoursXld(ho_UnionContours, out ho_LeftLines, 5);
                    ho_SelectedLeft.Dispose();
                    HOperatorSet.SelectShapeXld(ho_LeftLines, out ho_SelectedLeft, StringTable.ResourceStrings.KX0HrYNeb(346), StringTable.ResourceStrings.KX0HrYNeb(306), 500, 999999);
                    ho_UnionContours.Dispose();
                    // Right side, with the same merge, smoothing and size parameters.
                    HOperatorSet.UnionCollinearContoursXld(ho_RightLines, out ho_UnionContours, 500, 50, 35, 0.7, StringTable.ResourceStrings.KX0HrYNeb(456));
                    ho_RightLines.Dispose();
                    HOperatorSet.SmoothContoursXld(ho_UnionContours, out ho_RightLines, 5);
                    ho_SelectedRight.Dispose();
                    HOperatorSet.SelectShapeXld(ho_RightLines, out ho_SelectedRight, StringTable.ResourceStrings.KX0HrYNeb(346), StringTable.ResourceStrings.KX0HrYNeb(306), 500, 999999);
                    // Each side is clipped at both ends by ClipLength 20 under the clip mode from
                    // the string table. The corners are rebuilt later by extending these trimmed
                    // sides, so the removed ends are not used.
                    hv_ClipLength = 20;
                    // ho_ClippedContour is reused four times. Each result replaces a Selected*
                    // handle after the unclipped contour is disposed, so ownership moves to that
                    // Selected* variable, which the cleanup lists release.
                    HObject ho_ClippedContour;
                    HOperatorSet.ClipEndPointsContoursXld(ho_SelectedTop, out ho_ClippedContour, StringTable.ResourceStrings.KX0HrYNeb(3360), hv_ClipLength);
                    ho_SelectedTop.Dispose();
                    ho_SelectedTop = ho_ClippedContour;
                    HOperatorSet.ClipEndPointsContoursXld(ho_SelectedBottom, out ho_ClippedContour, StringTable.ResourceStrings.KX0HrYNeb(3360), hv_ClipLength);
                    ho_SelectedBottom.Dispose();
                    ho_SelectedBottom = ho_ClippedContour;
                    HOperatorSet.ClipEndPointsContoursXld(ho_SelectedLeft, out ho_ClippedContour, StringTable.ResourceStrings.KX0HrYNeb(3360), hv_ClipLength);
                    ho_SelectedLeft.Dispose();
                    ho_SelectedLeft = ho_ClippedContour;
                    HOperatorSet.ClipEndPointsContoursXld(ho_SelectedRight, out ho_ClippedContour, StringTable.ResourceStrings.KX0HrYNeb(3360), hv_ClipLength);
                    ho_SelectedRight.Dispose();
                    ho_SelectedRight = ho_ClippedContour;
                    // Reads each side's points in their stored order. The direction is not fixed
                    // by the earlier steps, so it is normalized next.
                    HOperatorSet.GetContourXld(ho_SelectedTop, out hv_RowsTop, out hv_ColsTop);
                    HOperatorSet.GetContourXld(ho_SelectedBottom, out hv_RowsBottom, out hv_ColsBottom);
                    HOperatorSet.GetContourXld(ho_SelectedLeft, out hv_RowsLeft, out hv_ColsLeft);
                    HOperatorSet.GetContourXld(ho_SelectedRight, out hv_RowsRight, out hv_ColsRight);
                    // Puts the top side in left-to-right order. When the first column is greater
                    // than the last, rows and columns are both reversed so the pairs stay matched;
                    // for example, columns 1900…150 become 150…1900.
                    if ((int)new HTuple(hv_ColsTop.TupleSelect(0).TupleGreater(hv_ColsTop.TupleSelect(new HTuple(hv_ColsTop.TupleLength()) - 1))) != 0)
                    {
                        HOperatorSet.TupleInverse(hv_RowsTop, out hv_RowsTop);
                        HOperatorSet.TupleInverse(hv_ColsTop, out hv_ColsTop);
                    }
                    // The bottom side gets the same left-to-right order, so its first point is its
                    // left end.
                    if ((int)new HTuple(hv_ColsBottom.TupleSelect(0).TupleGreater(hv_ColsBottom.TupleSelect(new HTuple(hv_ColsBottom.TupleLength()) - 1))) != 0)
                    {
                        HOperatorSet.TupleInverse(hv_RowsBottom, out hv_RowsBottom);
                        HOperatorSet.TupleInverse(hv_ColsBottom, out hv_ColsBottom);
                    }
                    // The left side is ordered top to bottom by comparing its first and last rows;
                    // for example, rows 2600…80 become 80…2600.
                    if ((int)new HTuple(hv_RowsLeft.TupleSelect(0).TupleGreater(hv_RowsLeft.TupleSelect(new HTuple(hv_RowsLeft.TupleLength()) - 1))) != 0)
                    {
                        HOperatorSet.TupleInverse(hv_RowsLeft, out hv_RowsLeft);
                        HOperatorSet.TupleInverse(hv_ColsLeft, out hv_ColsLeft);
                    }
                    // The right side gets the same top-to-bottom order, so its first point is its
                    // top end.
                    if ((int)new HTuple(hv_RowsRight.TupleSelect(0).TupleGreater(hv_RowsRight.TupleSelect(new HTuple(hv_RowsRight.TupleLength()) - 1))) != 0)
                    {
                        HOperatorSet.TupleInverse(hv_RowsRight, out hv_RowsRight);
                        HOperatorSet.TupleInverse(hv_ColsRight, out hv_ColsRight);
                    }
                    // Radius 120 picks a second point near each end of each side. The circle
                    // around an end point crosses the side about 120 pixels in, and the end point
                    // plus that crossing define the straight line used to extend that end toward
                    // the corner.
                    hv_Radius = 120;
                    // Crossing of a full circle (0 to 360°) centered on the top side's first point
                    // with the top contour. The results are sorted by the string-table order
                    // option.
                    HOperatorSet.IntersectionCircleContourXld(ho_SelectedTop, hv_RowsTop.TupleSelect(0), hv_ColsTop.TupleSelect(0), hv_Radius, 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowCross_TopBegin, out hv_ColCross_TopBegin);
                    ho_CircleTopBegin.Dispose();
                    HOperatorSet.GenCircleContourXld(out ho_CircleTopBegin, hv_RowsTop.TupleSelect(0), hv_ColsTop.TupleSelect(0), hv_Radius, 0, 6.28318, StringTable.ResourceStrings.KX0HrYNeb(3376), 1);
                    ho_CrossTopBegin.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_CrossTopBegin, hv_RowCross_TopBegin, hv_ColCross_TopBegin, 36, new HTuple(45).TupleRad());
                    // Same for the top side's last point, which is its right end because of the
                    // ordering above.
                    HOperatorSet.IntersectionCircleContourXld(ho_SelectedTop, hv_RowsTop.TupleSelect(new HTuple(hv_RowsTop.TupleLength()) - 1), hv_ColsTop.TupleSelect(new HTuple(hv_ColsTop.TupleLength()) - 1), hv_Radius, 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowCross_TopEnd, out hv_ColCross_TopEnd);
                    ho_CircleTopEnd.Dispose();
                    HOperatorSet.GenCircleContourXld(out ho_CircleTopEnd, hv_RowsTop.TupleSelect(new HTuple(hv_RowsTop.TupleLength()) - 1), hv_ColsTop.TupleSelect(new HTuple(hv_ColsTop.TupleLength()) - 1), hv_Radius, 0, 6.28318, StringTable.ResourceStrings.KX0HrYNeb(3376), 1);
                    ho_CrossTopEnd.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_CrossTopEnd, hv_RowCross_TopEnd, hv_ColCross_TopEnd, 36, new HTuple(45).TupleRad());
                    // Bottom side: the first (left) end, then the last (right) end.
                    HOperatorSet.IntersectionCircleContourXld(ho_SelectedBottom, hv_RowsBottom.TupleSelect(0), hv_ColsBottom.TupleSelect(0), hv_Radius, 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowCross_BottomBegin, out hv_ColCross_BottomBegin);
                    ho_CircleBottomBegin.Dispose();
                    HOperatorSet.GenCircleContourXld(out ho_CircleBottomBegin, hv_RowsBottom.TupleSelect(0), hv_ColsBottom.TupleSelect(0), hv_Radius, 0, 6.28318, StringTable.ResourceStrings.KX0HrYNeb(3376), 1);
                    ho_CrossBottomBegin.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_CrossBottomBegin, hv_RowCross_BottomBegin, hv_ColCross_BottomBegin, 36, new HTuple(45).TupleRad());
                    HOperatorSet.IntersectionCircleContourXld(ho_SelectedBottom, hv_RowsBottom.TupleSelect(new HTuple(hv_RowsBottom.TupleLength()) - 1), hv_ColsBottom.TupleSelect(new HTuple(hv_ColsBottom.TupleLength()) - 1), hv_Radius, 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowCross_BottomEnd, out hv_ColCross_BottomEnd);
                    ho_CircleBottomEnd.Dispose();
                    HOperatorSet.GenCircleContourXld(out ho_CircleBottomEnd, hv_RowsBottom.TupleSelect(new HTuple(hv_RowsBottom.TupleLength()) - 1), hv_ColsBottom.TupleSelect(new HTuple(hv_ColsBottom.TupleLength()) - 1), hv_Radius, 0, 6.28318, StringTable.ResourceStrings.KX0HrYNeb(3376), 1);
                    ho_CrossBottomEnd.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_CrossBottomEnd, hv_RowCross_BottomEnd, hv_ColCross_BottomEnd, 36, new HTuple(45).TupleRad());
                    // Left side: the first (top) end, then the last (bottom) end. CircleSide is
                    // reused and disposed before each of the four side circles.
                    HOperatorSet.IntersectionCircleContourXld(ho_SelectedLeft, hv_RowsLeft.TupleSelect(0), hv_ColsLeft.TupleSelect(0), hv_Radius, 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowCross_LeftBegin, out hv_ColCross_LeftBegin);
                    ho_CircleSide.Dispose();
                    HOperatorSet.GenCircleContourXld(out ho_CircleSide, hv_RowsLeft.TupleSelect(0), hv_ColsLeft.TupleSelect(0), hv_Radius, 0, 6.28318, StringTable.ResourceStrings.KX0HrYNeb(3376), 1);
                    ho_CrossLeftBegin.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_CrossLeftBegin, hv_RowCross_LeftBegin, hv_ColCross_LeftBegin, 36, new HTuple(45).TupleRad());
                    HOperatorSet.IntersectionCircleContourXld(ho_SelectedLeft, hv_RowsLeft.TupleSelect(new HTuple(hv_RowsLeft.TupleLength()) - 1), hv_ColsLeft.TupleSelect(new HTuple(hv_ColsLeft.TupleLength()) - 1), hv_Radius, 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowCross_LeftEnd, out hv_ColCross_LeftEnd);
                    ho_CircleSide.Dispose();
                    HOperatorSet.GenCircleContourXld(out ho_CircleSide, hv_RowsLeft.TupleSelect(new HTuple(hv_RowsLeft.TupleLength()) - 1), hv_ColsLeft.TupleSelect(new HTuple(hv_ColsLeft.TupleLength()) - 1), hv_Radius, 0, 6.28318, StringTable.ResourceStrings.KX0HrYNeb(3376), 1);
                    ho_CrossLeftEnd.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_CrossLeftEnd, hv_RowCross_LeftEnd, hv_ColCross_LeftEnd, 36, new HTuple(45).TupleRad());
                    // Right side: the top end, then the bottom end.
                    HOperatorSet.IntersectionCircleContourXld(ho_SelectedRight, hv_RowsRight.TupleSelect(0), hv_ColsRight.TupleSelect(0), hv_Radius, 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowCross_RightBegin, out hv_ColCross_RightBegin);
                    ho_CircleSide.Dispose();
                    HOperatorSet.GenCircleContourXld(out ho_CircleSide, hv_RowsRight.TupleSelect(0), hv_ColsRight.TupleSelect(0), hv_Radius, 0, 6.28318, StringTable.ResourceStrings.KX0HrYNeb(3376), 1);
                    ho_CrossRightBegin.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_CrossRightBegin, hv_RowCross_RightBegin, hv_ColCross_RightBegin, 36, new HTuple(45).TupleRad());
                    HOperatorSet.IntersectionCircleContourXld(ho_SelectedRight, hv_RowsRight.TupleSelect(new HTuple(hv_RowsRight.TupleLength()) - 1), hv_ColsRight.TupleSelect(new HTuple(hv_ColsRight.TupleLength()) - 1), hv_Radius, 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowCross_RightEnd, out hv_ColCross_RightEnd);
                    ho_CircleSide.Dispose();
                    HOperatorSet.GenCircleContourXld(out ho_CircleSide, hv_RowsRight.TupleSelect(new HTuple(hv_RowsRight.TupleLength()) - 1), hv_ColsRight.TupleSelect(new HTuple(hv_ColsRight.TupleLength()) - 1), hv_Radius, 0, 6.28318, StringTable.ResourceStrings.KX0HrYNeb(3376), 1);
                    ho_CrossRightEnd.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_CrossRightEnd, hv_RowCross_RightEnd, hv_ColCross_RightEnd, 36, new HTuple(45).TupleRad());
                    // A circle can cross a noisy or bent contour more than once. Only the first
                    // crossing is kept, so each end gives exactly one point to IntersectionLines;
                    // a single crossing is left as it is.
                    if ((int)new HTuple(new HTuple(hv_RowCross_TopBegin.TupleLength()).TupleGreater(1)) != 0)
                    {
                        hv_RowCross_TopBegin = hv_RowCross_TopBegin.TupleSelect(0);
                        hv_ColCross_TopBegin = hv_ColCross_TopBegin.TupleSelect(0);
                    }
                    if ((int)new HTuple(new HTuple(hv_RowCross_TopEnd.TupleLength()).TupleGreater(1)) != 0)
                    {
                        hv_RowCross_TopEnd = hv_RowCross_TopEnd.TupleSelect(0);
                        hv_ColCross_TopEnd = hv_ColCross_TopEnd.TupleSelect(0);
                    }
                    if ((int)new HTuple(new HTuple(hv_RowCross_BottomBegin.TupleLength()).TupleGreater(1)) != 0)
                    {
                        hv_RowCross_BottomBegin = hv_RowCross_BottomBegin.TupleSelect(0);
                        hv_ColCross_BottomBegin = hv_ColCross_BottomBegin.TupleSelect(0);
                    }
                    if ((int)new HTuple(new HTuple(hv_RowCross_BottomEnd.TupleLength()).TupleGreater(1)) != 0)
                    {
                        hv_RowCross_BottomEnd = hv_RowCross_BottomEnd.TupleSelect(0);
                        hv_ColCross_BottomEnd = hv_ColCross_BottomEnd.TupleSelect(0);
                    }
                    if ((int)new HTuple(new HTuple(hv_RowCross_LeftBegin.TupleLength()).TupleGreater(1)) != 0)
                    {
                        hv_RowCross_LeftBegin = hv_RowCross_LeftBegin.TupleSelect(0);
                        hv_ColCross_LeftBegin = hv_ColCross_LeftBegin.TupleSelect(0);
                    }
                    if ((int)new HTuple(new HTuple(hv_RowCross_LeftEnd.TupleLength()).TupleGreater(1)) != 0)
                    {
                        hv_RowCross_LeftEnd = hv_RowCross_LeftEnd.TupleSelect(0);
                        hv_ColCross_LeftEnd = hv_ColCross_LeftEnd.TupleSelect(0);
                    }
                    if ((int)new HTuple(new HTuple(hv_RowCross_RightBegin.TupleLength()).TupleGreater(1)) != 0)
                    {
                        hv_RowCross_RightBegin = hv_RowCross_RightBegin.TupleSelect(0);
                        hv_ColCross_RightBegin = hv_ColCross_RightBegin.TupleSelect(0);
                    }
                    if ((int)new HTuple(new HTuple(hv_RowCross_RightEnd.TupleLength()).TupleGreater(1)) != 0)
                    {
                        hv_RowCross_RightEnd = hv_RowCross_RightEnd.TupleSelect(0);
                        hv_ColCross_RightEnd = hv_ColCross_RightEnd.TupleSelect(0);
                    }
                    // A half-pixel shift is applied to one point of each side line before
                    // intersecting. Top points move down 0.5 row and bottom points up; left points
                    // move right 0.5 column and right points left.
                    hv_Offset = 0.5;
                    ho_RegionLineTop.Dispose();
                    HOperatorSet.GenRegionLine(out ho_RegionLineTop, hv_RowsTop.TupleSelect(0) + hv_Offset, hv_ColsTop.TupleSelect(0), hv_RowCross_TopBegin, hv_ColCross_TopBegin);
                    ho_RegionLineLeft.Dispose();
                    HOperatorSet.GenRegionLine(out ho_RegionLineLeft, hv_RowsLeft.TupleSelect(0), hv_ColsLeft.TupleSelect(0) + hv_Offset, hv_RowCross_LeftBegin, hv_ColCross_LeftBegin);
                    // Top-left corner estimate: the intersection of the infinite line through the
                    // top side's first point and its 120-pixel crossing with the matching line on
                    // the left side. For example, a top line along row 100.5 and a left line along
                    // column 50.5 meet at (100.5, 50.5), even though both sides were clipped short
                    // of that point.
                    HOperatorSet.IntersectionLines(hv_RowsTop.TupleSelect(0) + hv_Offset, hv_ColsTop.TupleSelect(0), hv_RowCross_TopBegin, hv_ColCross_TopBegin, hv_RowsLeft.TupleSelect(0), hv_ColsLeft.TupleSelect(0) + hv_Offset, hv_RowCross_LeftBegin, hv_ColCross_LeftBegin, out hv_Row_TL, out hv_Column_TL, out hv_IsOverlapping);
                    ho_Cross_T_L.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross_T_L, hv_Row_TL, hv_Column_TL, 36, 0.785398);
                    // Top-right corner estimate: the top side's last end intersected with the
                    // right side's first end.
                    HOperatorSet.IntersectionLines(hv_RowsTop.TupleSelect(new HTuple(hv_RowsTop.TupleLength()) - 1) + hv_Offset, hv_ColsTop.TupleSelect(new HTuple(hv_ColsTop.TupleLength()) - 1), hv_RowCross_TopEnd, hv_ColCross_TopEnd, hv_RowsRight.TupleSelect(0), hv_ColsRight.TupleSelect(0) - hv_Offset, hv_RowCross_RightBegin, hv_ColCross_RightBegin, out hv_Row_TR, out hv_Column_TR, out hv_IsOverlapping);
                    ho_Cross_T_R.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross_T_R, hv_Row_TR, hv_Column_TR, 36, 0.785398);
                    // Bottom-left corner estimate: the bottom side's first end intersected with
                    // the left side's last end.
                    HOperatorSet.IntersectionLines(hv_RowsBottom.TupleSelect(0) - hv_Offset, hv_ColsBottom.TupleSelect(0), hv_RowCross_BottomBegin, hv_ColCross_BottomBegin, hv_RowsLeft.TupleSelect(new HTuple(hv_RowsLeft.TupleLength()) - 1), hv_ColsLeft.TupleSelect(new HTuple(hv_ColsLeft.TupleLength()) - 1) + hv_Offset, hv_RowCross_LeftEnd, hv_ColCross_LeftEnd, out hv_Row_BL, out hv_Column_BL, out hv_IsOverlapping);
                    ho_Cross_B_L.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross_B_L, hv_Row_BL, hv_Column_BL, 36, 0.785398);
                    // Bottom-right corner estimate: the bottom side's last end intersected with
                    // the right side's last end. The column shift is written here as the literal
                    // 0.5.
                    HOperatorSet.IntersectionLines(hv_RowsBottom.TupleSelect(new HTuple(hv_RowsBottom.TupleLength()) - 1) - hv_Offset, hv_ColsBottom.TupleSelect(new HTuple(hv_ColsBottom.TupleLength()) - 1), hv_RowCross_BottomEnd, hv_ColCross_BottomEnd, hv_RowsRight.TupleSelect(new HTuple(hv_RowsRight.TupleLength()) - 1), hv_ColsRight.TupleSelect(new HTuple(hv_ColsRight.TupleLength()) - 1) - 0.5, hv_RowCross_RightEnd, hv_ColCross_RightEnd, out hv_Row_BR, out hv_Column_BR, out hv_IsOverlapping);
                    ho_Cross_B_R.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross_B_R, hv_Row_BR, hv_Column_BR, 36, 0.785398);
                    ho_CrossPoint.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_CrossPoint, hv_RowCross_BottomBegin, hv_ColCross_BottomBegin, 6, 0.785398);
                    ho_CrossROI_BL.Dispose();
                    HOperatorSet.GenRectangle2(out ho_CrossROI_BL, hv_Row_BL, hv_Column_BL, 0, 200, 200);
                    ho_ImageReduced_Cross.Dispose();
                    HOperatorSet.ReduceDomain(this.ExpGetGlobalVar_glo_ImageCorrect(), ho_CrossROI_BL, out ho_ImageReduced_Cross);
                    ho_binImage_Cross.Dispose();
                    HOperatorSet.Threshold(ho_ImageReduced_Cross, out ho_binImage_Cross, 128, 255);
                    ho_RegionDifference.Dispose();
                    HOperatorSet.Difference(ho_CrossROI_BL, ho_binImage_Cross, out ho_RegionDifference);
                    // Creates an empty tuple if the variable is null, so the indexed write that
                    // follows always has a target.
                    if (hv_RowsTop == null)
                    {
                        hv_RowsTop = new HTuple();
                    }
                    // Snaps the side tuples to the estimated corners. The top side's index 0
                    // becomes the top-left corner and its last index the top-right, so the clipped
                    // ends reach the corners again. The same is done for bottom (BL, BR), left
                    // (TL, BL) and right (TR, BR).
                    hv_RowsTop[0] = hv_Row_TL;
                    if (hv_ColsTop == null)
                    {
                        hv_ColsTop = new HTuple();
                    }
                    hv_ColsTop[0] = hv_Column_TL;
                    if (hv_RowsTop == null)
                    {
                        hv_RowsTop = new HTuple();
                    }
                    // Assigning to the last index overwrites that element; the tuple does not
                    // grow.
                    hv_RowsTop[new HTuple(hv_RowsTop.TupleLength()) - 1] = hv_Row_TR;
                    if (hv_ColsTop == null)
                    {
                        hv_ColsTop = new HTuple();
                    }
                    hv_ColsTop[new HTuple(hv_ColsTop.TupleLength()) - 1] = hv_Column_TR;
                    if (hv_RowsBottom == null)
                    {
                        hv_RowsBottom = new HTuple();
                    }
                    hv_RowsBottom[0] = hv_Row_BL;
                    if (hv_ColsBottom == null)
                    {
                        hv_ColsBottom = new HTuple();
                    }
                    hv_ColsBottom[0] = hv_Column_BL;
                    if (hv_RowsBottom == null)
                    {
                        hv_RowsBottom = new HTuple();
                    }
                    hv_RowsBottom[new HTuple(hv_RowsBottom.TupleLength()) - 1] = hv_Row_BR;
                    if (hv_ColsBottom == null)
                    {
                        hv_ColsBottom = new HTuple();
                    }
                    hv_ColsBottom[new HTuple(hv_ColsBottom.TupleLength()) - 1] = hv_Column_BR;
                    if (hv_RowsLeft == null)
                    {
                        hv_RowsLeft = new HTuple();
                    }
                    // The left side shares its corners with top and bottom. Its first point is set
                    // to TL and its last to BL, the same values written into those sides.
                    hv_RowsLeft[0] = hv_Row_TL;
                    if (hv_ColsLeft == null)
                    {
                        hv_ColsLeft = new HTuple();
                    }
                    hv_ColsLeft[0] = hv_Column_TL;
                    if (hv_RowsLeft == null)
                    {
                        hv_RowsLeft = new HTuple();
                    }
                    hv_RowsLeft[new HTuple(hv_RowsLeft.TupleLength()) - 1] = hv_Row_BL;
                    if (hv_ColsLeft == null)
                    {
                        hv_ColsLeft = new HTuple();
                    }
                    hv_ColsLeft[new HTuple(hv_ColsLeft.TupleLength()) - 1] = hv_Column_BL;
                    if (hv_RowsRight == null)
                    {
                        hv_RowsRight = new HTuple();
                    }
                    // The right side's ends become TR at index 0 and BR at the last index.
                    hv_RowsRight[0] = hv_Row_TR;
                    if (hv_ColsRight == null)
                    {
                        hv_ColsRight = new HTuple();
                    }
                    hv_ColsRight[0] = hv_Column_TR;
                    if (hv_RowsRight == null)
                    {
                        hv_RowsRight = new HTuple();
                    }
                    hv_RowsRight[new HTuple(hv_RowsRight.TupleLength()) - 1] = hv_Row_BR;
                    if (hv_ColsRight == null)
                    {
                        hv_ColsRight = new HTuple();
                    }
                    hv_ColsRight[new HTuple(hv_ColsRight.TupleLength()) - 1] = hv_Column_BR;
                    // Reverses bottom and left so the four sides chain clockwise: top TL→TR, right
                    // TR→BR, bottom BR→BL, left BL→TL. After this, bottom index 0 is the BR corner
                    // and left index 0 is the BL corner. The corner refinement below indexes on
                    // that.
                    HOperatorSet.TupleInverse(hv_RowsBottom, out hv_RowsBottom);
                    HOperatorSet.TupleInverse(hv_ColsBottom, out hv_ColsBottom);
                    HOperatorSet.TupleInverse(hv_RowsLeft, out hv_RowsLeft);
                    HOperatorSet.TupleInverse(hv_ColsLeft, out hv_ColsLeft);
                    // Stores each side's two end corners as a pair. These pairs define the
                    // straight side lines that every fitted corner edge is intersected with. The
                    // pairs are not reassigned afterwards, so they keep the first corner estimates
                    // throughout refinement.
                    hv_RowEnds_Top = new HTuple();
                    hv_RowEnds_Top = hv_RowEnds_Top.TupleConcat(hv_RowsTop.TupleSelect(0));
                    hv_RowEnds_Top = hv_RowEnds_Top.TupleConcat(hv_RowsTop.TupleSelect(new HTuple(hv_RowsTop.TupleLength()) - 1));
                    hv_ColEnds_Top = new HTuple();
                    hv_ColEnds_Top = hv_ColEnds_Top.TupleConcat(hv_ColsTop.TupleSelect(0));
                    hv_ColEnds_Top = hv_ColEnds_Top.TupleConcat(hv_ColsTop.TupleSelect(new HTuple(hv_ColsTop.TupleLength()) - 1));
                    ho_EndCross.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_EndCross, hv_RowEnds_Top.TupleSelect(0), hv_ColEnds_Top.TupleSelect(0), 26, 0.785398);
                    ho_EndCross.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_EndCross, hv_RowEnds_Top.TupleSelect(1), hv_ColEnds_Top.TupleSelect(1), 26, 0.785398);
                    // The right side pair is [TR, BR].
                    hv_RowEnds_Right = new HTuple();
                    hv_RowEnds_Right = hv_RowEnds_Right.TupleConcat(hv_RowsRight.TupleSelect(0));
                    hv_RowEnds_Right = hv_RowEnds_Right.TupleConcat(hv_RowsRight.TupleSelect(new HTuple(hv_RowsRight.TupleLength()) - 1));
                    hv_ColEnds_Right = new HTuple();
                    hv_ColEnds_Right = hv_ColEnds_Right.TupleConcat(hv_ColsRight.TupleSelect(0));
                    hv_ColEnds_Right = hv_ColEnds_Right.TupleConcat(hv_ColsRight.TupleSelect(new HTuple(hv_ColsRight.TupleLength()) - 1));
                    ho_EndCross.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_EndCross, hv_RowEnds_Right.TupleSelect(0), hv_ColEnds_Right.TupleSelect(0), 26, 0.785398);
                    ho_EndCross.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_EndCross, hv_RowEnds_Right.TupleSelect(1), hv_ColEnds_Right.TupleSelect(1), 26, 0.785398);
                    // After the reversal, the bottom side pair is [BR, BL].
                    hv_RowEnds_Bottom = new HTuple();
                    hv_RowEnds_Bottom = hv_RowEnds_Bottom.TupleConcat(hv_RowsBottom.TupleSelect(0));
                    hv_RowEnds_Bottom = hv_RowEnds_Bottom.TupleConcat(hv_RowsBottom.TupleSelect(new HTuple(hv_RowsBottom.TupleLength()) - 1));
                    hv_ColEnds_Bottom = new HTuple();
                    hv_ColEnds_Bottom = hv_ColEnds_Bottom.TupleConcat(hv_ColsBottom.TupleSelect(0));
                    hv_ColEnds_Bottom = hv_ColEnds_Bottom.TupleConcat(hv_ColsBottom.TupleSelect(new HTuple(hv_ColsBottom.TupleLength()) - 1));
                    ho_EndCross.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_EndCross, hv_RowEnds_Bottom.TupleSelect(0), hv_ColEnds_Bottom.TupleSelect(0), 26, 0.785398);
                    ho_EndCross.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_EndCross, hv_RowEnds_Bottom.TupleSelect(1), hv_ColEnds_Bottom.TupleSelect(1), 26, 0.785398);
                    // After the reversal, the left side pair is [BL, TL].
                    hv_RowEnds_Left = new HTuple();
                    hv_RowEnds_Left = hv_RowEnds_Left.TupleConcat(hv_RowsLeft.TupleSelect(0));
                    hv_RowEnds_Left = hv_RowEnds_Left.TupleConcat(hv_RowsLeft.TupleSelect(new HTuple(hv_RowsLeft.TupleLength()) - 1));
                    hv_ColEnds_Left = new HTuple();
                    hv_ColEnds_Left = hv_ColEnds_Left.TupleConcat(hv_ColsLeft.TupleSelect(0));
                    hv_ColEnds_Left = hv_ColEnds_Left.TupleConcat(hv_ColsLeft.TupleSelect(new HTuple(hv_ColsLeft.TupleLength()) - 1));
                    ho_EndCross.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_EndCross, hv_RowEnds_Left.TupleSelect(0), hv_ColEnds_Left.TupleSelect(0), 26, 0.785398);
                    ho_EndCross.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_EndCross, hv_RowEnds_Left.TupleSelect(1), hv_ColEnds_Left.TupleSelect(1), 26, 0.785398);
                    ho_TopContour.Dispose();
                    // Polyline contours of the top and left sides, built before any corner is
                    // refined. The circle crossings for the corners are measured on these copies,
                    // not on the tuples edited later.
                    HOperatorSet.GenContourPolygonXld(out ho_TopContour, hv_RowsTop, hv_ColsTop);
                    ho_LeftContour.Dispose();
                    HOperatorSet.GenContourPolygonXld(out ho_LeftContour, hv_RowsLeft, hv_ColsLeft);
                    // Finds where a circle of radius alg_Broken_CornerLenH + 5 around the top-left
                    // corner crosses the top side, giving the corner segment's start on the top
                    // edge. For example, a corner at (100, 50) with CornerLenH 30 gives a point
                    // about 35 pixels along the top, near (100, 85).
                    HOperatorSet.IntersectionCircleContourXld(ho_TopContour, hv_Row_TL, hv_Column_TL, this.ExpGetGlobalVar_alg_Broken_CornerLenH() + 5, 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowBegin_TL, out hv_ColBegin_TL);
                    ho_CrossTopEnd.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_CrossTopEnd, hv_RowBegin_TL, hv_ColBegin_TL, 100, 0.785398);
                    // The end on the left side uses radius alg_Broken_CornerLenV without the +5,
                    // so the two legs around this corner can have different lengths.
                    HOperatorSet.IntersectionCircleContourXld(ho_LeftContour, hv_Row_TL, hv_Column_TL, this.ExpGetGlobalVar_alg_Broken_CornerLenV(), 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowEnd_TL, out hv_ColEnd_TL);
                    ho_CrossTopEnd.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_CrossTopEnd, hv_RowEnd_TL, hv_ColEnd_TL, 100, 0.785398);
                    ho_MidCornerLine_TL.Dispose();
                    HOperatorSet.GenRegionLine(out ho_MidCornerLine_TL, hv_RowBegin_TL, hv_ColBegin_TL, hv_RowEnd_TL, hv_ColEnd_TL);
                    hv_RowCenter = (hv_RowBegin_TL + hv_RowEnd_TL) / 2;
                    hv_ColCenter = (hv_ColBegin_TL + hv_ColEnd_TL) / 2;
                    ho_MidCornerLine_TL.Dispose();
                    HOperatorSet.GenRegionLine(out ho_MidCornerLine_TL, hv_RowBegin_TL, hv_ColBegin_TL, hv_RowEnd_TL, hv_ColEnd_TL);
                    ho_ROIRect_TL.Dispose();
                    HOperatorSet.GenRectangle2(out ho_ROIRect_TL, hv_RowCenter, hv_ColCenter, new HTuple(45).TupleRad(), 100, 80);
                    // The smallest enclosing rotated rectangle of the one-pixel line between the
                    // two leg points gives its center and orientation. The search rectangle is
                    // rebuilt there with half-lengths 100 and 50, about 200 by 100 pixels lying
                    // along the corner segment.
                    HOperatorSet.SmallestRectangle2(ho_MidCornerLine_TL, out hv_RectRow_TL, out hv_RectCol_TL, out hv_RectPhi_TL, out hv_RectLen1_TL, out hv_RectLen2_TL);
                    ho_ROIRect_TL.Dispose();
                    HOperatorSet.GenRectangle2(out ho_ROIRect_TL, hv_RectRow_TL, hv_RectCol_TL, hv_RectPhi_TL, 100, 50);
                    // Registers the top-left search rectangle through AT_AddExecRegion, with
                    // labels from the string table; each corner is registered the same way.
                    this.AT_AddExecRegion(ho_ROIRect_TL, StringTable.ResourceStrings.KX0HrYNeb(864), StringTable.ResourceStrings.KX0HrYNeb(3396), StringTable.ResourceStrings.KX0HrYNeb(3156), StringTable.ResourceStrings.KX0HrYNeb(1432), 0, StringTable.ResourceStrings.KX0HrYNeb(3418));
                    ho_ImageReduced_TL.Dispose();
                    // Restricts the corrected image to that rectangle, so FindLine only sees gray
                    // values around this corner.
                    HOperatorSet.ReduceDomain(this.ExpGetGlobalVar_glo_ImageCorrect(), ho_ROIRect_TL, out ho_ImageReduced_TL);
                    // Threshold 20 is set once and passed unchanged to FindLine for all four
                    // corners.
                    hv_Threshold = 20;
                    ho_EdgeLine_TL.Dispose();
                    // FindLine runs from the left-side leg to the top-side leg, with arguments 80
                    // and 60 and string-table options. It returns the fitted edge as
                    // LineRowBegin/LineColBegin to LineRowEnd/LineColEnd, and only those four
                    // values are used below.
                    this.FindLine(ho_ImageReduced_TL, out ho_EdgeLine_TL, hv_RowEnd_TL, hv_ColEnd_TL, hv_RowBegin_TL, hv_ColBegin_TL, 80, StringTable.ResourceStrings.KX0HrYNeb(3430), StringTable.ResourceStrings.KX0HrYNeb(3450), hv_Threshold, 60, StringTable.ResourceStrings.KX0HrYNeb(3464), out hv_ResultRow, out hv_ResultColumn, out hv_LineRowBegin, out hv_LineColBegin, out hv_LineRowEnd, out hv_LineColEnd);
                    // Intersects the fitted edge with the top side line through the stored [TL,
                    // TR] pair, giving the refined start of the top side. IntersectionLines works
                    // on infinite lines, so the point may lie outside both segments.
                    HOperatorSet.IntersectionLines(hv_RowEnds_Top.TupleSelect(0), hv_ColEnds_Top.TupleSelect(0), hv_RowEnds_Top.TupleSelect(1), hv_ColEnds_Top.TupleSelect(1), hv_LineRowBegin, hv_LineColBegin, hv_LineRowEnd, hv_LineColEnd, out hv_Row_TL, out hv_Column_TL, out hv_IsOverlapping);
                    ho_Cross_T_L.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross_T_L, hv_Row_TL, hv_Column_TL, 36, new HTuple(45).TupleRad());
                    // Only a non-empty intersection replaces the top side's first point; otherwise
                    // the earlier corner estimate stays.
                    if ((int)new HTuple(new HTuple(hv_Row_TL.TupleLength()).TupleNotEqual(0)) != 0)
                    {
                        if (hv_RowsTop == null)
                        {
                            hv_RowsTop = new HTuple();
                        }
                        hv_RowsTop[0] = hv_Row_TL;
                        if (hv_ColsTop == null)
                        {
                            hv_ColsTop = new HTuple();
                        }
                        hv_ColsTop[0] = hv_Column_TL;
                    }
                    // Same intersection with the left side line [BL, TL]. The left side now runs
                    // bottom to top, so its last index is the top-left end and is the one
                    // replaced.
                    HOperatorSet.IntersectionLines(hv_RowEnds_Left.TupleSelect(0), hv_ColEnds_Left.TupleSelect(0), hv_RowEnds_Left.TupleSelect(1), hv_ColEnds_Left.TupleSelect(1), hv_LineRowBegin, hv_LineColBegin, hv_LineRowEnd, hv_LineColEnd, out hv_RowInter_Left, out hv_ColInter_Left, out hv_IsOverlapping);
                    ho_Cross_T_L.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross_T_L, hv_RowInter_Left, hv_ColInter_Left, 36, new HTuple(45).TupleRad());
                    if ((int)new HTuple(new HTuple(hv_RowInter_Left.TupleLength()).TupleNotEqual(0)) != 0)
                    {
                        if (hv_RowsLeft == null)
                        {
                            hv_RowsLeft = new HTuple();
                        }
                        hv_RowsLeft[new HTuple(hv_RowsLeft.TupleLength()) - 1] = hv_RowInter_Left;
                        if (hv_ColsLeft == null)
                        {
                            hv_ColsLeft = new HTuple();
                        }
                        hv_ColsLeft[new HTuple(hv_RowsLeft.TupleLength()) - 1] = hv_ColInter_Left;
                    }
                    // The top-left corner contour is a two-point polyline from the refined top
                    // start to the refined left end. Its length is measured later as this corner's
                    // size.
                    HOperatorSet.GenContourPolygonXld(out ho_CornerTL, hv_RowsTop.TupleSelect(0).TupleConcat(hv_RowsLeft.TupleSelect(new HTuple(hv_RowsLeft.TupleLength()) - 1)), hv_ColsTop.TupleSelect(0).TupleConcat(hv_ColsLeft.TupleSelect(new HTuple(hv_ColsLeft.TupleLength()) - 1)));
                    this.ExpSetGlobalVar_glo_CornerTL(ho_CornerTL);
                    ho_RightContour.Dispose();
                    // Right side contour in TR→BR order, built before the right side is refined.
                    // It is used for the crossings at both the top-right and bottom-right corners.
                    HOperatorSet.GenContourPolygonXld(out ho_RightContour, hv_RowsRight, hv_ColsRight);
                    // Top-right legs: radius CornerLenH along the top side (without the +5 used at
                    // top-left) and CornerLenV along the right side.
                    HOperatorSet.IntersectionCircleContourXld(ho_TopContour, hv_Row_TR, hv_Column_TR, this.ExpGetGlobalVar_alg_Broken_CornerLenH(), 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowBegin_TR, out hv_ColBegin_TR);
                    HOperatorSet.IntersectionCircleContourXld(ho_RightContour, hv_Row_TR, hv_Column_TR, this.ExpGetGlobalVar_alg_Broken_CornerLenV(), 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowEnd_TR, out hv_ColEnd_TR);
                    ho_MidCornerLine_TR.Dispose();
                    HOperatorSet.GenRegionLine(out ho_MidCornerLine_TR, hv_RowBegin_TR, hv_ColBegin_TR, hv_RowEnd_TR, hv_ColEnd_TR);
                    // The center and orientation of the line between the legs place a search
                    // rectangle with half-lengths 100 and 50, the same size as at top-left.
                    HOperatorSet.SmallestRectangle2(ho_MidCornerLine_TR, out hv_RectRow_TR, out hv_RectCol_TR, out hv_RectPhi_TR, out hv_RectLen1_TR, out hv_RectLen2_TR);
                    hv_RowCenter = (hv_RowBegin_TR + hv_RowEnd_TR) / 2;
                    hv_ColCenter = (hv_ColBegin_TR + hv_ColEnd_TR) / 2;
                    ho_ROIRect_TR.Dispose();
                    HOperatorSet.GenRectangle2(out ho_ROIRect_TR, hv_RowCenter, hv_ColCenter, new HTuple(35).TupleRad(), 60, 150);
                    ho_ROIRect_TR.Dispose();
                    HOperatorSet.GenRectangle2(out ho_ROIRect_TR, hv_RectRow_TR, hv_RectCol_TR, hv_RectPhi_TR, 100, 50);
                    // Registers the top-right search rectangle with its own string-table labels.
                    this.AT_AddExecRegion(ho_ROIRect_TR, StringTable.ResourceStrings.KX0HrYNeb(864), StringTable.ResourceStrings.KX0HrYNeb(3476), StringTable.ResourceStrings.KX0HrYNeb(3156), StringTable.ResourceStrings.KX0HrYNeb(1432), 0, StringTable.ResourceStrings.KX0HrYNeb(3498));
                    ho_ImageReduced_TR.Dispose();
                    HOperatorSet.ReduceDomain(this.ExpGetGlobalVar_glo_ImageCorrect(), ho_ROIRect_TR, out ho_ImageReduced_TR);
                    ho_EdgeLine_TR.Dispose();
                    // For this corner FindLine runs from the top-side leg to the right-side leg,
                    // with arguments 60 and 20 and a different string-table option from the
                    // top-left call.
                    this.FindLine(ho_ImageReduced_TR, out ho_EdgeLine_TR, hv_RowBegin_TR, hv_ColBegin_TR, hv_RowEnd_TR, hv_ColEnd_TR, 60, StringTable.ResourceStrings.KX0HrYNeb(2674), StringTable.ResourceStrings.KX0HrYNeb(3450), hv_Threshold, 20, StringTable.ResourceStrings.KX0HrYNeb(3510), out hv_ResultRow, out hv_ResultColumn, out hv_LineRowBegin, out hv_LineColBegin, out hv_LineRowEnd, out hv_LineColEnd);
                    // Refined top-right point on the top side line. When a point is returned, it
                    // is written into the top side's last index.
                    HOperatorSet.IntersectionLines(hv_RowEnds_Top.TupleSelect(0), hv_ColEnds_Top.TupleSelect(0), hv_RowEnds_Top.TupleSelect(1), hv_ColEnds_Top.TupleSelect(1), hv_LineRowBegin, hv_LineColBegin, hv_LineRowEnd, hv_LineColEnd, out hv_Row_TR, out hv_Column_TR, out hv_IsOverlapping);
                    ho_Cross_T_L.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross_T_L, hv_Row_TR, hv_Column_TR, 36, new HTuple(45).TupleRad());
                    if ((int)new HTuple(new HTuple(hv_Row_TR.TupleLength()).TupleNotEqual(0)) != 0)
                    {
                        if (hv_RowsTop == null)
                        {
                            hv_RowsTop = new HTuple();
                        }
                        hv_RowsTop[new HTuple(hv_RowsTop.TupleLength()) - 1] = hv_Row_TR;
                        if (hv_ColsTop == null)
                        {
                            hv_ColsTop = new HTuple();
                        }
                        hv_ColsTop[new HTuple(hv_ColsTop.TupleLength()) - 1] = hv_Column_TR;
                    }
                    // Intersection with the right side line [TR, BR]. The result replaces the
                    // right side's first point, which is its top end.
                    HOperatorSet.IntersectionLines(hv_RowEnds_Right.TupleSelect(0), hv_ColEnds_Right.TupleSelect(0), hv_RowEnds_Right.TupleSelect(1), hv_ColEnds_Right.TupleSelect(1), hv_LineRowBegin, hv_LineColBegin, hv_LineRowEnd, hv_LineColEnd, out hv_RowInter_Right, out hv_ColInter_Right, out hv_IsOverlapping);
                    ho_Cross_T_L.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross_T_L, hv_RowInter_Right, hv_ColInter_Right, 36, new HTuple(45).TupleRad());
                    if ((int)new HTuple(new HTuple(hv_RowInter_Right.TupleLength()).TupleNotEqual(0)) != 0)
                    {
                        if (hv_RowsRight == null)
                        {
                            hv_RowsRight = new HTuple();
                        }
                        hv_RowsRight[0] = hv_RowInter_Right;
                        if (hv_ColsRight == null)
                        {
                            hv_ColsRight = new HTuple();
                        }
                        hv_ColsRight[0] = hv_ColInter_Right;
                    }
                    // Top-right corner contour: from the top side's last point to the right side's
                    // first point.
                    HOperatorSet.GenContourPolygonXld(out ho_CornerTR, hv_RowsTop.TupleSelect(new HTuple(hv_RowsTop.TupleLength()) - 1).TupleConcat(hv_RowsRight.TupleSelect(0)), hv_ColsTop.TupleSelect(new HTuple(hv_ColsTop.TupleLength()) - 1).TupleConcat(hv_ColsRight.TupleSelect(0)));
                    this.ExpSetGlobalVar_glo_CornerTR(ho_CornerTR);
                    ho_BottomContour.Dispose();
                    // Bottom side contour in BR→BL order, built after the top and left refinements
                    // and before any bottom or right refinement.
                    HOperatorSet.GenContourPolygonXld(out ho_BottomContour, hv_RowsBottom, hv_ColsBottom);
                    // Bottom-left legs: both use radius CornerLenH, one on the left contour built
                    // earlier and one on the bottom contour. Row_BL/Column_BL still hold the first
                    // corner estimate here.
                    HOperatorSet.IntersectionCircleContourXld(ho_LeftContour, hv_Row_BL, hv_Column_BL, this.ExpGetGlobalVar_alg_Broken_CornerLenH(), 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowBegin_BL, out hv_ColBegin_BL);
                    HOperatorSet.IntersectionCircleContourXld(ho_BottomContour, hv_Row_BL, hv_Column_BL, this.ExpGetGlobalVar_alg_Broken_CornerLenH(), 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowEnd_BL, out hv_ColEnd_BL);
                    ho_MidCornerLine_BL.Dispose();
                    // The line between the legs is moved before it is measured: its start on the
                    // left side moves 40 columns left and its end on the bottom moves 40 rows
                    // down. For example, legs at (2570, 50) and (2600, 80) become (2570, 10) and
                    // (2640, 80).
                    HOperatorSet.GenRegionLine(out ho_MidCornerLine_BL, hv_RowBegin_BL, hv_ColBegin_BL - 40, hv_RowEnd_BL + 40, hv_ColEnd_BL);
                    HOperatorSet.SmallestRectangle2(ho_MidCornerLine_BL, out hv_RectRow_BL, out hv_RectCol_BL, out hv_RectPhi_BL, out hv_RectLen1_BL, out hv_RectLen2_BL);
                    ho_ROIRect_BL.Dispose();
                    // Search rectangle with half-lengths 100 and 80, wider across the segment than
                    // at the other corners.
                    HOperatorSet.GenRectangle2(out ho_ROIRect_BL, hv_RectRow_BL, hv_RectCol_BL, hv_RectPhi_BL, 100, 80);
                    this.AT_AddExecRegion(ho_ROIRect_BL, StringTable.ResourceStrings.KX0HrYNeb(864), StringTable.ResourceStrings.KX0HrYNeb(3524), StringTable.ResourceStrings.KX0HrYNeb(3156), StringTable.ResourceStrings.KX0HrYNeb(1432), 0, StringTable.ResourceStrings.KX0HrYNeb(3546));
                    ho_ImageReduced_BL.Dispose();
                    HOperatorSet.ReduceDomain(this.ExpGetGlobalVar_glo_ImageCorrect(), ho_ROIRect_BL, out ho_ImageReduced_BL);
                    ho_binImage_BL.Dispose();
                    HOperatorSet.Threshold(ho_ImageReduced_BL, out ho_binImage_BL, 0, 105);
                    HOperatorSet.Convexity(ho_binImage_BL, out hv_Convexity);
                    ho_EdgeLine_BL.Dispose();
                    // FindLine uses the same moved leg points as the rectangle, with arguments 80
                    // and 20.
                    this.FindLine(ho_ImageReduced_BL, out ho_EdgeLine_BL, hv_RowBegin_BL, hv_ColBegin_BL - 40, hv_RowEnd_BL + 40, hv_ColEnd_BL, 80, StringTable.ResourceStrings.KX0HrYNeb(2674), StringTable.ResourceStrings.KX0HrYNeb(3450), hv_Threshold, 20, StringTable.ResourceStrings.KX0HrYNeb(3464), out hv_ResultRow, out hv_ResultColumn, out hv_LineRowBegin, out hv_LineColBegin, out hv_LineRowEnd, out hv_LineColEnd);
                    // Refined bottom-left point on the bottom side line [BR, BL]. It replaces the
                    // bottom side's last index, which is its left end after the reversal.
                    HOperatorSet.IntersectionLines(hv_RowEnds_Bottom.TupleSelect(0), hv_ColEnds_Bottom.TupleSelect(0), hv_RowEnds_Bottom.TupleSelect(1), hv_ColEnds_Bottom.TupleSelect(1), hv_LineRowBegin, hv_LineColBegin, hv_LineRowEnd, hv_LineColEnd, out hv_Row_BL, out hv_Column_BL, out hv_IsOverlapping);
                    ho_Cross_T_L.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross_T_L, hv_Row_BL, hv_Column_BL, 36, new HTuple(45).TupleRad());
                    if ((int)new HTuple(new HTuple(hv_Row_BL.TupleLength()).TupleNotEqual(0)) != 0)
                    {
                        if (hv_RowsBottom == null)
                        {
                            hv_RowsBottom = new HTuple();
                        }
                        hv_RowsBottom[new HTuple(hv_RowsBottom.TupleLength()) - 1] = hv_Row_BL;
                        if (hv_ColsBottom == null)
                        {
                            hv_ColsBottom = new HTuple();
                        }
                        hv_ColsBottom[new HTuple(hv_ColsBottom.TupleLength()) - 1] = hv_Column_BL;
                    }
                    // Intersection with the left side line. It replaces the left side's first
                    // point, its bottom end.
                    HOperatorSet.IntersectionLines(hv_RowEnds_Left.TupleSelect(0), hv_ColEnds_Left.TupleSelect(0), hv_RowEnds_Left.TupleSelect(1), hv_ColEnds_Left.TupleSelect(1), hv_LineRowBegin, hv_LineColBegin, hv_LineRowEnd, hv_LineColEnd, out hv_RowInter_Left1, out hv_ColInter_Left1, out hv_IsOverlapping);
                    ho_Cross_T_L.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross_T_L, hv_RowInter_Left1, hv_ColInter_Left1, 36, new HTuple(45).TupleRad());
                    if ((int)new HTuple(new HTuple(hv_RowInter_Left1.TupleLength()).TupleNotEqual(0)) != 0)
                    {
                        if (hv_RowsLeft == null)
                        {
                            hv_RowsLeft = new HTuple();
                        }
                        hv_RowsLeft[0] = hv_RowInter_Left1;
                        if (hv_ColsLeft == null)
                        {
                            hv_ColsLeft = new HTuple();
                        }
                        hv_ColsLeft[0] = hv_ColInter_Left1;
                    }
                    // Bottom-left corner contour: from the bottom side's last point to the left
                    // side's first point.
                    HOperatorSet.GenContourPolygonXld(out ho_CornerBL, hv_RowsBottom.TupleSelect(new HTuple(hv_RowsBottom.TupleLength()) - 1).TupleConcat(hv_RowsLeft.TupleSelect(0)), hv_ColsBottom.TupleSelect(new HTuple(hv_ColsBottom.TupleLength()) - 1).TupleConcat(hv_ColsLeft.TupleSelect(0)));
                    this.ExpSetGlobalVar_glo_CornerBL(ho_CornerBL);
                    // Bottom-right legs, both with radius CornerLenH, on the right contour and on
                    // the bottom contour.
                    HOperatorSet.IntersectionCircleContourXld(ho_RightContour, hv_Row_BR, hv_Column_BR, this.ExpGetGlobalVar_alg_Broken_CornerLenH(), 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowBegin_BR, out hv_ColBegin_BR);
                    HOperatorSet.IntersectionCircleContourXld(ho_BottomContour, hv_Row_BR, hv_Column_BR, this.ExpGetGlobalVar_alg_Broken_CornerLenH(), 0, new HTuple(360).TupleRad(), StringTable.ResourceStrings.KX0HrYNeb(3376), out hv_RowEnd_BR, out hv_ColEnd_BR);
                    ho_MidCornerLine_BR.Dispose();
                    HOperatorSet.GenRegionLine(out ho_MidCornerLine_BR, hv_RowBegin_BR, hv_ColBegin_BR, hv_RowEnd_BR, hv_ColEnd_BR);
                    HOperatorSet.SmallestRectangle2(ho_MidCornerLine_BR, out hv_RectRow_BR, out hv_RectCol_BR, out hv_RectPhi_BR, out hv_RectLen1_BR, out hv_RectLen2_BR);
                    ho_ROIRect_BR.Dispose();
                    // Search rectangle along the segment with half-lengths 100 and 50.
                    HOperatorSet.GenRectangle2(out ho_ROIRect_BR, hv_RectRow_BR, hv_RectCol_BR, hv_RectPhi_BR, 100, 50);
                    this.AT_AddExecRegion(ho_ROIRect_BR, StringTable.ResourceStrings.KX0HrYNeb(864), StringTable.ResourceStrings.KX0HrYNeb(3558), StringTable.ResourceStrings.KX0HrYNeb(3156), StringTable.ResourceStrings.KX0HrYNeb(1432), 0, StringTable.ResourceStrings.KX0HrYNeb(3580));
                    ho_ImageReduced_BR.Dispose();
                    HOperatorSet.ReduceDomain(this.ExpGetGlobalVar_glo_ImageCorrect(), ho_ROIRect_BR, out ho_ImageReduced_BR);
                    ho_binImage_BR.Dispose();
                    HOperatorSet.Threshold(ho_ImageReduced_BR, out ho_binImage_BR, 0, 150);
                    ho_EdgeLine_BR.Dispose();
                    // FindLine from the right-side leg to the bottom-side leg, with arguments 60
                    // and 20.
                    this.FindLine(ho_ImageReduced_BR, out ho_EdgeLine_BR, hv_RowBegin_BR, hv_ColBegin_BR, hv_RowEnd_BR, hv_ColEnd_BR, 60, StringTable.ResourceStrings.KX0HrYNeb(2674), StringTable.ResourceStrings.KX0HrYNeb(3450), hv_Threshold, 20, StringTable.ResourceStrings.KX0HrYNeb(3510), out hv_ResultRow, out hv_ResultColumn, out hv_LineRowBegin, out hv_LineColBegin, out hv_LineRowEnd, out hv_LineColEnd);
                    // Intersection with the right side line [TR, BR]. It replaces the right side's
                    // last point, its bottom end.
                    HOperatorSet.IntersectionLines(hv_RowEnds_Right.TupleSelect(0), hv_ColEnds_Right.TupleSelect(0), hv_RowEnds_Right.TupleSelect(1), hv_ColEnds_Right.TupleSelect(1), hv_LineRowBegin, hv_LineColBegin, hv_LineRowEnd, hv_LineColEnd, out hv_RowInter_Right1, out hv_ColInter_Right1, out hv_IsOverlapping);
                    ho_Cross_T_L.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross_T_L, hv_RowInter_Right1, hv_ColInter_Right1, 36, new HTuple(45).TupleRad());
                    if ((int)new HTuple(new HTuple(hv_RowInter_Right1.TupleLength()).TupleNotEqual(0)) != 0)
                    {
                        if (hv_RowsRight == null)
                        {
                            hv_RowsRight = new HTuple();
                        }
                        hv_RowsRight[new HTuple(hv_RowsRight.TupleLength()) - 1] = hv_RowInter_Right1;
                        if (hv_ColsRight == null)
                        {
                            hv_ColsRight = new HTuple();
                        }
                        hv_ColsRight[new HTuple(hv_ColsRight.TupleLength()) - 1] = hv_ColInter_Right1;
                    }
                    // Intersection with the bottom side line [BR, BL]. It replaces the bottom
                    // side's first point, its right end.
                    HOperatorSet.IntersectionLines(hv_RowEnds_Bottom.TupleSelect(0), hv_ColEnds_Bottom.TupleSelect(0), hv_RowEnds_Bottom.TupleSelect(1), hv_ColEnds_Bottom.TupleSelect(1), hv_LineRowBegin, hv_LineColBegin, hv_LineRowEnd, hv_LineColEnd, out hv_Row_BR, out hv_Column_BR, out hv_IsOverlapping);
                    ho_Cross_T_L.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross_T_L, hv_Row_BR, hv_Column_BR, 36, new HTuple(45).TupleRad());
                    if ((int)new HTuple(new HTuple(hv_Row_BR.TupleLength()).TupleNotEqual(0)) != 0)
                    {
                        if (hv_RowsBottom == null)
                        {
                            hv_RowsBottom = new HTuple();
                        }
                        hv_RowsBottom[0] = hv_Row_BR;
                        if (hv_ColsBottom == null)
                        {
                            hv_ColsBottom = new HTuple();
                        }
                        hv_ColsBottom[0] = hv_Column_BR;
                    }
                    // Bottom-right corner contour: from the bottom side's first point to the right
                    // side's last point.
                    HOperatorSet.GenContourPolygonXld(out ho_CornerBR, hv_RowsBottom.TupleSelect(0).TupleConcat(hv_RowsRight.TupleSelect(new HTuple(hv_RowsRight.TupleLength()) - 1)), hv_ColsBottom.TupleSelect(0).TupleConcat(hv_ColsRight.TupleSelect(new HTuple(hv_ColsRight.TupleLength()) - 1)));
                    this.ExpSetGlobalVar_glo_CornerBR(ho_CornerBR);
                    // Each side is published as a polyline through all its points. Its end points
                    // now match the refined corner contours.
                    HOperatorSet.GenContourPolygonXld(out ho_TopLineXLD, hv_RowsTop, hv_ColsTop);
                    this.ExpSetGlobalVar_glo_TopLineXLD(ho_TopLineXLD);
                    HOperatorSet.GenContourPolygonXld(out ho_BottomLineXLD, hv_RowsBottom, hv_ColsBottom);
                    this.ExpSetGlobalVar_glo_BottomLineXLD(ho_BottomLineXLD);
                    HOperatorSet.GenContourPolygonXld(out ho_LeftLineXLD, hv_RowsLeft, hv_ColsLeft);
                    this.ExpSetGlobalVar_glo_LeftLineXLD(ho_LeftLineXLD);
                    HOperatorSet.GenContourPolygonXld(out ho_RightLineXLD, hv_RowsRight, hv_ColsRight);
                    this.ExpSetGlobalVar_glo_RightLineXLD(ho_RightLineXLD);
                    // Starts the outline set with the four corner contours, read back through the
                    // global getters.
                    ho_Regions.Dispose();
                    HOperatorSet.GenEmptyObj(out ho_Regions);
                    HObject ho_ExpTmp;
                    HOperatorSet.ConcatObj(ho_Regions, this.ExpGetGlobalVar_glo_CornerTL(), out ho_ExpTmp);
                    ho_Regions.Dispose();
                    ho_Regions = ho_ExpTmp;
                    HOperatorSet.ConcatObj(ho_Regions, this.ExpGetGlobalVar_glo_CornerTR(), out ho_ExpTmp);
                    ho_Regions.Dispose();
                    ho_Regions = ho_ExpTmp;
                    HOperatorSet.ConcatObj(ho_Regions, this.ExpGetGlobalVar_glo_CornerBL(), out ho_ExpTmp);
                    ho_Regions.Dispose();
                    ho_Regions = ho_ExpTmp;
                    HOperatorSet.ConcatObj(ho_Regions, this.ExpGetGlobalVar_glo_CornerBR(), out ho_ExpTmp);
                    ho_Regions.Dispose();
                    ho_Regions = ho_ExpTmp;
                    // Each corner's size is the length of its two-point corner contour.
                    HOperatorSet.LengthXld(this.ExpGetGlobalVar_glo_CornerTL(), out hv_Length_TL);
                    HOperatorSet.LengthXld(this.ExpGetGlobalVar_glo_CornerTR(), out hv_Length_TR);
                    HOperatorSet.LengthXld(this.ExpGetGlobalVar_glo_CornerBL(), out hv_Length_BL);
                    HOperatorSet.LengthXld(this.ExpGetGlobalVar_glo_CornerBR(), out hv_Length_BR);
                    // The top corners and the bottom corners are each judged by their length
                    // difference; for example, TL 62.0 and TR 55.5 give dLength_Top 6.5. The left
                    // and right pairs are not compared.
                    HOperatorSet.TupleAbs(hv_Length_TR - hv_Length_TL, out hv_dLength_Top);
                    HOperatorSet.TupleAbs(hv_Length_BR - hv_Length_BL, out hv_dLength_Bottom);
                    // Both differences are recorded as data values whatever the outcome below.
                    this.AT_AddExecDataValue(StringTable.ResourceStrings.KX0HrYNeb(1052), StringTable.ResourceStrings.KX0HrYNeb(3592), StringTable.ResourceStrings.KX0HrYNeb(3612), hv_dLength_Top, StringTable.ResourceStrings.KX0HrYNeb(3628));
                    this.AT_AddExecDataValue(StringTable.ResourceStrings.KX0HrYNeb(1052), StringTable.ResourceStrings.KX0HrYNeb(3644), StringTable.ResourceStrings.KX0HrYNeb(3612), hv_dLength_Bottom, StringTable.ResourceStrings.KX0HrYNeb(3662));
                    // A difference above alg_connerLenthAbs adds a failed result. With a limit of
                    // 5 the 6.5 example fails; a difference of exactly 5 passes, because the
                    // comparison is strictly greater.
                    if ((int)new HTuple(hv_dLength_Top.TupleGreater(this.ExpGetGlobalVar_alg_connerLenthAbs())) != 0)
                    {
                        this.AT_AddExecResultBool(StringTable.ResourceStrings.KX0HrYNeb(1052), StringTable.ResourceStrings.KX0HrYNeb(3256), 0, StringTable.ResourceStrings.KX0HrYNeb(1080));
                        // The longer of the two corners is marked. A tie goes to the else branch
                        // and marks top-right.
                        if ((int)new HTuple(hv_Length_TL.TupleGreater(hv_Length_TR)) != 0)
                        {
                            HOperatorSet.GetContourXld(this.ExpGetGlobalVar_glo_CornerTL(), out hv_CornerRows, out hv_CornerCols);
                            ho_ErrorRect.Dispose();
                            // The marker is a 400 by 400 axis-aligned box centered 50 rows below
                            // and 50 columns left of the corner contour's first point, which is
                            // its point on the top side.
                            HOperatorSet.GenRectangle2(out ho_ErrorRect, hv_CornerRows.TupleSelect(0) + 50, hv_CornerCols.TupleSelect(0) - 50, 0, 200, 200);
                            this.AT_AddExecRegion(ho_ErrorRect, StringTable.ResourceStrings.KX0HrYNeb(1052), StringTable.ResourceStrings.KX0HrYNeb(3218), StringTable.ResourceStrings.KX0HrYNeb(3292), StringTable.ResourceStrings.KX0HrYNeb(1422), 0, StringTable.ResourceStrings.KX0HrYNeb(3678));
                        }
                        else
                        {
                            HOperatorSet.GetContourXld(this.ExpGetGlobalVar_glo_CornerTR(), out hv_CornerRows, out hv_CornerCols);
                            ho_ErrorRect.Dispose();
                            // For top-right, the box is moved 50 rows down and 50 columns right.
                            HOperatorSet.GenRectangle2(out ho_ErrorRect, hv_CornerRows.TupleSelect(0) + 50, hv_CornerCols.TupleSelect(0) + 50, 0, 200, 200);
                            this.AT_AddExecRegion(ho_ErrorRect, StringTable.ResourceStrings.KX0HrYNeb(1052), StringTable.ResourceStrings.KX0HrYNeb(3218), StringTable.ResourceStrings.KX0HrYNeb(3292), StringTable.ResourceStrings.KX0HrYNeb(1422), 0, StringTable.ResourceStrings.KX0HrYNeb(3678));
                        }
                    }
                    if ((int)new HTuple(hv_dLength_Bottom.TupleGreater(this.ExpGetGlobalVar_alg_connerLenthAbs())) != 0)
                    {
                        this.AT_AddExecResultBool(StringTable.ResourceStrings.KX0HrYNeb(1052), StringTable.ResourceStrings.KX0HrYNeb(3256), 0, StringTable.ResourceStrings.KX0HrYNeb(1080));
                        // The bottom pair is marked the same way; a tie marks bottom-right.
                        if ((int)new HTuple(hv_Length_BL.TupleGreater(hv_Length_BR)) != 0)
                        {
                            HOperatorSet.GetContourXld(this.ExpGetGlobalVar_glo_CornerBL(), out hv_CornerRows, out hv_CornerCols);
                            ho_ErrorRect.Dispose();
                            // Bottom-left's first point lies on the bottom side, and the box moves
                            // 50 rows up and 50 columns left.
                            HOperatorSet.GenRectangle2(out ho_ErrorRect, hv_CornerRows.TupleSelect(0) - 50, hv_CornerCols.TupleSelect(0) - 50, 0, 200, 200);
                            this.AT_AddExecRegion(ho_ErrorRect, StringTable.ResourceStrings.KX0HrYNeb(1052), StringTable.ResourceStrings.KX0HrYNeb(3218), StringTable.ResourceStrings.KX0HrYNeb(3292), StringTable.ResourceStrings.KX0HrYNeb(1422), 0, StringTable.ResourceStrings.KX0HrYNeb(3678));
                        }
                        else
                        {
                            HOperatorSet.GetContourXld(this.ExpGetGlobalVar_glo_CornerBR(), out hv_CornerRows, out hv_CornerCols);
                            ho_ErrorRect.Dispose();
                            // The bottom-right box moves 50 rows up and 50 columns right.
                            HOperatorSet.GenRectangle2(out ho_ErrorRect, hv_CornerRows.TupleSelect(0) - 50, hv_CornerCols.TupleSelect(0) + 50, 0, 200, 200);
                            this.AT_AddExecRegion(ho_ErrorRect, StringTable.ResourceStrings.KX0HrYNeb(1052), StringTable.ResourceStrings.KX0HrYNeb(3218), StringTable.ResourceStrings.KX0HrYNeb(3292), StringTable.ResourceStrings.KX0HrYNeb(1422), 0, StringTable.ResourceStrings.KX0HrYNeb(3678));
                        }
                    }
                    // The four side contours are added after the corners, giving eight open
                    // contours in total.
                    HOperatorSet.ConcatObj(ho_Regions, this.ExpGetGlobalVar_glo_TopLineXLD(), out ho_ExpTmp);
                    ho_Regions.Dispose();
                    ho_Regions = ho_ExpTmp;
                    HOperatorSet.ConcatObj(ho_Regions, this.ExpGetGlobalVar_glo_BottomLineXLD(), out ho_ExpTmp);
                    ho_Regions.Dispose();
                    ho_Regions = ho_ExpTmp;
                    HOperatorSet.ConcatObj(ho_Regions, this.ExpGetGlobalVar_glo_LeftLineXLD(), out ho_ExpTmp);
                    ho_Regions.Dispose();
                    ho_Regions = ho_ExpTmp;
                    HOperatorSet.ConcatObj(ho_Regions, this.ExpGetGlobalVar_glo_RightLineXLD(), out ho_ExpTmp);
                    ho_Regions.Dispose();
                    ho_Regions = ho_ExpTmp;
                    // Joins contours whose end points are near each other (limits 15000 absolute
                    // and 145000 relative, mode from the string table) into a chain around the
                    // panel. The large limits allow every side and corner piece to connect.
                    HOperatorSet.UnionAdjacentContoursXld(ho_Regions, out ho_ExpTmp, 15000, 145000, StringTable.ResourceStrings.KX0HrYNeb(456));
                    ho_Regions.Dispose();
                    ho_Regions = ho_ExpTmp;
                    // Closing joins the chain's last point to its first, so the contour can be
                    // filled into a region.
                    HOperatorSet.CloseContoursXld(ho_Regions, out ho_ExpTmp);
                    ho_Regions.Dispose();
                    ho_Regions = ho_ExpTmp;
                    // Converts the closed contour into the solar model region, using the mode from
                    // the string table, and publishes it.
                    HOperatorSet.GenRegionContourXld(ho_Regions, out ho_SolarRegion, StringTable.ResourceStrings.KX0HrYNeb(3694));
                    this.ExpSetGlobalVar_glo_RegionSolarModel(ho_SolarRegion);
                    // Only the area decides the result: any area above 0 reports 1, and an empty
                    // region reports 0.
                    HOperatorSet.AreaCenter(this.ExpGetGlobalVar_glo_RegionSolarModel(), out hv_Area, out hv_RectRow_TR, out hv_RectCol_TR);
                    if ((int)new HTuple(hv_Area.TupleGreater(0)) != 0)
                    {
                        this.AT_AddExecResultBool(StringTable.ResourceStrings.KX0HrYNeb(864), StringTable.ResourceStrings.KX0HrYNeb(894), 1, StringTable.ResourceStrings.KX0HrYNeb(3710));
                    }
                    else
                    {
                        this.AT_AddExecResultBool(StringTable.ResourceStrings.KX0HrYNeb(864), StringTable.ResourceStrings.KX0HrYNeb(894), 0, StringTable.ResourceStrings.KX0HrYNeb(3732));
                    }
                    // The final region is registered for display whether or not the area check
                    // passed.
                    this.AT_AddExecRegion(this.ExpGetGlobalVar_glo_RegionSolarModel(), StringTable.ResourceStrings.KX0HrYNeb(864), StringTable.ResourceStrings.KX0HrYNeb(3218), StringTable.ResourceStrings.KX0HrYNeb(3156), StringTable.ResourceStrings.KX0HrYNeb(1432), 0, StringTable.ResourceStrings.KX0HrYNeb(3754));
                    // Success path: releases every temporary and returns. The cleanup list after
                    // the inner catch therefore runs only when that catch block finishes.
                    ho_Contours.Dispose();
                    ho_ContoursSplit.Dispose();
                    ho_SelectedContours.Dispose();
                    ho_VerticalLines.Dispose();
                    ho_HorizontalLines.Dispose();
                    ho_TopLines.Dispose();
                    ho_BottomLines.Dispose();
                    ho_LeftLines.Dispose();
                    ho_RightLines.Dispose();
                    ho_UnionContours.Dispose();
                    ho_SelectedTop.Dispose();
                    ho_SelectedBottom.Dispose();
                    ho_SelectedLeft.Dispose();
                    ho_SelectedRight.Dispose();
                    ho_CircleTopBegin.Dispose();
                    ho_CrossTopBegin.Dispose();
                    ho_CircleTopEnd.Dispose();
                    ho_CrossTopEnd.Dispose();
                    ho_CircleBottomBegin.Dispose();
                    ho_CrossBottomBegin.Dispose();
                    ho_CircleBottomEnd.Dispose();
                    ho_CrossBottomEnd.Dispose();
                    ho_CircleSide.Dispose();
                    ho_CrossLeftBegin.Dispose();
                    ho_CrossLeftEnd.Dispose();
                    ho_CrossRightBegin.Dispose();
                    ho_CrossRightEnd.Dispose();
                    ho_RegionLineTop.Dispose();
                    ho_RegionLineLeft.Dispose();
                    ho_Cross_T_L.Dispose();
                    ho_Cross_T_R.Dispose();
                    ho_Cross_B_L.Dispose();
                    ho_Cross_B_R.Dispose();
                    ho_CrossPoint.Dispose();
                    ho_CrossROI_BL.Dispose();
                    ho_ImageReduced_Cross.Dispose();
                    ho_binImage_Cross.Dispose();
                    ho_RegionDifference.Dispose();
                    ho_EndCross.Dispose();
                    ho_TopContour.Dispose();
                    ho_LeftContour.Dispose();
                    ho_MidCornerLine_TL.Dispose();
                    ho_ROIRect_TL.Dispose();
                    ho_ImageReduced_TL.Dispose();
                    ho_EdgeLine_TL.Dispose();
                    ho_RightContour.Dispose();
                    ho_MidCornerLine_TR.Dispose();
                    ho_ROIRect_TR.Dispose();
                    ho_ImageReduced_TR.Dispose();
                    ho_EdgeLine_TR.Dispose();
                    ho_BottomContour.Dispose();
                    ho_MidCornerLine_BL.Dispose();
                    ho_ROIRect_BL.Dispose();
                    ho_ImageReduced_BL.Dispose();
                    ho_binImage_BL.Dispose();
                    ho_EdgeLine_BL.Dispose();
                    ho_MidCornerLine_BR.Dispose();
                    ho_ROIRect_BR.Dispose();
                    ho_ImageReduced_BR.Dispose();
                    ho_binImage_BR.Dispose();
                    ho_EdgeLine_BR.Dispose();
                    ho_Regions.Dispose();
                    ho_ErrorRect.Dispose();
                    return;
                }
                catch (HalconException halconException)
                {
                    // Converts the exception to a tuple so it can be passed to the error log, the
                    // result list and AT_ThrowHalconException.
                    halconException.ToHTuple(out hv_Exception);
                    this.AT_AddErrorInfor(StringTable.ResourceStrings.KX0HrYNeb(864), hv_Exception);
                    // Records a failed result for this step before the exception is passed on.
                    this.AT_AddExecResultBool(StringTable.ResourceStrings.KX0HrYNeb(2570), StringTable.ResourceStrings.KX0HrYNeb(864), 0, hv_Exception);
                    this.AT_ThrowHalconException(StringTable.ResourceStrings.KX0HrYNeb(864), hv_Exception);
                }
                // Reached only if the inner catch finishes; releases the same temporaries as the
                // success path.
                ho_Contours.Dispose();
                ho_ContoursSplit.Dispose();
                ho_SelectedContours.Dispose();
                ho_VerticalLines.Dispose();
                ho_HorizontalLines.Dispose();
                ho_TopLines.Dispose();
                ho_BottomLines.Dispose();
                ho_LeftLines.Dispose();
                ho_RightLines.Dispose();
                ho_UnionContours.Dispose();
                ho_SelectedTop.Dispose();
                ho_SelectedBottom.Dispose();
                ho_SelectedLeft.Dispose();
                ho_SelectedRight.Dispose();
                ho_CircleTopBegin.Dispose();
                ho_CrossTopBegin.Dispose();
                ho_CircleTopEnd.Dispose();
                ho_CrossTopEnd.Dispose();
                ho_CircleBottomBegin.Dispose();
                ho_CrossBottomBegin.Dispose();
                ho_CircleBottomEnd.Dispose();
                ho_CrossBottomEnd.Dispose();
                ho_CircleSide.Dispose();
                ho_CrossLeftBegin.Dispose();
                ho_CrossLeftEnd.Dispose();
                ho_CrossRightBegin.Dispose();
                ho_CrossRightEnd.Dispose();
                ho_RegionLineTop.Dispose();
                ho_RegionLineLeft.Dispose();
                ho_Cross_T_L.Dispose();
                ho_Cross_T_R.Dispose();
                ho_Cross_B_L.Dispose();
                ho_Cross_B_R.Dispose();
                ho_CrossPoint.Dispose();
                ho_CrossROI_BL.Dispose();
                ho_ImageReduced_Cross.Dispose();
                ho_binImage_Cross.Dispose();
                ho_RegionDifference.Dispose();
                ho_EndCross.Dispose();
                ho_TopContour.Dispose();
                ho_LeftContour.Dispose();
                ho_MidCornerLine_TL.Dispose();
                ho_ROIRect_TL.Dispose();
                ho_ImageReduced_TL.Dispose();
                ho_EdgeLine_TL.Dispose();
                ho_RightContour.Dispose();
                ho_MidCornerLine_TR.Dispose();
                ho_ROIRect_TR.Dispose();
                ho_ImageReduced_TR.Dispose();
                ho_EdgeLine_TR.Dispose();
                ho_BottomContour.Dispose();
                ho_MidCornerLine_BL.Dispose();
                ho_ROIRect_BL.Dispose();
                ho_ImageReduced_BL.Dispose();
                ho_binImage_BL.Dispose();
                ho_EdgeLine_BL.Dispose();
                ho_MidCornerLine_BR.Dispose();
                ho_ROIRect_BR.Dispose();
                ho_ImageReduced_BR.Dispose();
                ho_binImage_BR.Dispose();
                ho_EdgeLine_BR.Dispose();
                ho_Regions.Dispose();
                ho_ErrorRect.Dispose();
            }
            catch (HalconException exception)
            {
                // Handles a HalconException raised inside the inner catch or the cleanup after it.
                // It releases the temporaries, then rethrows the same exception object to the
                // caller.
                ho_Contours.Dispose();
                ho_ContoursSplit.Dispose();
                ho_SelectedContours.Dispose();
                ho_VerticalLines.Dispose();
                ho_HorizontalLines.Dispose();
                ho_TopLines.Dispose();
                ho_BottomLines.Dispose();
                ho_LeftLines.Dispose();
                ho_RightLines.Dispose();
                ho_UnionContours.Dispose();
                ho_SelectedTop.Dispose();
                ho_SelectedBottom.Dispose();
                ho_SelectedLeft.Dispose();
                ho_SelectedRight.Dispose();
                ho_CircleTopBegin.Dispose();
                ho_CrossTopBegin.Dispose();
                ho_CircleTopEnd.Dispose();
                ho_CrossTopEnd.Dispose();
                ho_CircleBottomBegin.Dispose();
                ho_CrossBottomBegin.Dispose();
                ho_CircleBottomEnd.Dispose();
                ho_CrossBottomEnd.Dispose();
                ho_CircleSide.Dispose();
                ho_CrossLeftBegin.Dispose();
                ho_CrossLeftEnd.Dispose();
                ho_CrossRightBegin.Dispose();
                ho_CrossRightEnd.Dispose();
                ho_RegionLineTop.Dispose();
                ho_RegionLineLeft.Dispose();
                ho_Cross_T_L.Dispose();
                ho_Cross_T_R.Dispose();
                ho_Cross_B_L.Dispose();
                ho_Cross_B_R.Dispose();
                ho_CrossPoint.Dispose();
                ho_CrossROI_BL.Dispose();
                ho_ImageReduced_Cross.Dispose();
                ho_binImage_Cross.Dispose();
                ho_RegionDifference.Dispose();
                ho_EndCross.Dispose();
                ho_TopContour.Dispose();
                ho_LeftContour.Dispose();
                ho_MidCornerLine_TL.Dispose();
                ho_ROIRect_TL.Dispose();
                ho_ImageReduced_TL.Dispose();
                ho_EdgeLine_TL.Dispose();
                ho_RightContour.Dispose();
                ho_MidCornerLine_TR.Dispose();
                ho_ROIRect_TR.Dispose();
                ho_ImageReduced_TR.Dispose();
                ho_EdgeLine_TR.Dispose();
                ho_BottomContour.Dispose();
                ho_MidCornerLine_BL.Dispose();
                ho_ROIRect_BL.Dispose();
                ho_ImageReduced_BL.Dispose();
                ho_binImage_BL.Dispose();
                ho_EdgeLine_BL.Dispose();
                ho_MidCornerLine_BR.Dispose();
                ho_ROIRect_BR.Dispose();
                ho_ImageReduced_BR.Dispose();
                ho_binImage_BR.Dispose();
                ho_EdgeLine_BR.Dispose();
                ho_Regions.Dispose();
                ho_ErrorRect.Dispose();
                throw exception;
            }
        }
    }
}
