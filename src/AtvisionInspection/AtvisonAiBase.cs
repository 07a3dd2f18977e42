/*
 * Locates one quadrilateral region (two in the second overload) in a HALCON image and warps it
 * onto a fixed square, adding the results as bitmap tiles to the shared Images list. Both
 * ImageSegmentation overloads follow the same path. They threshold and clean up regions, turn the
 * region borders into straight contour segments and sort those segments into four side groups.
 * They then fit one line per side, intersect the lines to get four corners and map those corners
 * onto a square with a projective transform. The warped square is copied into three channels and
 * split into pieces, and HObject2Bpp24 turns each piece into a 24-bit bitmap. The segmentation
 * methods only ever append to Images, so DisposeImags must run between images to keep their tiles
 * apart.
 */
using HalconDotNet;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Bitmap = System.Drawing.Bitmap;
using Rectangle = System.Drawing.Rectangle;
namespace AtvisionInspection
{
    /// <summary>
    /// Holds the tile list shared by both segmentation overloads; one instance keeps appending
    /// across calls, so what the list holds depends on whether DisposeImags ran in between.
    /// </summary>
    [Serializable]
    class AtvisonAiBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AtvisonAiBase()
        {
            // The list is created here so the segmentation methods can append bitmaps without a
            // null check; DisposeImags clears this same list rather than replacing it.
            Images = new List<Image>();
        }
        /// <summary>
        /// Output tiles in the order they were produced; each entry is a 24-bit Bitmap made by
        /// HObject2Bpp24 and held here until DisposeImags disposes it.
        /// </summary>
        public List<Image> Images;
        /// <summary>
        /// Finds one quadrilateral region, fits a line to each of its four sides and warps the area
        /// inside onto an Imgsize-by-Imgsize square. That square comes back in ImgCrop, and when
        /// block is non-zero, square tiles of it are appended to Images. The method disposes
        /// ho_glo_Image, so the caller gives up the image it passes in. HALCON errors in the main
        /// steps are caught, and the method returns normally with ImgCrop left empty if the failure
        /// came before the crop was copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ImageSegmentation(HObject ho_glo_Image, int Imgsize, int block, out HObject ImgCrop)
        {

            // Local iconic variables 

            HObject ho_Regions, ho_Borders, ho_RegionOpening;
            HObject ho_RegionClosing, ho_glo_ImageReduced, ho_ModelContours;
            HObject ho_SortedContours, ho_LongContours, ho_VerLContour;
            HObject ho_HorLContour, ho_LU = null, ho_LD = null, ho_RU = null;
            HObject ho_RD = null, ho_UnionContours = null, ho_SmoothedContours = null;
            HObject ho_SelectedLines1 = null, ho_SelectedLines2 = null, ho_SelectedLines3 = null;
            HObject ho_SelectedLines4 = null, ho_Cross = null, ho_ImagesRect = null;
            HObject ho_ImagesProject = null, ho_ImageReduced = null, ho_ImagesRects = null;
            HObject ho_ImageCrop = null, ho_ImageComposed = null;
            HObject ho_sampleImages = null, ho_SampleReduced = null, ho_SampleCrop = null;
            HTuple hv_k = new HTuple(), hv_width = new HTuple(), hv_height = new HTuple();
            HTuple hv_AreaModel = new HTuple(), hv_RowModel = new HTuple(), hv_ColumnModel = new HTuple();
            HTuple hv_RowBegin1 = new HTuple(), hv_ColBegin1 = new HTuple(), hv_RowEnd1 = new HTuple();
            HTuple hv_ColEnd1 = new HTuple(), hv_Nr1 = new HTuple(), hv_Nc1 = new HTuple(), hv_Dist1 = new HTuple();
            HTuple hv_RowBegin2 = new HTuple(), hv_ColBegin2 = new HTuple(), hv_RowEnd2 = new HTuple();
            HTuple hv_ColEnd2 = new HTuple(), hv_Nr2 = new HTuple(), hv_Nc2 = new HTuple(), hv_Dist2 = new HTuple();
            HTuple hv_RowBegin3 = new HTuple(), hv_ColBegin3 = new HTuple(), hv_RowEnd3 = new HTuple();
            HTuple hv_ColEnd3 = new HTuple(), hv_Nr3 = new HTuple(), hv_Nc3 = new HTuple(), hv_Dist3 = new HTuple();
            HTuple hv_RowBegin4 = new HTuple(), hv_ColBegin4 = new HTuple(), hv_RowEnd4 = new HTuple();
            HTuple hv_ColEnd4 = new HTuple(), hv_Nr4 = new HTuple(), hv_Nc4 = new HTuple(), hv_Dist4 = new HTuple();
            HTuple hv_CrossRow1 = new HTuple(), hv_CrossCol1 = new HTuple();
            HTuple hv_CrossRow2 = new HTuple(), hv_CrossCol2 = new HTuple();
            HTuple hv_CrossRow3 = new HTuple(), hv_CrossCol3 = new HTuple();
            HTuple hv_CrossRow4 = new HTuple(), hv_CrossCol4 = new HTuple();
            HTuple hv_IsOverlapping = new HTuple();
            HTuple hv_ModelRows = new HTuple(), hv_ModelColumns = new HTuple();
            HTuple hv_ImgRows = new HTuple();
            HTuple hv_XFormToHomMat2d = new HTuple(), hv_number = new HTuple();
            HTuple hv_Count = new HTuple();
            HTuple hv_Exception2 = new HTuple();
            HTuple hv_index = new HTuple();
            // Initialize local and output iconic variables 
            HOperatorSet.GenEmptyObj(out ho_Regions);
            // Every iconic variable starts as an empty object, so the Dispose calls in both
            // cleanup blocks are valid no matter which step failed.
            HOperatorSet.GenEmptyObj(out ho_Borders);
            HOperatorSet.GenEmptyObj(out ho_RegionOpening);
            HOperatorSet.GenEmptyObj(out ho_RegionClosing);
            HOperatorSet.GenEmptyObj(out ho_glo_ImageReduced);
            HOperatorSet.GenEmptyObj(out ho_ModelContours);
            HOperatorSet.GenEmptyObj(out ho_SortedContours);
            HOperatorSet.GenEmptyObj(out ho_LongContours);
            HOperatorSet.GenEmptyObj(out ho_VerLContour);
            HOperatorSet.GenEmptyObj(out ho_HorLContour);
            HOperatorSet.GenEmptyObj(out ho_LU);
            HOperatorSet.GenEmptyObj(out ho_LD);
            HOperatorSet.GenEmptyObj(out ho_RU);
            HOperatorSet.GenEmptyObj(out ho_RD);
            HOperatorSet.GenEmptyObj(out ho_UnionContours);
            HOperatorSet.GenEmptyObj(out ho_SmoothedContours);
            HOperatorSet.GenEmptyObj(out ho_SelectedLines1);
            HOperatorSet.GenEmptyObj(out ho_SelectedLines2);
            HOperatorSet.GenEmptyObj(out ho_SelectedLines3);
            HOperatorSet.GenEmptyObj(out ho_SelectedLines4);
            HOperatorSet.GenEmptyObj(out ho_Cross);
            HOperatorSet.GenEmptyObj(out ho_ImagesRect);
            HOperatorSet.GenEmptyObj(out ho_ImagesProject);
            HOperatorSet.GenEmptyObj(out ho_ImageReduced);
            HOperatorSet.GenEmptyObj(out ho_ImageCrop);
            HOperatorSet.GenEmptyObj(out ho_ImageComposed);
            HOperatorSet.GenEmptyObj(out ho_ImagesRects);
            HOperatorSet.GenEmptyObj(out ho_sampleImages);
            HOperatorSet.GenEmptyObj(out ho_SampleReduced);
            HOperatorSet.GenEmptyObj(out ho_SampleCrop);
            // ImgCrop gets an empty object before anything can fail, so the out parameter is
            // assigned on every path, including the exception path.
            HOperatorSet.GenEmptyObj(out ImgCrop);
            // The outer handler catches only a HalconException raised outside the inner try, that
            // is, in the inner catch or in the disposal sequence; it repeats the disposals and
            // rethrows. Exceptions of other types pass through both handlers.
            try
            {
                try
                {
                    // k is the last pixel index of the output square: Imgsize 224 gives k 223, so
                    // coordinates 0 to 223 cover 224 pixels.
                    hv_k = Imgsize - 1;
                    HOperatorSet.GetImageSize(ho_glo_Image, out hv_width, out hv_height);
                    // hv_AreaModel briefly holds the shorter image side; AreaCenter overwrites it
                    // further down.
                    HOperatorSet.TupleMin2(hv_width, hv_height, out hv_AreaModel);
                    // Images whose shorter side is below k are first resized to (k+10)×(k+10)
                    // using the mode from GetString(272). For example, a 200×300 input with
                    // Imgsize 224 compares 200 < 223 and becomes 233×233.
                    if ((int)new HTuple(hv_AreaModel.TupleLess(hv_k)) != 0)
                    {
                        HObject ho_ImgZoom;
                        HOperatorSet.ZoomImageSize(ho_glo_Image, out ho_ImgZoom, hv_k + 10, hv_k + 10,
                    GetString(272));
                        // Disposing here releases the caller's object; from this point
                        // ho_glo_Image refers to the resized image, which the cleanup disposes
                        // later.
                        ho_glo_Image.Dispose();
                        ho_glo_Image = ho_ImgZoom;
                    }
                    ho_Regions.Dispose();
                    // Candidate regions are built in four steps. Pixels with gray values from 30
                    // to 200 are split into connected components, and components whose
                    // GetString(292) feature lies between 500 and 5000 are kept. A 10×10
                    // rectangular closing then fills small gaps and notches in them.
                    HOperatorSet.Threshold(ho_glo_Image, out ho_Regions, 30, 200);
                    ho_Borders.Dispose();
                    HOperatorSet.Connection(ho_Regions, out ho_Borders);
                    ho_RegionOpening.Dispose();
                    HOperatorSet.SelectShape(ho_Borders, out ho_RegionOpening, GetString(292),
                GetString(306), 500, 5000);
                    ho_RegionClosing.Dispose();
                    HOperatorSet.ClosingRectangle1(ho_RegionOpening, out ho_RegionClosing, 10, 10);

                    // AreaCenter gives the region's centre, and doubling it lets the split bounds
                    // below run from 0 to the centre and from the centre to twice the centre. A
                    // centre at row 300, column 250 gives hv_RowModel 600 and hv_ColumnModel 500,
                    // so the splits fall at 300 and 250.
                    HOperatorSet.AreaCenter(ho_RegionClosing, out hv_AreaModel, out hv_RowModel, out hv_ColumnModel);
                    hv_RowModel = hv_RowModel * 2;
                    hv_ColumnModel = hv_ColumnModel * 2;
                    ho_glo_ImageReduced.Dispose();
                    // The projective warp is applied to this reduced image, so only pixels inside
                    // the closed region are carried into the output square.
                    HOperatorSet.ReduceDomain(ho_glo_Image, ho_RegionClosing, out ho_glo_ImageReduced
                        );
                    ho_ModelContours.Dispose();
                    // The region border becomes an XLD contour, which is cut into segments using
                    // the GetString(332) mode, smoothing 2 and maximum distances 1 and 2. Segments
                    // whose GetString(346) feature is below 30 are dropped.
                    HOperatorSet.GenContourRegionXld(ho_RegionClosing, out ho_ModelContours, GetString(316));
                    ho_SortedContours.Dispose();
                    HOperatorSet.SegmentContoursXld(ho_ModelContours, out ho_SortedContours,
                GetString(332), 2, 1, 2);
                    ho_LongContours.Dispose();
                    HOperatorSet.SelectShapeXld(ho_SortedContours, out ho_LongContours, GetString(346),
                GetString(306), 30, 999999);
                    ho_VerLContour.Dispose();
                    // Contours are kept when their GetString(370) feature falls in either of two
                    // bands, -105° to -75° or 75° to 105°, combined by the GetString(394)
                    // operator. TupleRad converts the degree bounds to radians before HALCON
                    // compares them.
                    HOperatorSet.SelectShapeXld(ho_LongContours, out ho_VerLContour, ((HTuple)GetString(370)).TupleConcat(
                GetString(370)), GetString(394), ((new HTuple(-105)).TupleRad()).TupleConcat(
                (new HTuple(75)).TupleRad()), ((new HTuple(-75)).TupleRad()).TupleConcat(
                (new HTuple(105)).TupleRad()));
                    ho_HorLContour.Dispose();
                    // The second group uses the single band -15° to 15° with the same feature and
                    // operator; a segment in neither band, for example at 45°, belongs to no side
                    // group.
                    HOperatorSet.SelectShapeXld(ho_LongContours, out ho_HorLContour, GetString(370),
                GetString(394), (new HTuple(-15)).TupleRad(), (new HTuple(15)).TupleRad());
                    ho_LU.Dispose();
                    // The -15° to 15° group is split by the GetString(402) feature at
                    // hv_RowModel/2, the centre value: with hv_RowModel 600, ho_LU takes 0 to 300
                    // and ho_LD takes 300 to 600.
                    HOperatorSet.SelectShapeXld(ho_HorLContour, out ho_LU, GetString(402),
                GetString(306), 0, hv_RowModel / 2);
                    ho_LD.Dispose();
                    HOperatorSet.SelectShapeXld(ho_HorLContour, out ho_LD, GetString(402),
                GetString(306), hv_RowModel / 2, hv_RowModel);
                    ho_RU.Dispose();
                    // The other group is split likewise by the GetString(426) feature at
                    // hv_ColumnModel/2, so with hv_ColumnModel 500, ho_RU covers 0 to 250 and
                    // ho_RD covers 250 to 500.
                    HOperatorSet.SelectShapeXld(ho_VerLContour, out ho_RU, GetString(426),
                GetString(306), 0, hv_ColumnModel / 2);
                    ho_RD.Dispose();
                    HOperatorSet.SelectShapeXld(ho_VerLContour, out ho_RD, GetString(426),
                GetString(306), hv_ColumnModel / 2, hv_ColumnModel);
                    ho_UnionContours.Dispose();
                    // Each of the four side groups runs the same chain. Collinear pieces are
                    // merged with the GetString(456) mode and the numeric limits 500, 50, 35 and
                    // 0.7, then smoothed over 3 points. Only results whose GetString(346) feature
                    // reaches 500 are kept. ho_UnionContours and ho_SmoothedContours are disposed
                    // before each reuse.
                    HOperatorSet.UnionCollinearContoursXld(ho_LU, out ho_UnionContours, 500, 50,
                35, 0.7, GetString(456));
                    ho_SmoothedContours.Dispose();
                    HOperatorSet.SmoothContoursXld(ho_UnionContours, out ho_SmoothedContours,
                3);
                    ho_SelectedLines1.Dispose();
                    HOperatorSet.SelectShapeXld(ho_SmoothedContours, out ho_SelectedLines1, GetString(346),
                GetString(306), 500, 999999);
                    ho_UnionContours.Dispose();
                    HOperatorSet.UnionCollinearContoursXld(ho_LD, out ho_UnionContours, 500,
                50, 35, 0.7, GetString(456));
                    ho_SmoothedContours.Dispose();
                    HOperatorSet.SmoothContoursXld(ho_UnionContours, out ho_SmoothedContours,
                3);
                    ho_SelectedLines2.Dispose();
                    HOperatorSet.SelectShapeXld(ho_SmoothedContours, out ho_SelectedLines2, GetString(346),
                GetString(306), 500, 999999);
                    ho_UnionContours.Dispose();
                    HOperatorSet.UnionCollinearContoursXld(ho_RU, out ho_UnionContours, 500,
                50, 35, 0.7, GetString(456));
                    ho_SmoothedContours.Dispose();
                    HOperatorSet.SmoothContoursXld(ho_UnionContours, out ho_SmoothedContours,
                3);
                    ho_SelectedLines3.Dispose();
                    HOperatorSet.SelectShapeXld(ho_SmoothedContours, out ho_SelectedLines3, GetString(346),
                GetString(306), 500, 999999);
                    ho_UnionContours.Dispose();
                    HOperatorSet.UnionCollinearContoursXld(ho_RD, out ho_UnionContours, 500,
                50, 35, 0.7, GetString(456));
                    ho_SmoothedContours.Dispose();
                    HOperatorSet.SmoothContoursXld(ho_UnionContours, out ho_SmoothedContours,
                3);
                    ho_SelectedLines4.Dispose();
                    HOperatorSet.SelectShapeXld(ho_SmoothedContours, out ho_SelectedLines4, GetString(346),
                GetString(306), 500, 999999);

                    HOperatorSet.FitLineContourXld(ho_SelectedLines1, GetString(482), -1, 0, 5,
                2, out hv_RowBegin1, out hv_ColBegin1, out hv_RowEnd1, out hv_ColEnd1,
                out hv_Nr1, out hv_Nc1, out hv_Dist1);
                    HOperatorSet.FitLineContourXld(ho_SelectedLines2, GetString(482), -1, 0, 5,
                2, out hv_RowBegin2, out hv_ColBegin2, out hv_RowEnd2, out hv_ColEnd2,
                out hv_Nr2, out hv_Nc2, out hv_Dist2);
                    HOperatorSet.FitLineContourXld(ho_SelectedLines3, GetString(482), -1, 0, 5,
                2, out hv_RowBegin3, out hv_ColBegin3, out hv_RowEnd3, out hv_ColEnd3,
                out hv_Nr3, out hv_Nc3, out hv_Dist3);

                    HOperatorSet.FitLineContourXld(ho_SelectedLines4, GetString(482), -1, 0, 5,
                2, out hv_RowBegin4, out hv_ColBegin4, out hv_RowEnd4, out hv_ColEnd4,
                out hv_Nr4, out hv_Nc4, out hv_Dist4);
                    // The corners come from crossing each line of the first pair with each line of
                    // the second pair: 1×3, 1×4, 2×3 and 2×4 give corners 1 to 4. This order must
                    // match the order of the target points below.
                    HOperatorSet.IntersectionLines(hv_RowBegin1, hv_ColBegin1, hv_RowEnd1, hv_ColEnd1,
                hv_RowBegin3, hv_ColBegin3, hv_RowEnd3, hv_ColEnd3, out hv_CrossRow1, out hv_CrossCol1,
                out hv_IsOverlapping);

                    ho_Cross.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross, hv_CrossRow1, hv_CrossCol1, 500,
                0);

                    HOperatorSet.IntersectionLines(hv_RowBegin1, hv_ColBegin1, hv_RowEnd1, hv_ColEnd1,
                hv_RowBegin4, hv_ColBegin4, hv_RowEnd4, hv_ColEnd4, out hv_CrossRow2, out hv_CrossCol2,
                out hv_IsOverlapping);

                    ho_Cross.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross, hv_CrossRow2, hv_CrossCol2, 500,
                0);

                    HOperatorSet.IntersectionLines(hv_RowBegin2, hv_ColBegin2, hv_RowEnd2, hv_ColEnd2,
                hv_RowBegin3, hv_ColBegin3, hv_RowEnd3, hv_ColEnd3, out hv_CrossRow3, out hv_CrossCol3,
                out hv_IsOverlapping);

                    ho_Cross.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross, hv_CrossRow3, hv_CrossCol3, 500,
                0);

