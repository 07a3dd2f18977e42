/*
 * Detects dark, crack-like marks near the border of a region in the corrected image. All inputs
 * come from the ExpGetGlobalVar_ accessors: the image, the region, line contours and tuning
 * parameters. The method first checks the enable parameter. It then cuts a band just inside the
 * region border out of the image and paints that band onto a full-size canvas. Next it searches
 * horizontal strips around the top and bottom lines for pixels darker than their row
 * neighbourhood, and keeps components by shape. A second block applies diagonal gray-morphology
 * filters to vertical strips around the left and right lines. The pieces are merged into one
 * pass/fail result with display regions through the AT_ helpers. Every HALCON handle is disposed
 * on each exit path, and HALCON errors are logged, recorded as a failed result and passed to the
 * throw helper.
 */
using System.Text;
using HalconDotNet;
using ClassBase;
using ATAiData;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace AtvisionInspection
{
    /// <summary> 光伏检测算法 </summary>
    public partial class SolorDetect_TALRADOR : ClassBase.ImgProcessBase
    {
        #region 核心算法

        #region 核心算法 DebugBase，EdgeHideCrack_边缘隐裂
        /// <summary> 核心算法 DebugBase，EdgeHideCrack_边缘隐裂 </summary>
        [Description("DebugBase，EdgeHideCrack_边缘隐裂")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [HandleProcessCorruptedStateExceptions, SecurityCritical]
        public void DetectEdgeHideCrack()
        {
            // Scratch handle for operators whose output replaces one of their own inputs. The
            // result lands here first, then the old handle is disposed and the variable is
            // reassigned, as done for ho_HDefects and ho_ImageOpening4 below.
            HObject ExpTmpOutVar_0;
            // Local iconic variables
            HObject ho_HDefectsTmp = null, ho_HDefects = null;
            HObject ho_ImageMaximages, ho_RegionErosion = null;
            HObject ho_RegionErosion1 = null, ho_RegionDifference = null;
            HObject ho_ImageReduced1, ho_ImageScaleMax = null, ho_ImagePut = null;
            HObject ho_TopLineXLD = null, ho_BottomLineXLD = null, ho_TopBottomRegion = null;
            HObject ho_RegionDilation_TB = null, ho_Region_TB = null, ho_ImageReduced2 = null;
            // ho_ImageEroSrc ends up holding a region, the eroded top/bottom strip, not an image.
            HObject ho_ImageEroSrc = null, ho_ImageMeanSrc = null, ho_ImageMean = null;
            HObject ho_ImageSub = null, ho_tmpTopRegion = null, ho_defectTopRegion = null;
            HObject ho_UpDownThthreshold = null, ho_SE_Line = null, ho_SE_Diag = null;
            HObject ho_SE_AntiDiag = null, ho_LeftLineXLD = null, ho_RightLineXLD = null;
            HObject ho_LeftRightRegion = null, ho_RegionDilation_LR = null, ho_Region_LR = null;
            HObject ho_ImageReduced3 = null, ho_ImageOpening1 = null;
            HObject ho_ImageOpening2 = null, ho_ImageAdd1 = null, ho_VarThreshold1 = null;
            HObject ho_Emphasize1 = null, ho_Emphasize2 = null, ho_LeftRight_Regin1 = null;
            HObject ho_ConnectedRegions2 = null, ho_SelectedRegions2 = null;
            HObject ho_RegionDilation2 = null, ho_RegionUnion2 = null, ho_ConnectedRegions3 = null;
            HObject ho_SelectedRegions3 = null, ho_ImageOpening3 = null, ho_EmptyRegion = null;
            HObject ho_tmpLeftRight_Region1 = null;
            HObject ho_ImageOpening4 = null, ho_tmpLeftRight_Region = null;

            // Local control variables 

            HTuple hv_Width = null, hv_Height = null, hv_FirstElement = null;
            // Receives the HALCON error tuple in the catch block. It is then handed unchanged to
            // the logging, result and throw helpers.
            HTuple hv_Exception = new HTuple();
            HTuple hv_UpArea = new HTuple(), hv_UpRow = new HTuple();
            HTuple hv_LeftMaxValue = new HTuple(), hv_LeftMinValue = new HTuple();
            HTuple hv_LeftRange = new HTuple();
            HTuple hv_Area = new HTuple(), hv_Row = new HTuple();
            HTuple hv_Column = new HTuple();
            HTuple hv_HDefects_COUNT = new HTuple();
            // Initialize local and output iconic variables 
            HOperatorSet.GenEmptyObj(out ho_HDefectsTmp);
            HOperatorSet.GenEmptyObj(out ho_HDefects);
            HOperatorSet.GenEmptyObj(out ho_ImageMaximages);
            HOperatorSet.GenEmptyObj(out ho_RegionErosion);
            HOperatorSet.GenEmptyObj(out ho_RegionErosion1);
            HOperatorSet.GenEmptyObj(out ho_RegionDifference);
            HOperatorSet.GenEmptyObj(out ho_ImageReduced1);
            HOperatorSet.GenEmptyObj(out ho_ImageScaleMax);
            HOperatorSet.GenEmptyObj(out ho_ImagePut);
            HOperatorSet.GenEmptyObj(out ho_TopLineXLD);
            HOperatorSet.GenEmptyObj(out ho_BottomLineXLD);
            HOperatorSet.GenEmptyObj(out ho_TopBottomRegion);
            HOperatorSet.GenEmptyObj(out ho_RegionDilation_TB);
            HOperatorSet.GenEmptyObj(out ho_Region_TB);
            HOperatorSet.GenEmptyObj(out ho_ImageReduced2);
            HOperatorSet.GenEmptyObj(out ho_ImageEroSrc);
            HOperatorSet.GenEmptyObj(out ho_ImageMeanSrc);
            HOperatorSet.GenEmptyObj(out ho_ImageMean);
            HOperatorSet.GenEmptyObj(out ho_ImageSub);
            HOperatorSet.GenEmptyObj(out ho_tmpTopRegion);
            HOperatorSet.GenEmptyObj(out ho_defectTopRegion);
            HOperatorSet.GenEmptyObj(out ho_UpDownThthreshold);
            HOperatorSet.GenEmptyObj(out ho_SE_Line);
            HOperatorSet.GenEmptyObj(out ho_SE_Diag);
            HOperatorSet.GenEmptyObj(out ho_SE_AntiDiag);
            HOperatorSet.GenEmptyObj(out ho_LeftLineXLD);
            HOperatorSet.GenEmptyObj(out ho_RightLineXLD);
            HOperatorSet.GenEmptyObj(out ho_LeftRightRegion);
            HOperatorSet.GenEmptyObj(out ho_RegionDilation_LR);
            HOperatorSet.GenEmptyObj(out ho_Region_LR);
            HOperatorSet.GenEmptyObj(out ho_ImageReduced3);
            HOperatorSet.GenEmptyObj(out ho_ImageOpening1);
            HOperatorSet.GenEmptyObj(out ho_ImageOpening2);
            HOperatorSet.GenEmptyObj(out ho_ImageAdd1);
            HOperatorSet.GenEmptyObj(out ho_VarThreshold1);
            HOperatorSet.GenEmptyObj(out ho_Emphasize1);
            HOperatorSet.GenEmptyObj(out ho_Emphasize2);
            HOperatorSet.GenEmptyObj(out ho_LeftRight_Regin1);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions2);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions2);
            HOperatorSet.GenEmptyObj(out ho_RegionDilation2);
            HOperatorSet.GenEmptyObj(out ho_RegionUnion2);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions3);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions3);
            HOperatorSet.GenEmptyObj(out ho_ImageOpening3);
            HOperatorSet.GenEmptyObj(out ho_EmptyRegion);
            HOperatorSet.GenEmptyObj(out ho_tmpLeftRight_Region1);
            HOperatorSet.GenEmptyObj(out ho_ImageOpening4);
            HOperatorSet.GenEmptyObj(out ho_tmpLeftRight_Region);
            // A HalconException from any operator below ends in the catch block. The finally block
            // disposes all handles on every path, including both return statements.
            try
            {
                //************** 边缘粘电芯检测 *************//
                if ((int)(new HTuple(ExpGetGlobalVar_alg_Edge_Enable().TupleLessEqual(
                    0))) != 0)
                {
                    // When the global Edge_Enable value is 0 or negative, no image work is done. A
                    // result flag of 1 (no defect, per the argument comments) is recorded under
                    // report ID resource 3256, and no regions are added.
                    AT_AddExecResultBool(
                        // 表示前端图像提示区域唯一ID
                        StringTable.ResourceStrings.GetString(1138),
                        // 表示检测报告ID
                        StringTable.ResourceStrings.GetString(3256),
                        // 表示0-有缺陷，1-无缺陷
                        1,
                        // 表示该设备的缺陷名称
                        StringTable.ResourceStrings.GetString(1180));
                    // The handles are released before returning here; the finally block still runs
                    // after this return and disposes them again.
                    ho_HDefectsTmp.Dispose();
                    ho_HDefects.Dispose();
                    ho_ImageMaximages.Dispose();
                    ho_RegionErosion.Dispose();
                    ho_RegionErosion1.Dispose();
                    ho_RegionDifference.Dispose();
                    ho_ImageReduced1.Dispose();
                    ho_ImageScaleMax.Dispose();
                    ho_ImagePut.Dispose();
                    ho_TopLineXLD.Dispose();
                    ho_BottomLineXLD.Dispose();
                    ho_TopBottomRegion.Dispose();
                    ho_RegionDilation_TB.Dispose();
                    ho_Region_TB.Dispose();
                    ho_ImageReduced2.Dispose();
                    ho_ImageEroSrc.Dispose();
                    ho_ImageMeanSrc.Dispose();
                    ho_ImageMean.Dispose();
                    ho_ImageSub.Dispose();
                    ho_tmpTopRegion.Dispose();
                    ho_defectTopRegion.Dispose();
                    ho_UpDownThthreshold.Dispose();
                    ho_SE_Line.Dispose();
                    ho_SE_Diag.Dispose();
                    ho_SE_AntiDiag.Dispose();
                    ho_LeftLineXLD.Dispose();
                    ho_RightLineXLD.Dispose();
                    ho_LeftRightRegion.Dispose();
                    ho_RegionDilation_LR.Dispose();
                    ho_Region_LR.Dispose();
                    ho_ImageReduced3.Dispose();
                    ho_ImageOpening1.Dispose();
                    ho_ImageOpening2.Dispose();
                    ho_ImageAdd1.Dispose();
                    ho_VarThreshold1.Dispose();
                    ho_Emphasize1.Dispose();
                    ho_Emphasize2.Dispose();
                    ho_LeftRight_Regin1.Dispose();
                    ho_ConnectedRegions2.Dispose();
                    ho_SelectedRegions2.Dispose();
                    ho_RegionDilation2.Dispose();
                    ho_RegionUnion2.Dispose();
                    ho_ConnectedRegions3.Dispose();
                    ho_SelectedRegions3.Dispose();
                    ho_ImageOpening3.Dispose();
                    ho_EmptyRegion.Dispose();
                    ho_tmpLeftRight_Region1.Dispose();
                    ho_ImageOpening4.Dispose();
                    ho_tmpLeftRight_Region.Dispose();

                    return;
                    //参数如果不启用边缘检测，直接返回，正常返回
                }

                // Both defect collections start each run as fresh empty objects, so the final
                // concatenation and count see only objects found in this call.
                ho_HDefectsTmp.Dispose();
                HOperatorSet.GenEmptyObj(out ho_HDefectsTmp);

                ho_HDefects.Dispose();
                HOperatorSet.GenEmptyObj(out ho_HDefects);

                // The corrected image's width and height size the canvas below. Because the band
                // image is painted onto that canvas, every later stage works at the full image
                // size.
                HOperatorSet.GetImageSize(ExpGetGlobalVar_glo_ImageCorrect(), out hv_Width, out hv_Height);

                ho_ImageMaximages.Dispose();
                // Full-size canvas with pixel type from resource 2016. Only the edge band's gray
                // values are painted into it later.
                HOperatorSet.GenImageConst(out ho_ImageMaximages, StringTable.ResourceStrings.GetString(2016),
                    hv_Width, hv_Height);
                ho_RegionErosion.Dispose();
                // Two circular erosions of the global region give its interior at depth
                // alg_Edge_Ero and at a fixed depth of 45 pixels.
                HOperatorSet.ErosionCircle(ExpGetGlobalVar_glo_SolarRegion(), out ho_RegionErosion,
                    ExpGetGlobalVar_alg_Edge_Ero());
                ho_RegionErosion1.Dispose();
                HOperatorSet.ErosionCircle(ExpGetGlobalVar_glo_SolarRegion(), out ho_RegionErosion1,
                    45);
                ho_RegionDifference.Dispose();
                // The difference is a band lying between those two depths. For example, with
                // alg_Edge_Ero = 5 it holds pixels roughly 5 to 45 pixels in from the region
                // border. If alg_Edge_Ero is 45 or more, the first erosion lies inside the second
                // and the band is empty.
                HOperatorSet.Difference(ho_RegionErosion, ho_RegionErosion1, out ho_RegionDifference
                    );
                ho_ImageReduced1.Dispose();
                // Reducing the corrected image to the band keeps its gray values but limits the
                // domain that ScaleImage and PaintGray process.
                HOperatorSet.ReduceDomain(ExpGetGlobalVar_glo_ImageCorrect(), ho_RegionDifference,
                    out ho_ImageReduced1);

                ho_ImageScaleMax.Dispose();
                // Factor 1 and offset 0 give g' = g * 1 + 0, so gray values pass through
                // unchanged; a pixel of 87 stays 87.
                HOperatorSet.ScaleImage(ho_ImageReduced1, out ho_ImageScaleMax, 1, 0);

                ho_ImagePut.Dispose();
                // PaintGray writes the band's gray values into the full-size canvas. The result
                // has a full domain but holds original pixels only inside the band.
                HOperatorSet.PaintGray(ho_ImageScaleMax, ho_ImageMaximages, out ho_ImagePut);

                //******粘电芯缺陷检测
                if ((int)(new HTuple(new HTuple(1).TupleEqual(1))) != 0)
                {
                    // Top/bottom search. Its guard compares the constant 1 with 1, so it runs
                    // whenever the enable check passed. The global top and bottom line contours
                    // become regions using mode resource 3694 and are then united.
                    ho_TopLineXLD.Dispose();
                    HOperatorSet.GenRegionContourXld(ExpGetGlobalVar_glo_TopLineXLD(), out ho_TopLineXLD,
                        StringTable.ResourceStrings.GetString(3694));
                    ho_BottomLineXLD.Dispose();
                    HOperatorSet.GenRegionContourXld(ExpGetGlobalVar_glo_BottomLineXLD(), out ho_BottomLineXLD,
                        StringTable.ResourceStrings.GetString(3694));
                    ho_TopBottomRegion.Dispose();
                    HOperatorSet.Union2(ho_TopLineXLD, ho_BottomLineXLD, out ho_TopBottomRegion);

                    ho_RegionDilation_TB.Dispose();
                    // The rectangle is 1 pixel wide and alg_Edge_BDDil pixels high, so the lines
                    // thicken only vertically into horizontal strips. For example, BDDil = 21
                    // reaches about 10 pixels above and below each line.
                    HOperatorSet.DilationRectangle1(ho_TopBottomRegion, out ho_RegionDilation_TB,
                        1, ExpGetGlobalVar_alg_Edge_BDDil());

                    ho_Region_TB.Dispose();
                    // Clipping to the first erosion keeps the strips inside the region, at least
                    // alg_Edge_Ero pixels from its border.
                    HOperatorSet.Intersection(ho_RegionDilation_TB, ho_RegionErosion, out ho_Region_TB
                        );

                    ho_ImageReduced2.Dispose();
                    // The strip becomes the domain of the painted image, so the mean filters below
                    // work only on strip pixels.
                    HOperatorSet.ReduceDomain(ho_ImagePut, ho_Region_TB, out ho_ImageReduced2);
                    ho_ImageEroSrc.Dispose();
                    // The strip shrunk by radius 2 is used after thresholding to drop candidates
                    // within about 2 pixels of the strip's outline.
                    HOperatorSet.ErosionCircle(ho_Region_TB, out ho_ImageEroSrc, 2);

                    //背景抹平
                    ho_ImageMeanSrc.Dispose();
                    // A 1x1 mean window leaves each gray value as it is. Its result is the pixel
                    // side of the subtraction below.
                    HOperatorSet.MeanImage(ho_ImageReduced2, out ho_ImageMeanSrc, 1, 1);
                    ho_ImageMean.Dispose();
                    // The window is 20 wide and 1 high, so each pixel's reference is the average
                    // of a horizontal run along its own row. This follows the line direction and
                    // does not blend rows above and below into the reference.
                    HOperatorSet.MeanImage(ho_ImageMeanSrc, out ho_ImageMean, 20, 1);
                    ho_ImageSub.Dispose();
                    // SubImage computes (mean - pixel) * 3 + 0, so pixels darker than their row
                    // neighbourhood turn bright. For example, mean 120 and pixel 100 give 60. A
                    // pixel brighter than its mean gives a negative value, which a byte image
                    // clips to 0.
                    HOperatorSet.SubImage(ho_ImageMean, ho_ImageMeanSrc, out ho_ImageSub, 3,
                        0);

                    //--------------显示
                    AT_AddExecRegion(
                        //图像缺陷显示对象
                        ho_ImageSub,
                        // 表示前端图像提示区域唯一ID
                        StringTable.ResourceStrings.GetString(1138),
                        // 表示检测报告ID
                        StringTable.ResourceStrings.GetString(3904),
                        // 表示提示信息
                        StringTable.ResourceStrings.GetString(3156),
                        // 表示提示信息颜色
                        StringTable.ResourceStrings.GetString(1422),
                        // 表示缺陷显示颜色
                        0,
                        // 表示该提示区域报警信息归属于哪个算法类，固定写法
                        StringTable.ResourceStrings.GetString(3946));


                    //上部检测
                    ho_tmpTopRegion.Dispose();
                    // Pixels of the difference image from alg_Edge_UpDownThthreshold to 255 become
                    // candidates. With a threshold of 30, a pixel at least 10 gray levels below
                    // its horizontal mean passes, since 10 * 3 = 30.
                    HOperatorSet.Threshold(ho_ImageSub, out ho_tmpTopRegion, ExpGetGlobalVar_alg_Edge_UpDownThthreshold(),
                        255);
                    ho_defectTopRegion.Dispose();
                    // Intersecting with the shrunk strip removes candidates in its 2-pixel rim.
                    HOperatorSet.Intersection(ho_tmpTopRegion, ho_ImageEroSrc, out ho_defectTopRegion
                        );

                    ho_UpDownThthreshold.Dispose();
                    // Connection splits the candidates into separate components, so the shape
                    // filter judges each mark on its own rather than all of them as one region.
                    HOperatorSet.Connection(ho_defectTopRegion, out ho_UpDownThthreshold);

                    ho_HDefectsTmp.Dispose();
                    // Keeps components whose feature (resource 3964) lies from
                    // alg_Edge_BDCarckSize to 60. If the parameter is above 60, the range is empty
                    // and nothing is kept. The survivors stay in ho_HDefectsTmp for the final
                    // merge.
                    HOperatorSet.SelectShape(ho_UpDownThthreshold, out ho_HDefectsTmp, StringTable.ResourceStrings.GetString(3964),
                        StringTable.ResourceStrings.GetString(306), ExpGetGlobalVar_alg_Edge_BDCarckSize(), 60);

                    // Only the object count decides whether the candidates are drawn here; this
                    // does not change the reported result.
                    HOperatorSet.CountObj(ho_HDefectsTmp, out hv_UpArea);
                    if ((int)(new HTuple(hv_UpArea.TupleGreater(0))) != 0 && HDevWindowStack.IsOpen())
                    {
                        // Drawn only while an HDevelop window is open.
                        HOperatorSet.DispObj(ho_HDefectsTmp, HDevWindowStack.GetActive()
                            );
                    }
                }

                //左右边缘检测
                if ((int)(new HTuple(new HTuple(1).TupleEqual(0))) != 0)
                {
                    // Builds a 3x3 structuring image whose row 1 is set to 255 in columns 0 to 2,
                    // giving a horizontal line. The loop variable is the column index, because
                    // SetGrayval takes row then column.
                    hv_FirstElement = 3;
                    ho_SE_Line.Dispose();
                    HOperatorSet.GenImageConst(out ho_SE_Line, StringTable.ResourceStrings.GetString(2016),
                        hv_FirstElement, hv_FirstElement);
                    {
                        HTuple ExpTmpLocalVar_row_end = hv_FirstElement - 1;
                        HTuple ExpTmpLocalVar_row_step = 1;
                        for (hv_UpRow = 0; hv_UpRow.Continue(ExpTmpLocalVar_row_end, ExpTmpLocalVar_row_step); hv_UpRow = hv_UpRow.TupleAdd(ExpTmpLocalVar_row_step))
                        {
                            HOperatorSet.SetGrayval(ho_SE_Line, 1, hv_UpRow, 255);
                        }
                    }
                    // Two 4x4 images get 255 on the main diagonal (r, r) and on the anti-diagonal
                    // (r, 3 - r). For r = 0 to 3, the anti-diagonal visits (0,3), (1,2), (2,1) and
                    // (3,0).
                    hv_FirstElement = 4;
                    ho_SE_Diag.Dispose();
                    HOperatorSet.GenImageConst(out ho_SE_Diag, StringTable.ResourceStrings.GetString(2016),
                        hv_FirstElement, hv_FirstElement);
                    ho_SE_AntiDiag.Dispose();
                    HOperatorSet.GenImageConst(out ho_SE_AntiDiag, StringTable.ResourceStrings.GetString(2016),
                        hv_FirstElement, hv_FirstElement);
                    {
                        HTuple ExpTmpLocalVar_row_end = hv_FirstElement - 1;
                        HTuple ExpTmpLocalVar_row_step = 1;
                        for (hv_UpRow = 0; hv_UpRow.Continue(ExpTmpLocalVar_row_end, ExpTmpLocalVar_row_step); hv_UpRow = hv_UpRow.TupleAdd(ExpTmpLocalVar_row_step))
                        {
                            HOperatorSet.SetGrayval(ho_SE_Diag, hv_UpRow, hv_UpRow, 255);
                            HOperatorSet.SetGrayval(ho_SE_AntiDiag, hv_UpRow, (hv_FirstElement - hv_UpRow) - 1,
                                255);
                        }
                    }

                    // The left and right line contours become regions using mode resource 3694 and
                    // are united.
                    ho_LeftLineXLD.Dispose();
                    HOperatorSet.GenRegionContourXld(ExpGetGlobalVar_glo_LeftLineXLD(), out ho_LeftLineXLD,
                        StringTable.ResourceStrings.GetString(3694));
                    ho_RightLineXLD.Dispose();
                    HOperatorSet.GenRegionContourXld(ExpGetGlobalVar_glo_RightLineXLD(), out ho_RightLineXLD,
                        StringTable.ResourceStrings.GetString(3694));
                    ho_LeftRightRegion.Dispose();
                    HOperatorSet.Union2(ho_LeftLineXLD, ho_RightLineXLD, out ho_LeftRightRegion
                        );
                    ho_RegionDilation_LR.Dispose();
                    // The rectangle is alg_Edge_LRDil wide and 1 high, so the lines grow only
                    // horizontally into vertical strips. The strips are then clipped to the eroded
                    // region, as on the top/bottom side.
                    HOperatorSet.DilationRectangle1(ho_LeftRightRegion, out ho_RegionDilation_LR,
                        ExpGetGlobalVar_alg_Edge_LRDil(), 1);

                    ho_Region_LR.Dispose();
                    HOperatorSet.Intersection(ho_RegionDilation_LR, ho_RegionErosion, out ho_Region_LR
                        );
                    ho_ImageReduced3.Dispose();
                    // The painted band image is reduced to the left/right strip. The 1x1 mean that
                    // follows leaves its values unchanged.
                    HOperatorSet.ReduceDomain(ho_ImagePut, ho_Region_LR, out ho_ImageReduced3);
                    ho_ImageMeanSrc.Dispose();
                    HOperatorSet.MeanImage(ho_ImageReduced3, out ho_ImageMeanSrc, 1, 1);
                    ho_ImageOpening1.Dispose();
                    // Gray openings with the diagonal and the anti-diagonal structuring images,
                    // each computed from the same strip image.
                    HOperatorSet.GrayOpening(ho_ImageMeanSrc, ho_SE_Diag, out ho_ImageOpening1
                        );
                    ho_ImageOpening2.Dispose();
                    HOperatorSet.GrayOpening(ho_ImageMeanSrc, ho_SE_AntiDiag, out ho_ImageOpening2
                        );

                    ho_ImageAdd1.Dispose();
                    // AddImage computes (opening2 + opening1) * 1 + 60; on a byte image, sums
                    // above 255 clip.
                    HOperatorSet.AddImage(ho_ImageOpening2, ho_ImageOpening1, out ho_ImageAdd1,
                        1, 60);
                    ho_VarThreshold1.Dispose();
                    // VarThreshold compares each pixel with a 1-wide, 12-high neighbourhood, using
                    // deviation factor 0.2, absolute threshold 15 and mode resource 3972.
                    HOperatorSet.VarThreshold(ho_ImageAdd1, out ho_VarThreshold1, 1, 12, 0.2, 15,
                        StringTable.ResourceStrings.GetString(3972));
                    ho_Emphasize1.Dispose();
                    // Emphasize with a 3x3 mask and factor 1 sharpens the diagonal opening: each
                    // pixel moves away from its local mean by the same amount it already differs
                    // from it.
                    HOperatorSet.Emphasize(ho_ImageOpening1, out ho_Emphasize1, 3, 3, 1);

                    // Percent 0 yields the plain minimum, maximum and range of the sharpened
                    // diagonal image inside the left/right strip.
                    HOperatorSet.MinMaxGray(ho_Region_LR, ho_Emphasize1, 0, out hv_LeftMinValue,
                        out hv_LeftMaxValue, out hv_LeftRange);

                    ho_tmpTopRegion.Dispose();
                    // Reuses ho_tmpTopRegion for the thresholded diagonal result; its previous
                    // content is disposed first. The window is now 16 high.
                    HOperatorSet.VarThreshold(ho_Emphasize1, out ho_tmpTopRegion, 1, 16, 0.2, 15,
                        StringTable.ResourceStrings.GetString(3972));
                    ho_ImageOpening2.Dispose();
                    // The anti-diagonal opening is recomputed from the same inputs, then sharpened
                    // and thresholded with the same settings as the diagonal one.
                    HOperatorSet.GrayOpening(ho_ImageMeanSrc, ho_SE_AntiDiag, out ho_ImageOpening2
                        );
                    ho_Emphasize2.Dispose();
                    HOperatorSet.Emphasize(ho_ImageOpening2, out ho_Emphasize2, 3, 3, 1);
                    ho_VarThreshold1.Dispose();
                    HOperatorSet.VarThreshold(ho_Emphasize2, out ho_VarThreshold1, 1, 16, 0.2, 15,
                        StringTable.ResourceStrings.GetString(3972));
                    ho_LeftRight_Regin1.Dispose();
                    // The intersection keeps only pixels flagged in both diagonal directions.
                    HOperatorSet.Intersection(ho_VarThreshold1, ho_tmpTopRegion, out ho_LeftRight_Regin1
                        );
                    ho_ConnectedRegions2.Dispose();
                    HOperatorSet.Connection(ho_LeftRight_Regin1, out ho_ConnectedRegions2);

                    ho_SelectedRegions2.Dispose();
                    // Components whose feature (resource 3178) is at least 4 survive. Dilating
                    // them by radius 2, then uniting and reconnecting, joins fragments with gaps
                    // up to about 4 pixels into single components.
                    HOperatorSet.SelectShape(ho_ConnectedRegions2, out ho_SelectedRegions2, StringTable.ResourceStrings.GetString(3178),
                        StringTable.ResourceStrings.GetString(306), 4, 99999);
                    ho_RegionDilation2.Dispose();
                    HOperatorSet.DilationCircle(ho_SelectedRegions2, out ho_RegionDilation2, 2);

                    ho_RegionUnion2.Dispose();
                    HOperatorSet.Union1(ho_RegionDilation2, out ho_RegionUnion2);

                    ho_ConnectedRegions3.Dispose();
                    HOperatorSet.Connection(ho_RegionUnion2, out ho_ConnectedRegions3);

                    ho_SelectedRegions3.Dispose();
                    // Final filter on three features (resources 292, 3178 and 3964) with ranges 5
                    // to 89, 15 to 999 and 3 to 60. The features are combined by operation
                    // resource 306.
                    HOperatorSet.SelectShape(ho_ConnectedRegions3, out ho_SelectedRegions3, new HTuple(StringTable.ResourceStrings.GetString(292)).TupleConcat(
                        StringTable.ResourceStrings.GetString(3178)).TupleConcat(StringTable.ResourceStrings.GetString(3964)),
                        StringTable.ResourceStrings.GetString(306), new HTuple(5).TupleConcat(
                       15).TupleConcat(3), new HTuple(89).TupleConcat(999).TupleConcat(
                        60));
                    //合并
                    HOperatorSet.Union2(ho_HDefects, ho_SelectedRegions3, out ExpTmpOutVar_0
                        );
                    // The old ho_HDefects is disposed only after Union2 has built the new object
                    // from it.
                    ho_HDefects.Dispose();
                    ho_HDefects = ExpTmpOutVar_0;

                    // AreaCenter on ho_HDefects supplies the area tuple that gates the union
                    // below.
                    HOperatorSet.AreaCenter(ho_HDefects, out hv_Area, out hv_Row,
                        out hv_Column);
                    ho_ImageOpening3.Dispose();
                    HOperatorSet.GrayOpening(ho_ImageMeanSrc, ho_SE_AntiDiag, out ho_ImageOpening3
                        );
                    ho_EmptyRegion.Dispose();
                    HOperatorSet.GenEmptyObj(out ho_EmptyRegion);
                    // Uniting with an empty region adds no pixels. The result again replaces
                    // ho_HDefects through the scratch handle.
                    if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
                    {
                        HOperatorSet.Union2(ho_HDefects, ho_EmptyRegion, out ExpTmpOutVar_0
                            );
                        ho_HDefects.Dispose();
                        ho_HDefects = ExpTmpOutVar_0;
                    }
                }

                // The final defect set is built from the collections above: the top/bottom hits
                // and the left/right hits are concatenated, so either one alone still counts. The
                // new object replaces the old one, after the old one is disposed.
                ho_tmpLeftRight_Region1.Dispose();
                HOperatorSet.GenEmptyObj(out ho_tmpLeftRight_Region1);
                ho_ImageOpening4.Dispose();
                // The empty region adds no pixels, so the union holds only pixels of the
                // top/bottom components.
                HOperatorSet.Union2(ho_HDefectsTmp, ho_tmpLeftRight_Region1, out ho_ImageOpening4
                    );
                HOperatorSet.ConcatObj(ho_HDefects, ho_ImageOpening4, out ExpTmpOutVar_0
                    );
                ho_ImageOpening4.Dispose();
                ho_ImageOpening4 = ExpTmpOutVar_0;
                ho_tmpLeftRight_Region.Dispose();
                // Growing the final regions by radius 15 gives a wider outline for the second
                // display entry. The defect count below uses the undilated objects.
                HOperatorSet.DilationCircle(ho_ImageOpening4, out ho_tmpLeftRight_Region, 15);

                // The pass/fail decision rests on the number of objects in the concatenated tuple,
                // not on their total area.
                HOperatorSet.CountObj(ho_ImageOpening4, out hv_HDefects_COUNT);
                if ((int)(new HTuple(hv_HDefects_COUNT.TupleGreater(0))) != 0)
                {
                    // With at least one object, a result flag of 0 (defect) is recorded under
                    // report ID resource 3852. Two display entries follow: the raw regions, and
                    // their 15-pixel dilation with its own report ID, message, color and class
                    // resources.
                    AT_AddExecResultBool(
                        // 表示前端图像提示区域唯一ID
                        StringTable.ResourceStrings.GetString(1138),
                        // 表示检测报告ID
                        StringTable.ResourceStrings.GetString(3852),
                        // 表示0-有缺陷，1-无缺陷
                        0,
                        // 表示该设备的缺陷名称
                        StringTable.ResourceStrings.GetString(1180));
                    AT_AddExecRegion(
                        //图像缺陷显示对象
                        ho_ImageOpening4,
                        // 表示前端图像提示区域唯一ID
                        StringTable.ResourceStrings.GetString(1138),
                        // 表示检测报告ID
                        StringTable.ResourceStrings.GetString(3852),
                        // 表示提示信息
                        StringTable.ResourceStrings.GetString(3156),
                        // 表示提示信息颜色
                        StringTable.ResourceStrings.GetString(1422),
                        // 表示缺陷显示颜色
                        0,
                        // 表示该提示区域报警信息归属于哪个算法类，固定写法
                        StringTable.ResourceStrings.GetString(3984));


                    AT_AddExecRegion(
                        //图像缺陷显示对象
                        ho_tmpLeftRight_Region,
                        // 表示前端图像提示区域唯一ID
                        StringTable.ResourceStrings.GetString(1138),
                        // 表示检测报告ID
                        StringTable.ResourceStrings.GetString(3218),
                        // 表示提示信息
                        StringTable.ResourceStrings.GetString(3292),
                        // 表示提示信息颜色
                        StringTable.ResourceStrings.GetString(4000),
                        // 表示缺陷显示颜色
                        0,
                        // 表示该提示区域报警信息归属于哪个算法类，固定写法
                        StringTable.ResourceStrings.GetString(4012));
                }
                else
                {
                    // Without objects, a result flag of 1 is recorded under the same report ID,
                    // resource 3852, and no regions are added.
                    AT_AddExecResultBool(
                        // 表示前端图像提示区域唯一ID
                        StringTable.ResourceStrings.GetString(1138),
                        // 表示检测报告ID
                        StringTable.ResourceStrings.GetString(3852),
                        // 表示0-有缺陷，1-无缺陷
                        1,
                        // 表示该设备的缺陷名称
                        StringTable.ResourceStrings.GetString(1180));
                }



                // Handles are released before the normal return; the finally block runs afterwards
                // and disposes them once more.
                ho_HDefectsTmp.Dispose();
                ho_HDefects.Dispose();
                ho_ImageMaximages.Dispose();
                ho_RegionErosion.Dispose();
                ho_RegionErosion1.Dispose();
                ho_RegionDifference.Dispose();
                ho_ImageReduced1.Dispose();
                ho_ImageScaleMax.Dispose();
                ho_ImagePut.Dispose();
                ho_TopLineXLD.Dispose();
                ho_BottomLineXLD.Dispose();
                ho_TopBottomRegion.Dispose();
                ho_RegionDilation_TB.Dispose();
                ho_Region_TB.Dispose();
                ho_ImageReduced2.Dispose();
                ho_ImageEroSrc.Dispose();
                ho_ImageMeanSrc.Dispose();
                ho_ImageMean.Dispose();
                ho_ImageSub.Dispose();
                ho_tmpTopRegion.Dispose();
                ho_defectTopRegion.Dispose();
                ho_UpDownThthreshold.Dispose();
                ho_SE_Line.Dispose();
                ho_SE_Diag.Dispose();
                ho_SE_AntiDiag.Dispose();
                ho_LeftLineXLD.Dispose();
                ho_RightLineXLD.Dispose();
                ho_LeftRightRegion.Dispose();
                ho_RegionDilation_LR.Dispose();
                ho_Region_LR.Dispose();
                ho_ImageReduced3.Dispose();
                ho_ImageOpening1.Dispose();
                ho_ImageOpening2.Dispose();
                ho_ImageAdd1.Dispose();
                ho_VarThreshold1.Dispose();
                ho_Emphasize1.Dispose();
                ho_Emphasize2.Dispose();
                ho_LeftRight_Regin1.Dispose();
                ho_ConnectedRegions2.Dispose();
                ho_SelectedRegions2.Dispose();
                ho_RegionDilation2.Dispose();
                ho_RegionUnion2.Dispose();
                ho_ConnectedRegions3.Dispose();
                ho_SelectedRegions3.Dispose();
                ho_ImageOpening3.Dispose();
                ho_EmptyRegion.Dispose();
                ho_tmpLeftRight_Region1.Dispose();
                ho_ImageOpening4.Dispose();
                ho_tmpLeftRight_Region.Dispose();

                return;
            }
            catch (HalconException HDevExpDefaultException)
            {
                // The HALCON error becomes a tuple and is logged under resource 1138. It is
                // recorded as a failed result (flag 0) with the tuple as the last argument, and is
                // finally handed to AT_ThrowHalconException. The result entry therefore exists
                // before that call is made.
                HDevExpDefaultException.ToHTuple(out hv_Exception);
                AT_AddErrorInfor(StringTable.ResourceStrings.GetString(1138), hv_Exception);
                AT_AddExecResultBool(StringTable.ResourceStrings.GetString(2570), StringTable.ResourceStrings.GetString(1138), 0, hv_Exception);
                AT_ThrowHalconException(StringTable.ResourceStrings.GetString(1138), hv_Exception);
            }
            finally
            {
                // Runs on every exit: after either return and after the catch block. Every handle
                // created in the method is disposed here.
                ho_HDefectsTmp.Dispose();
                ho_HDefects.Dispose();
                ho_ImageMaximages.Dispose();
                ho_RegionErosion.Dispose();
                ho_RegionErosion1.Dispose();
                ho_RegionDifference.Dispose();
                ho_ImageReduced1.Dispose();
                ho_ImageScaleMax.Dispose();
                ho_ImagePut.Dispose();
                ho_TopLineXLD.Dispose();
                ho_BottomLineXLD.Dispose();
                ho_TopBottomRegion.Dispose();
                ho_RegionDilation_TB.Dispose();
                ho_Region_TB.Dispose();
                ho_ImageReduced2.Dispose();
                ho_ImageEroSrc.Dispose();
                ho_ImageMeanSrc.Dispose();
                ho_ImageMean.Dispose();
                ho_ImageSub.Dispose();
                ho_tmpTopRegion.Dispose();
                ho_defectTopRegion.Dispose();
                ho_UpDownThthreshold.Dispose();
                ho_SE_Line.Dispose();
                ho_SE_Diag.Dispose();
                ho_SE_AntiDiag.Dispose();
                ho_LeftLineXLD.Dispose();
                ho_RightLineXLD.Dispose();
                ho_LeftRightRegion.Dispose();
                ho_RegionDilation_LR.Dispose();
                ho_Region_LR.Dispose();
                ho_ImageReduced3.Dispose();
                ho_ImageOpening1.Dispose();
                ho_ImageOpening2.Dispose();
                ho_ImageAdd1.Dispose();
                ho_VarThreshold1.Dispose();
                ho_Emphasize1.Dispose();
                ho_Emphasize2.Dispose();
                ho_LeftRight_Regin1.Dispose();
                ho_ConnectedRegions2.Dispose();
                ho_SelectedRegions2.Dispose();
                ho_RegionDilation2.Dispose();
                ho_RegionUnion2.Dispose();
                ho_ConnectedRegions3.Dispose();
                ho_SelectedRegions3.Dispose();
                ho_ImageOpening3.Dispose();
                ho_EmptyRegion.Dispose();
                ho_tmpLeftRight_Region1.Dispose();
                ho_ImageOpening4.Dispose();
                ho_tmpLeftRight_Region.Dispose();

            }
        }
        #endregion
                                            
        #endregion
    }

}