                    HOperatorSet.IntersectionLines(hv_RowBegin2, hv_ColBegin2, hv_RowEnd2, hv_ColEnd2,
                hv_RowBegin4, hv_ColBegin4, hv_RowEnd4, hv_ColEnd4, out hv_CrossRow4, out hv_CrossCol4,
                out hv_IsOverlapping);

                    ho_Cross.Dispose();
                    HOperatorSet.GenCrossContourXld(out ho_Cross, hv_CrossRow4, hv_CrossCol4, 500,
                0);
                    HTuple hv_ImgSizeWidth = new HTuple();
                    // hv_ImgSizeWidth is an empty tuple, so hv_ModelY holds just the four corner
                    // rows, in corner order 1 to 4.
                    HTuple hv_ModelY = ((hv_ImgSizeWidth.TupleConcat(hv_CrossRow1)).TupleConcat(
                        hv_CrossRow2)).TupleConcat(hv_CrossRow3).TupleConcat(hv_CrossRow4);
                    // hv_ModelRows collects the four corner columns, in the same corner order as
                    // the rows.
                    hv_ModelRows = new HTuple();
                    hv_ModelRows = hv_ModelRows.TupleConcat(hv_CrossCol1);
                    hv_ModelRows = hv_ModelRows.TupleConcat(hv_CrossCol2);
                    hv_ModelRows = hv_ModelRows.TupleConcat(hv_CrossCol3);
                    hv_ModelRows = hv_ModelRows.TupleConcat(hv_CrossCol4);
                    hv_ModelColumns = new HTuple();
                    // The target rows are 2, 2, k-3, k-3, so corners 1 and 2 land near the top of
                    // the square and corners 3 and 4 near the bottom.
                    hv_ModelColumns[0] = 2;
                    hv_ModelColumns[1] = 2;
                    hv_ModelColumns = hv_ModelColumns.TupleConcat(hv_k - 1 - 2);
                    hv_ModelColumns = hv_ModelColumns.TupleConcat(hv_k - 1 - 2);
                    hv_ImgRows = new HTuple();
                    // The target columns are 2, k-2, 2, k-2. Paired with the rows, corners map to
                    // (2,2), (2,k-2), (k-3,2) and (k-3,k-2); with k 223 that is (2,2), (2,221),
                    // (220,2) and (220,221), a small margin inside the square.
                    hv_ImgRows[0] = 2;
                    hv_ImgRows = hv_ImgRows.TupleConcat(hv_k - 2);
                    hv_ImgRows = hv_ImgRows.TupleConcat(2);
                    hv_ImgRows = hv_ImgRows.TupleConcat(hv_k - 2);
                    ho_ImagesRect.Dispose();
                    // The output square runs from row and column 0 to k inclusive, which is
                    // Imgsize pixels per side.
                    HOperatorSet.GenRectangle1(out ho_ImagesRect, 0, 0, hv_k, hv_k);
                    // All homogeneous weights are 1, so the points are plain image coordinates.
                    // Four point pairs fix the 3×3 projective matrix, which is computed with the
                    // GetString(496) method.
                    HOperatorSet.HomVectorToProjHomMat2d(hv_ModelY, hv_ModelRows, ((((HTuple)1).TupleConcat(
                        1)).TupleConcat(1)).TupleConcat(1), hv_ModelColumns, hv_ImgRows,
                        ((((HTuple)1).TupleConcat(1)).TupleConcat(1)).TupleConcat(1), GetString(496),
                        out hv_XFormToHomMat2d);
                    ho_ImagesProject.Dispose();
                    // This warp straightens the four fitted sides onto the square; the option
                    // strings come from GetString(506) and GetString(526).
                    HOperatorSet.ProjectiveTransImage(ho_glo_ImageReduced, out ho_ImagesProject,
                        hv_XFormToHomMat2d, GetString(506), GetString(526),
                        GetString(526));
                    ho_ImageReduced.Dispose();
                    // Reducing to the 0..k square and cropping to that domain yields the rectified
                    // square as an image of its own, with coordinates starting at 0.
                    HOperatorSet.ReduceDomain(ho_ImagesProject, ho_ImagesRect, out ho_ImageReduced
                        );
                    ho_ImageCrop.Dispose();
                    HOperatorSet.CropDomain(ho_ImageReduced, out ho_ImageCrop);
                    ho_ImageComposed.Dispose();
                    // The crop is repeated into three identical channels so HObject2Bpp24 can
                    // interleave it into colour bitmaps; ImgCrop receives the uncomposed crop.
                    HOperatorSet.Compose3(ho_ImageCrop, ho_ImageCrop, ho_ImageCrop, out ho_ImageComposed
                        );
                    ImgCrop.Dispose();
                    // CopyObj(1, -1) gives ImgCrop its own handle to every object in the crop, so
                    // it stays valid after ho_ImageCrop is disposed in the cleanup; the caller
                    // must dispose it.
                    ImgCrop = ho_ImageCrop.CopyObj(1, -1);
                    ho_ImagesRects.Dispose();
                    // A block of 0 means no tiles: an empty object is used, the loop below runs
                    // zero times, and k/block is never evaluated with a zero divisor.
                    if (block == 0)
                    {
                        HOperatorSet.GenEmptyObj(out ho_ImagesRects);

                    }
                    else
                    {
                        // Tiles are hv_number pixels on a side. With Imgsize 224 (k 223) and block
                        // 2, the integer tuples divide to 111.
                        hv_number = hv_k / block;
                        HOperatorSet.PartitionRectangle(ho_ImagesRect, out ho_ImagesRects, hv_number,
                            hv_number);
                    }
                    HOperatorSet.CountObj(ho_ImagesRects, out hv_Count);
                    // This HALCON-style loop runs hv_index from 1 to hv_Count inclusive. SelectObj
                    // is 1-based, so each tile is visited once, in the order PartitionRectangle
                    // produced.
                    for (hv_index = 1; hv_index.Continue(hv_Count, 1); hv_index = hv_index.TupleAdd(1))
                    {
                        ho_sampleImages.Dispose();
                        HOperatorSet.SelectObj(ho_ImagesRects, out ho_sampleImages, hv_index);
                        ho_SampleReduced.Dispose();
                        // Tiles are cut from the three-channel image, so each bitmap carries the
                        // same gray value in all three colour channels.
                        HOperatorSet.ReduceDomain(ho_ImageComposed, ho_sampleImages, out ho_SampleReduced
                            );
                        ho_SampleCrop.Dispose();
                        HOperatorSet.CropDomain(ho_SampleReduced, out ho_SampleCrop);
                        // New bitmaps go after any left over from earlier calls, and the list
                        // holds them from here on.
                        HObject2Bpp24(ho_SampleCrop, out Bitmap res24);
                        Images.Add(res24);
                    }
                }
                catch (HalconException HDevExpDefaultException2)
                {
                    // The HALCON error is stored in hv_Exception2 and not rethrown, so the caller
                    // sees a normal return. Images may already hold some tiles of this run, and
                    // ImgCrop stays empty if the failure came before the copy.
                    HDevExpDefaultException2.ToHTuple(out hv_Exception2);
                }
                // The object now in ho_glo_Image is disposed along with every intermediate; that
                // is either the caller's image or the resized replacement.
                ho_glo_Image.Dispose();
                ho_Regions.Dispose();
                ho_Borders.Dispose();
                ho_RegionOpening.Dispose();
                ho_RegionClosing.Dispose();
                ho_glo_ImageReduced.Dispose();
                ho_ModelContours.Dispose();
                ho_SortedContours.Dispose();
                ho_LongContours.Dispose();
                ho_VerLContour.Dispose();
                ho_HorLContour.Dispose();
                ho_LU.Dispose();
                ho_LD.Dispose();
                ho_RU.Dispose();
                ho_RD.Dispose();
                ho_UnionContours.Dispose();
                ho_SmoothedContours.Dispose();
                ho_SelectedLines1.Dispose();
                ho_SelectedLines2.Dispose();
                ho_SelectedLines3.Dispose();
                ho_SelectedLines4.Dispose();
                ho_Cross.Dispose();
                ho_ImagesRect.Dispose();
                ho_ImagesProject.Dispose();
                ho_ImageReduced.Dispose();
                ho_ImageCrop.Dispose();
                ho_ImageComposed.Dispose();
                ho_ImagesRects.Dispose();
                ho_sampleImages.Dispose();
                ho_SampleReduced.Dispose();
                ho_SampleCrop.Dispose();

                return;
            }
            catch (HalconException HDevExpDefaultException1)
            {
                // This block is reached only for a HalconException raised in the inner catch or
                // during disposal; the same objects are disposed and the exception is rethrown to
                // the caller.
                ho_glo_Image.Dispose();
                ho_Regions.Dispose();
                ho_Borders.Dispose();
                ho_RegionOpening.Dispose();
                ho_RegionClosing.Dispose();
                ho_glo_ImageReduced.Dispose();
                ho_ModelContours.Dispose();
                ho_SortedContours.Dispose();
                ho_LongContours.Dispose();
                ho_VerLContour.Dispose();
                ho_HorLContour.Dispose();
                ho_LU.Dispose();
                ho_LD.Dispose();
                ho_RU.Dispose();
                ho_RD.Dispose();
                ho_UnionContours.Dispose();
                ho_SmoothedContours.Dispose();
                ho_SelectedLines1.Dispose();
                ho_SelectedLines2.Dispose();
                ho_SelectedLines3.Dispose();
                ho_SelectedLines4.Dispose();
                ho_Cross.Dispose();
                ho_ImagesRect.Dispose();
                ho_ImagesProject.Dispose();
                ho_ImageReduced.Dispose();
                ho_ImageCrop.Dispose();
                ho_ImageComposed.Dispose();
                ho_ImagesRects.Dispose();
                ho_sampleImages.Dispose();
                ho_SampleReduced.Dispose();
                ho_SampleCrop.Dispose();

                throw HDevExpDefaultException1;
            }
        }


        /// <summary>
        /// Finds two regions, rectifies each onto a hv_newimgSize square, splits each square into
        /// two parts and appends the four parts to Images as bitmaps. hv_IsOk ends as 1 only when
        /// exactly four parts were collected and converted without a HALCON error; such errors set
        /// it to 0 instead of throwing. The pipeline works on a copy of ho_glo_Image, but the
        /// finally block disposes the caller's image on every path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ImageSegmentation(HObject ho_glo_Image, HTuple hv_newimgSize, out HTuple hv_IsOk)
        {

            // Local iconic variables 

            HObject ho_Image = ho_glo_Image.CopyObj(1, -1);
            HObject ho_Domain, ho_Rectangle, ho_ImageReduced1;
            HObject ho_Region, ho_ConnectedRegions1, ho_RegionOpening1;
            HObject ho_RegionClosing1, ho_RegionIntersection, ho_SortedRegions;
            HObject ho_ContourRegion, ho_Contours, ho_Lines2, ho_LongContours;
            HObject ho_VerContour, ho_LeftContour = null, ho_RightContour = null;
            HObject ho_UpContour = null, ho_LowContour = null, ho_UnionContours = null;
            HObject ho_SmoothedContours = null, ho_SelectedLines2 = null, ho_SelectedLines3 = null;
            HObject ho_SelectedLines4 = null, ho_SelectedLines1 = null;
            HObject ho_Cross = null, ho_ImagesRect = null, ho_Partitioned0 = null;
            HObject ho_ImagesProject = null, ho_ImageReduced = null, ho_ImageCrop = null;
            HObject ho_ImagesCropped = null, ho_sampleImages = null;
            HTuple hv_width = new HTuple(), hv_height = new HTuple();
            HTuple hv_area = new HTuple(), hv_row = new HTuple(), hv_column = new HTuple();
            HTuple hv_RowModel = new HTuple(), hv_ColumnModel = new HTuple();
            HTuple hv_RowBegin1 = new HTuple(), hv_ColBegin1 = new HTuple(), hv_RowEnd1 = new HTuple();
            HTuple hv_ColEnd1 = new HTuple(), hv_Nr1 = new HTuple(), hv_Nc1 = new HTuple(), hv_Dist1 = new HTuple();
            HTuple hv_RowBegin2 = new HTuple(), hv_ColBegin2 = new HTuple(), hv_RowEnd2 = new HTuple();
            HTuple hv_ColEnd2 = new HTuple(), hv_Nr2 = new HTuple(), hv_Nc2 = new HTuple(), hv_Dist2 = new HTuple();
            HTuple hv_RowBegin3 = new HTuple(), hv_ColBegin3 = new HTuple(), hv_RowEnd3 = new HTuple();
            HTuple hv_ColEnd3 = new HTuple(), hv_Nr3 = new HTuple(), hv_Nc3 = new HTuple(), hv_Dist3 = new HTuple();
            HTuple hv_RowBegin4 = new HTuple(), hv_ColBegin4 = new HTuple(), hv_RowEnd4 = new HTuple();
            HTuple hv_ColEnd4 = new HTuple(), hv_Nr4 = new HTuple(), hv_Nc4 = new HTuple(), hv_Dist4 = new HTuple();
            HTuple hv_CrossRow1 = new HTuple(), hv_CrossCol1 = new HTuple();
            HTuple hv_CrossRow2 = new HTuple(), hv_CrossCol2 = new HTuple();
            HTuple hv_CrossRow3 = new HTuple(), hv_CrossCol3 = new HTuple();
            HTuple hv_CrossRow4 = new HTuple(), hv_CrossCol4 = new HTuple();
            HTuple hv_IsOverlapping = new HTuple();
            HTuple hv_ModelRows = new HTuple(), hv_ModelColumns = new HTuple();
            HTuple hv_ImgRows = new HTuple();
            HTuple hv_XFormToHomMat2d = new HTuple(), hv_Number = new HTuple();
            HTuple hv_PartCount = new HTuple(), hv_number = new HTuple();
            HTuple hv_Index = new HTuple(), hv_index = new HTuple();
            HTuple hv_Exception1 = new HTuple();

            // Initialize local and output iconic variables 
            HOperatorSet.GenEmptyObj(out ho_Domain);
            // Empty initial objects let both cleanup blocks dispose every variable, whichever step
            // failed.
            HOperatorSet.GenEmptyObj(out ho_Rectangle);
            HOperatorSet.GenEmptyObj(out ho_ImageReduced1);
            HOperatorSet.GenEmptyObj(out ho_Region);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions1);
            HOperatorSet.GenEmptyObj(out ho_RegionOpening1);
            HOperatorSet.GenEmptyObj(out ho_RegionClosing1);
            HOperatorSet.GenEmptyObj(out ho_RegionIntersection);
            HOperatorSet.GenEmptyObj(out ho_SortedRegions);
            HOperatorSet.GenEmptyObj(out ho_ContourRegion);
            HOperatorSet.GenEmptyObj(out ho_Contours);
            HOperatorSet.GenEmptyObj(out ho_Lines2);
            HOperatorSet.GenEmptyObj(out ho_LongContours);
            HOperatorSet.GenEmptyObj(out ho_VerContour);
            HOperatorSet.GenEmptyObj(out ho_LeftContour);
            HOperatorSet.GenEmptyObj(out ho_RightContour);
            HOperatorSet.GenEmptyObj(out ho_UpContour);
            HOperatorSet.GenEmptyObj(out ho_LowContour);
            HOperatorSet.GenEmptyObj(out ho_UnionContours);
            HOperatorSet.GenEmptyObj(out ho_SmoothedContours);
            HOperatorSet.GenEmptyObj(out ho_SelectedLines2);
            HOperatorSet.GenEmptyObj(out ho_SelectedLines3);
            HOperatorSet.GenEmptyObj(out ho_SelectedLines4);
            HOperatorSet.GenEmptyObj(out ho_SelectedLines1);
            HOperatorSet.GenEmptyObj(out ho_Cross);
            HOperatorSet.GenEmptyObj(out ho_ImagesRect);
            HOperatorSet.GenEmptyObj(out ho_Partitioned0);
            HOperatorSet.GenEmptyObj(out ho_ImagesProject);
            HOperatorSet.GenEmptyObj(out ho_ImageReduced);
            HOperatorSet.GenEmptyObj(out ho_ImageCrop);
            HOperatorSet.GenEmptyObj(out ho_ImagesCropped);
            HOperatorSet.GenEmptyObj(out ho_sampleImages);
            // hv_IsOk is assigned before the try, so the out parameter is set even when an
            // exception escapes.
            hv_IsOk = new HTuple();
            try
            {
                try
                {
                    // Success is assumed at the start; only the count check or the inner catch
                    // sets it back to 0.
                    hv_IsOk = 1;
                    HOperatorSet.GetImageSize(ho_Image, out hv_width, out hv_height);
                    HOperatorSet.TupleMin2(hv_width, hv_height, out hv_row);
                    // The copy is resized to (n+10)×(n+10) when its shorter side is below n =
                    // hv_newimgSize. For example, 200×300 with n 224 becomes 234×234.
                    if ((int)new HTuple(hv_row.TupleLess(hv_newimgSize)) != 0)
                    {
                        HObject ho_ImgZoom;
                        HOperatorSet.ZoomImageSize(ho_Image, out ho_ImgZoom, hv_newimgSize + 10, hv_newimgSize + 10,
                         GetString(272));
                        ho_Image.Dispose();
                        ho_Image = ho_ImgZoom;
                        HOperatorSet.GetImageSize(ho_Image, out hv_width, out hv_height);
                    }
                    ho_Domain.Dispose();
                    HOperatorSet.GetDomain(ho_Image, out ho_Domain);
                    // The domain is split into a left half and a right half, each width/2 wide and
                    // full height. This happens after any zoom, so the halves use the coordinates
                    // of the image the regions come from.
                    hv_area = hv_width / 2;
                    ho_Rectangle.Dispose();
                    HOperatorSet.PartitionRectangle(ho_Domain, out ho_Rectangle, hv_area, hv_height);
                    ho_Region.Dispose();
                    // Gray values from 10 to 220 form the candidate region. It is split into
                    // components, filtered by the GetString(292) feature between 500 and 5000 and
                    // closed with a 10×10 rectangle, as in the other overload but with a wider
                    // gray range.
                    HOperatorSet.Threshold(ho_Image, out ho_Region, 10, 220);
                    ho_ConnectedRegions1.Dispose();
                    HOperatorSet.Connection(ho_Region, out ho_ConnectedRegions1);
                    ho_RegionOpening1.Dispose();
                    HOperatorSet.SelectShape(ho_ConnectedRegions1, out ho_RegionOpening1, GetString(292),
                        GetString(306), 500, 5000);
                    ho_RegionClosing1.Dispose();
                    HOperatorSet.ClosingRectangle1(ho_RegionOpening1, out ho_RegionClosing1, 10, 10);
                    ho_RegionIntersection.Dispose();
                    // The closed regions are intersected with the half-width rectangles from the
                    // domain split.
                    HOperatorSet.Intersection(ho_RegionClosing1, ho_Rectangle, out ho_RegionIntersection
                        );

                    ho_SortedRegions.Dispose();
                    // The sort order comes from GetString(540), GetString(562) and GetString(574).
                    // It decides which region is Index 1 and which is Index 2, and therefore which
                    // bounds each region gets below and where its parts land in Images.
                    HOperatorSet.SortRegion(ho_RegionIntersection, out ho_SortedRegions,
                    GetString(540), GetString(562), GetString(574));

                    // For each sorted region, hv_RowModel holds the centre row doubled and
                    // hv_ColumnModel the centre column unchanged; a centre at row 400, column 300
                    // gives 800 and 300.
                    HOperatorSet.AreaCenter(ho_SortedRegions, out hv_area, out hv_row, out hv_column);
                    hv_RowModel = hv_row * 2;
                    hv_ColumnModel = hv_column.Clone();

                    // The count is taken from the unsorted intersection; sorting does not change
                    // the number of regions, so the loop covers every sorted region.
                    HOperatorSet.CountObj(ho_RegionIntersection, out hv_Number);


                    ho_ImagesCropped.Dispose();
                    // The collection starts empty and receives two crops per region; its final
                    // count is checked against 4.
                    HOperatorSet.GenEmptyObj(out ho_ImagesCropped);
                    // hv_Index runs from 1 to hv_Number inclusive, one pass per region.
                    for (hv_Index = 1; hv_Index.Continue(hv_Number, 1); hv_Index = hv_Index.TupleAdd(1))
                    {
                        ho_Region.Dispose();
                        HOperatorSet.SelectObj(ho_SortedRegions, out ho_Region, hv_Index);
                        // TupleSelect is 0-based while hv_Index is 1-based, hence Index-1.
                        // hv_ColumnModelTuple receives the doubled centre row, and
                        // hv_RowModelTuple1 receives the centre column.
                        HTuple hv_ColumnModelTuple = 0;
                        hv_ColumnModelTuple = hv_RowModel.TupleSelect(hv_Index - 1);
                        HTuple hv_RowModelTuple1 = 0;
                        hv_RowModelTuple1 = hv_ColumnModel.TupleSelect(hv_Index - 1);
                        ho_ImageReduced1.Dispose();
                        // Only this region's pixels go into the warp later, and the contours come
                        // from this region's own border.
                        HOperatorSet.ReduceDomain(ho_Image, ho_Region, out ho_ImageReduced1);
                        ho_ContourRegion.Dispose();
                        HOperatorSet.GenContourRegionXld(ho_Region, out ho_ContourRegion, GetString(316));
                        ho_Contours.Dispose();
                        HOperatorSet.SegmentContoursXld(ho_ContourRegion, out ho_Contours, GetString(332),
                            2, 1, 2);
                        ho_Lines2.Dispose();
                        // Segments below 30 by the GetString(346) feature are dropped, as in the
                        // other overload.
                        HOperatorSet.SelectShapeXld(ho_Contours, out ho_Lines2, GetString(346), GetString(306),
                            30, 999999);
                        ho_LongContours.Dispose();
                        // Here ho_LongContours receives the segments in the -105° to -75° or 75°
                        // to 105° bands, and ho_VerContour those within -15° to 15°; both are
                        // taken from ho_Lines2.
                        HOperatorSet.SelectShapeXld(ho_Lines2, out ho_LongContours, ((HTuple)GetString(370)).TupleConcat(
                            GetString(370)), GetString(394), ((new HTuple(-105)).TupleRad()).TupleConcat(
                            (new HTuple(75)).TupleRad()), ((new HTuple(-75)).TupleRad()).TupleConcat(
                            (new HTuple(105)).TupleRad()));
                        ho_VerContour.Dispose();
                        HOperatorSet.SelectShapeXld(ho_Lines2, out ho_VerContour, GetString(370),
                            GetString(394), (new HTuple(-15)).TupleRad(), (new HTuple(15)).TupleRad());
                        // Bounds for region 1, traced with centre row 400 and column 300
                        // (hv_ColumnModelTuple 800, hv_RowModelTuple1 300). By the GetString(402)
                        // feature, ho_LeftContour takes 0 to 200 and ho_RightContour 400 to 800.
                        // By GetString(426), ho_UpContour takes 0 to 300 and ho_LowContour 300 to
                        // 900. Values between 200 and 400 fall in neither the left nor the right
                        // group.
                        if ((int)new HTuple(hv_Index.TupleEqual(1)) != 0)
                        {
                            ho_LeftContour.Dispose();
                            HOperatorSet.SelectShapeXld(ho_VerContour, out ho_LeftContour, GetString(402),
                                GetString(306), 0, hv_ColumnModelTuple / 4);
                            ho_RightContour.Dispose();
                            HOperatorSet.SelectShapeXld(ho_VerContour, out ho_RightContour, GetString(402),
                                GetString(306), hv_ColumnModelTuple / 2, hv_ColumnModelTuple);
                            ho_UpContour.Dispose();
                            HOperatorSet.SelectShapeXld(ho_LongContours, out ho_UpContour, GetString(426),
                                GetString(306), 0, hv_RowModelTuple1);
                            ho_LowContour.Dispose();
                            HOperatorSet.SelectShapeXld(ho_LongContours, out ho_LowContour, GetString(426),
                                GetString(306), hv_RowModelTuple1, hv_RowModelTuple1 * 3);
                        }
                        else
                        {
                            // Every other region uses different bounds: the same centre would give
                            // ho_LeftContour 0 to 200, ho_RightContour 200 to 1600, ho_UpContour
                            // 75 to 300 and ho_LowContour 300 to 600.
                            ho_LeftContour.Dispose();
                            HOperatorSet.SelectShapeXld(ho_VerContour, out ho_LeftContour, GetString(402),
                                GetString(306), 0, hv_ColumnModelTuple / 4);
                            ho_RightContour.Dispose();
                            HOperatorSet.SelectShapeXld(ho_VerContour, out ho_RightContour, GetString(402),
                                GetString(306), hv_ColumnModelTuple / 4, hv_ColumnModelTuple * 2);
                            ho_UpContour.Dispose();
                            HOperatorSet.SelectShapeXld(ho_LongContours, out ho_UpContour, GetString(426),
                                GetString(306), hv_RowModelTuple1 / 4, hv_RowModelTuple1);
                            ho_LowContour.Dispose();
                            HOperatorSet.SelectShapeXld(ho_LongContours, out ho_LowContour, GetString(426),
                                GetString(306), hv_RowModelTuple1, hv_RowModelTuple1 * 2);
                        }
                        // Each side group is merged, smoothed and filtered as in the other
                        // overload, keeping results of at least 500 by GetString(346).
                        // ho_SelectedLines2 comes from the left group, 3 from the right, 4 from
                        // the upper and 1 from the lower.
                        ho_UnionContours.Dispose();
                        HOperatorSet.UnionCollinearContoursXld(ho_LeftContour, out ho_UnionContours,
                            500, 50, 35, 0.7, GetString(456));
                        ho_SmoothedContours.Dispose();
                        HOperatorSet.SmoothContoursXld(ho_UnionContours, out ho_SmoothedContours, 3);
                        ho_SelectedLines2.Dispose();
                        HOperatorSet.SelectShapeXld(ho_SmoothedContours, out ho_SelectedLines2, GetString(346),
                            GetString(306), 500, 999999);
                        ho_UnionContours.Dispose();
                        HOperatorSet.UnionCollinearContoursXld(ho_RightContour, out ho_UnionContours,
                            500, 50, 35, 0.7, GetString(456));
                        ho_SmoothedContours.Dispose();
                        HOperatorSet.SmoothContoursXld(ho_UnionContours, out ho_SmoothedContours, 3);
                        ho_SelectedLines3.Dispose();
                        HOperatorSet.SelectShapeXld(ho_SmoothedContours, out ho_SelectedLines3, GetString(346),
                            GetString(306), 500, 999999);
                        ho_UnionContours.Dispose();
                        HOperatorSet.UnionCollinearContoursXld(ho_UpContour, out ho_UnionContours,
                            500, 50, 35, 0.7, GetString(456));
                        ho_SmoothedContours.Dispose();
                        HOperatorSet.SmoothContoursXld(ho_UnionContours, out ho_SmoothedContours, 3);
                        ho_SelectedLines4.Dispose();
                        HOperatorSet.SelectShapeXld(ho_SmoothedContours, out ho_SelectedLines4, GetString(346),
                            GetString(306), 500, 999999);
                        ho_UnionContours.Dispose();
                        HOperatorSet.UnionCollinearContoursXld(ho_LowContour, out ho_UnionContours,
                            500, 50, 35, 0.7, GetString(456));
                        ho_SmoothedContours.Dispose();
                        HOperatorSet.SmoothContoursXld(ho_UnionContours, out ho_SmoothedContours, 3);
                        ho_SelectedLines1.Dispose();
                        HOperatorSet.SelectShapeXld(ho_SmoothedContours, out ho_SelectedLines1, GetString(346),
                            GetString(306), 500, 999999);

                        HOperatorSet.FitLineContourXld(ho_SelectedLines2, GetString(482), -1, 0, 5,
                            2, out hv_RowBegin1, out hv_ColBegin1, out hv_RowEnd1, out hv_ColEnd1,
                            out hv_Nr1, out hv_Nc1, out hv_Dist1);
                        HOperatorSet.FitLineContourXld(ho_SelectedLines3, GetString(482), -1, 0, 5,
                            2, out hv_RowBegin2, out hv_ColBegin2, out hv_RowEnd2, out hv_ColEnd2,
                            out hv_Nr2, out hv_Nc2, out hv_Dist2);
                        HOperatorSet.FitLineContourXld(ho_SelectedLines4, GetString(482), -1, 0, 5,
                            2, out hv_RowBegin3, out hv_ColBegin3, out hv_RowEnd3, out hv_ColEnd3,
                            out hv_Nr3, out hv_Nc3, out hv_Dist3);
                        HOperatorSet.FitLineContourXld(ho_SelectedLines1, GetString(482), -1, 0, 5,
                            2, out hv_RowBegin4, out hv_ColBegin4, out hv_RowEnd4, out hv_ColEnd4,
                            out hv_Nr4, out hv_Nc4, out hv_Dist4);

                        HOperatorSet.IntersectionLines(hv_RowBegin1, hv_ColBegin1, hv_RowEnd1, hv_ColEnd1,
                            hv_RowBegin3, hv_ColBegin3, hv_RowEnd3, hv_ColEnd3, out hv_CrossRow1, out hv_CrossCol1,
                            out hv_IsOverlapping);
                        ho_Cross.Dispose();
                        HOperatorSet.GenCrossContourXld(out ho_Cross, hv_CrossRow1, hv_CrossCol1, 500, 0);
                        HOperatorSet.IntersectionLines(hv_RowBegin1, hv_ColBegin1, hv_RowEnd1, hv_ColEnd1,
                            hv_RowBegin4, hv_ColBegin4, hv_RowEnd4, hv_ColEnd4, out hv_CrossRow2, out hv_CrossCol2,
                            out hv_IsOverlapping);
                        ho_Cross.Dispose();
                        HOperatorSet.GenCrossContourXld(out ho_Cross, hv_CrossRow2, hv_CrossCol2, 500, 0);
                        HOperatorSet.IntersectionLines(hv_RowBegin2, hv_ColBegin2, hv_RowEnd2, hv_ColEnd2,
                            hv_RowBegin3, hv_ColBegin3, hv_RowEnd3, hv_ColEnd3, out hv_CrossRow3, out hv_CrossCol3,
                            out hv_IsOverlapping);
                        ho_Cross.Dispose();
                        HOperatorSet.GenCrossContourXld(out ho_Cross, hv_CrossRow3, hv_CrossCol3, 500,
                            0);
                        HOperatorSet.IntersectionLines(hv_RowBegin2, hv_ColBegin2, hv_RowEnd2, hv_ColEnd2,
                            hv_RowBegin4, hv_ColBegin4, hv_RowEnd4, hv_ColEnd4, out hv_CrossRow4, out hv_CrossCol4,
                            out hv_IsOverlapping);
                        ho_Cross.Dispose();
                        HOperatorSet.GenCrossContourXld(out ho_Cross, hv_CrossRow4, hv_CrossCol4, 500,
                            0);
                        HTuple hv_ModelAroundCol = new HTuple();
                        // The source points are the four corner rows in hv_ModelAroundRow
                        // (hv_ModelAroundCol is empty, so nothing precedes them) and the four
                        // corner columns in hv_ModelRows, both in corner order.
                        HTuple hv_ModelAroundRow = ((hv_ModelAroundCol.TupleConcat(hv_CrossRow1)).TupleConcat(
                            hv_CrossRow2)).TupleConcat(hv_CrossRow3).TupleConcat(hv_CrossRow4);
                        hv_ModelRows = new HTuple();
                        hv_ModelRows = hv_ModelRows.TupleConcat(hv_CrossCol1);
                        hv_ModelRows = hv_ModelRows.TupleConcat(hv_CrossCol2);
                        hv_ModelRows = hv_ModelRows.TupleConcat(hv_CrossCol3);
                        hv_ModelRows = hv_ModelRows.TupleConcat(hv_CrossCol4);
                        hv_ModelColumns = new HTuple();
                        // The targets use a margin of 5: rows 5, 5, n-6, n-6 here, and columns 5,
                        // n-5, 5, n-5 in hv_ImgRows. With n 224, the corners go to (5,5), (5,219),
                        // (218,5) and (218,219).
                        hv_ModelColumns[0] = 5;
                        hv_ModelColumns[1] = 5;
                        hv_ModelColumns = hv_ModelColumns.TupleConcat(hv_newimgSize - 1 - 5);
                        hv_ModelColumns = hv_ModelColumns.TupleConcat(hv_newimgSize - 1 - 5);
                        hv_ImgRows = new HTuple();
                        hv_ImgRows[0] = 5;
                        hv_ImgRows = hv_ImgRows.TupleConcat(hv_newimgSize - 5);
                        hv_ImgRows = hv_ImgRows.TupleConcat(5);
                        hv_ImgRows = hv_ImgRows.TupleConcat(hv_newimgSize - 5);
                        ho_ImagesRect.Dispose();
                        // The output square spans 0 to n inclusive on both axes.
                        HOperatorSet.GenRectangle1(out ho_ImagesRect, 0, 0, hv_newimgSize, hv_newimgSize);
                        // Unit weights make these plain coordinates; the four pairs fix the
                        // projective matrix with the GetString(496) method.
                        HOperatorSet.HomVectorToProjHomMat2d(hv_ModelAroundRow, hv_ModelRows,
                            ((((HTuple)1).TupleConcat(1)).TupleConcat(1)).TupleConcat(1), hv_ModelColumns,
                            hv_ImgRows, ((((HTuple)1).TupleConcat(1)).TupleConcat(1)).TupleConcat(1),
                            GetString(496), out hv_XFormToHomMat2d);
                        ho_ImagesProject.Dispose();
                        // Only this region's reduced image is warped, so the other region's pixels
                        // do not enter this square.
                        HOperatorSet.ProjectiveTransImage(ho_ImageReduced1, out ho_ImagesProject, hv_XFormToHomMat2d,
                            GetString(506), GetString(526), GetString(526));
                        ho_ImageReduced.Dispose();
                        HOperatorSet.ReduceDomain(ho_ImagesProject, ho_ImagesRect, out ho_ImageReduced);
                        ho_ImageCrop.Dispose();
                        HOperatorSet.CropDomain(ho_ImageReduced, out ho_ImageCrop);
                        // ho_ImagesProject is reused to hold the three-channel copy of the crop,
                        // and the two parts are cut from it.
                        ho_ImagesProject.Dispose();
                        HOperatorSet.Compose3(ho_ImageCrop, ho_ImageCrop, ho_ImageCrop, out ho_ImagesProject);
                        ho_Partitioned0.Dispose();
                        // The square is partitioned into pieces n wide and n/2 tall; only parts 1
                        // and 2 are taken below, whatever the part count.
                        HOperatorSet.PartitionRectangle(ho_ImagesRect, out ho_Partitioned0, hv_newimgSize,
                            hv_newimgSize / 2);
                        // The parts are drawn only when a HALCON development window is open, and
                        // drawing does not change the result.
                        if (HDevWindowStack.IsOpen())
                        {
                            HOperatorSet.DispObj(ho_Partitioned0, HDevWindowStack.GetActive());
                        }
                        // The inner loop always takes exactly parts 1 and 2, using plain int casts
                        // instead of Continue.
                        for (hv_index = 1; (int)hv_index <= 2; hv_index = (int)hv_index + 1)
                        {
                            ho_sampleImages.Dispose();
                            HOperatorSet.SelectObj(ho_Partitioned0, out ho_sampleImages, hv_index);
                            HOperatorSet.CountObj(ho_Partitioned0, out hv_PartCount);
                            ho_ImageReduced.Dispose();
                            HOperatorSet.ReduceDomain(ho_ImagesProject, ho_sampleImages, out ho_ImageReduced
                                );
                            ho_ImageCrop.Dispose();
                            HOperatorSet.CropDomain(ho_ImageReduced, out ho_ImageCrop);

                            // ConcatObj puts each new crop in front, except region 2, part 1,
                            // which is inserted at position 2. Trace for regions A and B: A1 gives
                            // [A1], A2 gives [A2, A1], B1 gives [A2, B1, A1] and B2 gives [B2, A2,
                            // B1, A1].
                            if ((int)(new HTuple(hv_Index.TupleEqual(2)).TupleAnd(new HTuple(hv_index.TupleEqual(
                                1)))) != 0)
                            {
                                HObject ExpTmpOutVar_0;
                                HOperatorSet.InsertObj(ho_ImagesCropped, ho_ImageCrop, out ExpTmpOutVar_0,
                                    2);
                                ho_ImagesCropped.Dispose();
                                ho_ImagesCropped = ExpTmpOutVar_0;
                            }
                            else
                            {
                                HObject ExpTmpOutVar_0;
                                HOperatorSet.ConcatObj(ho_ImageCrop, ho_ImagesCropped, out ExpTmpOutVar_0
                                    );
                                ho_ImagesCropped.Dispose();
                                ho_ImagesCropped = ExpTmpOutVar_0;
                            }

                        }

                    }
                    // Exactly four crops are required, that is, exactly two regions. One region
                    // gives 2 crops and three regions give 6; in both cases hv_IsOk is set to 0
                    // and no bitmaps are added.
                    HOperatorSet.CountObj(ho_ImagesCropped, out hv_number);
                    if ((int)new HTuple(hv_number.TupleEqual(4)) != 0)
                    {
                        HTuple hv_Index0 = 1, hv_Step = -1;
                        // Walking from 4 down to 1 reverses the collection, so Images receives A1,
                        // B1, A2, B2: part 1 of both regions, then part 2 of both.
                        for (hv_index = hv_number; hv_index.Continue(hv_Index0, hv_Step); hv_index = hv_index.TupleAdd(hv_Step))
                        {
                            ho_sampleImages.Dispose();
                            HOperatorSet.SelectObj(ho_ImagesCropped, out ho_sampleImages, hv_index);
                            System.Drawing.Bitmap res24;
                            HObject2Bpp24(ho_sampleImages, out res24);
                            Images.Add(res24);
                        }

                    }
                    else
                    {
                        hv_IsOk = 0;
                    }
                }
                catch (HalconException HDevExpDefaultException1)
                {
                    // The error is kept in hv_Exception1 and reported only through hv_IsOk = 0;
                    // any bitmaps already added by the final loop stay in Images.
                    HDevExpDefaultException1.ToHTuple(out hv_Exception1);
                    hv_IsOk = 0;
                }
                // The local copy and every intermediate are released here; the caller's image is
                // released in the finally block.
                ho_Image.Dispose();
                ho_Domain.Dispose();
                ho_Rectangle.Dispose();
                ho_ImageReduced1.Dispose();
                ho_Region.Dispose();
                ho_ConnectedRegions1.Dispose();
                ho_RegionOpening1.Dispose();
                ho_RegionClosing1.Dispose();
                ho_RegionIntersection.Dispose();
                ho_SortedRegions.Dispose();
                ho_ContourRegion.Dispose();
                ho_Contours.Dispose();
                ho_Lines2.Dispose();
                ho_LongContours.Dispose();
                ho_VerContour.Dispose();
                ho_LeftContour.Dispose();
                ho_RightContour.Dispose();
                ho_UpContour.Dispose();
                ho_LowContour.Dispose();
                ho_UnionContours.Dispose();
                ho_SmoothedContours.Dispose();
                ho_SelectedLines2.Dispose();
                ho_SelectedLines3.Dispose();
                ho_SelectedLines4.Dispose();
                ho_SelectedLines1.Dispose();
                ho_Cross.Dispose();
                ho_ImagesRect.Dispose();
                ho_Partitioned0.Dispose();
                ho_ImagesProject.Dispose();
                ho_ImageReduced.Dispose();
                ho_ImageCrop.Dispose();
                ho_ImagesCropped.Dispose();
                ho_sampleImages.Dispose();

                // Returning still runs the finally block below.
                return;
            }
            catch (HalconException HDevExpDefaultException)
            {
                // This block is reached only for a HalconException outside the inner try.
                // Everything is disposed and the exception is rethrown, after which the finally
                // block still runs.
                ho_Image.Dispose();
                ho_Domain.Dispose();
                ho_Rectangle.Dispose();
                ho_ImageReduced1.Dispose();
                ho_Region.Dispose();
                ho_ConnectedRegions1.Dispose();
                ho_RegionOpening1.Dispose();
                ho_RegionClosing1.Dispose();
                ho_RegionIntersection.Dispose();
                ho_SortedRegions.Dispose();
                ho_ContourRegion.Dispose();
                ho_Contours.Dispose();
                ho_Lines2.Dispose();
                ho_LongContours.Dispose();
                ho_VerContour.Dispose();
                ho_LeftContour.Dispose();
                ho_RightContour.Dispose();
                ho_UpContour.Dispose();
                ho_LowContour.Dispose();
                ho_UnionContours.Dispose();
                ho_SmoothedContours.Dispose();
                ho_SelectedLines2.Dispose();
                ho_SelectedLines3.Dispose();
                ho_SelectedLines4.Dispose();
                ho_SelectedLines1.Dispose();
                ho_Cross.Dispose();
                ho_ImagesRect.Dispose();
                ho_Partitioned0.Dispose();
                ho_ImagesProject.Dispose();
                ho_ImageReduced.Dispose();
                ho_ImageCrop.Dispose();
                ho_ImagesCropped.Dispose();
                ho_sampleImages.Dispose();

                throw HDevExpDefaultException;
            }
            finally
            {
                // The caller's image is disposed on every path, success or failure, so the caller
                // must not use it after this call; the pipeline itself only ever worked on the
                // copy in ho_Image.
                if (ho_glo_Image != null)
                {
                    ho_glo_Image.Dispose();
                }
            }
        }

        /// <summary>
        /// Converts a HALCON image into an independent 24-bit RGB bitmap that the caller owns. The
        /// channels are interleaved into one buffer of four bytes per pixel and wrapped as a 32-bit
        /// ARGB bitmap without copying. That wrapper is then drawn into a new 24-bit bitmap. Both
        /// callers pass three-channel images built with Compose3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void HObject2Bpp24(HObject ho_image, out System.Drawing.Bitmap res24)
        {
            HTuple width, height;
            HOperatorSet.GetImageSize(ho_image, out width, out height);

            // 将Halcon的image转换为.NET的bitmap类型 
            HTuple newheight;
            // The channels are interleaved using the GetString(590) and GetString(602) options,
            // with 255 supplied as the fourth value, giving the four bytes per pixel that
            // Format32bppArgb expects.
            HOperatorSet.InterleaveChannels(ho_image, out HObject interleaved, GetString(590), GetString(602),
                             255);
            // GetImagePointer1 overwrites width with the interleaved buffer's width. The code
            // divides that width by 4 for the pixel count and uses it unchanged as the stride. For
            // example, a returned width of 448 gives a 112-pixel-wide bitmap with 448-byte rows.
            HOperatorSet.GetImagePointer1(interleaved, out HTuple pointer, out HTuple type, out width,
                out newheight);
            // This bitmap wraps HALCON's buffer directly. It is valid only while interleaved lives,
            // so it is drawn into an independent bitmap before anything else happens.
            var argbWrapper = new Bitmap(width / 4, newheight, width, System.Drawing.Imaging.PixelFormat.Format32bppArgb, (nint)pointer);
            // The target has the same pixel size but a 24-bit format, so the alpha byte is dropped
            // when the wrapper is drawn into it.
            res24 = new Bitmap(argbWrapper.Width, argbWrapper.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(res24);
            //定义一个矩形，大小和图片相同
            System.Drawing.Rectangle r = new System.Drawing.Rectangle(0, 0, argbWrapper.Width, argbWrapper.Height);
            //把原始图像绘制到这个矩形中，则会创建一张格式为Format24bppRgb的图像
            g.DrawImage(argbWrapper, r);
            g.Dispose();
            // The wrapper, then the HALCON buffer it wraps, are released. The 24-bit copy returned
            // to the caller is unaffected.
            argbWrapper.Dispose();
            interleaved.Dispose();
        }

        /// <summary>
        /// Releases every bitmap collected by the segmentation methods and empties the list. Both
        /// those methods only append, so call this before the next segmentation when earlier tiles
        /// are no longer wanted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DisposeImags()
        {
            // Any exception from disposing or clearing is swallowed; if one occurs before Clear,
            // the list keeps its entries, some of them already disposed.
            try
            {
                // Each bitmap is disposed, and null entries are skipped. The list is emptied
                // afterwards, so later tiles start at index 0.
                for (int i = 0; i < Images.Count; i++)
                {
                    Images[i]?.Dispose();
                }
                Images.Clear();
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Maps a numeric id to the mode, feature or option string passed to HALCON; the id goes
        /// unchanged to the StringTable.ResourceStrings lookup.
        /// </summary>
        private static string GetString(int id)
        {
            return StringTable.ResourceStrings.KX0HrYNeb(id);
        }
    }
}
