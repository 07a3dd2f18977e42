/*
 * Runs two image checks on the global corrected image and the global solar region, and records
 * results, regions and timing through the class's AT_ helpers. DetectLineIvert filters a
 * fixed-size rectangle around the region's centroid and counts tall dark marks. It stores the
 * direction it finds in a global variable and, when the check is enabled, compares that direction
 * with an expected one. DetectDoubleSolor measures the mean gray value deep inside the region's
 * bounding rectangle and reports a hit when that mean falls below a configured limit. Both methods
 * nest two try blocks: the inner one logs HALCON errors, and the outer one disposes every HObject
 * and rethrows.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using ATAiData;
using ClassBase;
using HalconDotNet;

namespace AtvisionInspection
{
    public partial class SolorDetect_TALRADOR : ImgProcessBase
    {
        /// <summary>
        /// DebugBase，LineIvert_线痕检测
        /// </summary>
        [System.ComponentModel.Description("DebugBase，LineIvert_线痕检测")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Security.SecurityCritical]
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public void DetectLineIvert()
        {


            // Local iconic variables 

            HObject ho_rect = null, ho_SmallRectangle = null;
            HObject ho_ImageZoom = null, ho_ImageEmphasize = null, ho_ImageSobelAmp = null, ho_ImageConvert;
            HObject ho_ImageScaled = null, ho_ImageMean, ho_Region, ho_RegionIntersection = null;
            HObject ho_ConnectedRegions, ho_SelectedRegions;

            // Local control variables 

            HTuple hv_row = new HTuple(), hv_column = new HTuple();
            HTuple hv_area = new HTuple(), hv_PC = new HTuple();
            HTuple hv_Number = new HTuple();
            HTuple ex_0 = null, timeStr = null;

            // Initialize local and output iconic variables 
            HOperatorSet.GenEmptyObj(out ho_rect);
            // Every iconic variable starts as an empty object, so the Dispose before each operator
            // and the cleanup on both exit paths act on a valid object.
            HOperatorSet.GenEmptyObj(out ho_SmallRectangle);
            HOperatorSet.GenEmptyObj(out ho_ImageZoom);
            HOperatorSet.GenEmptyObj(out ho_ImageEmphasize);
            HOperatorSet.GenEmptyObj(out ho_ImageSobelAmp);
            HOperatorSet.GenEmptyObj(out ho_ImageConvert);
            HOperatorSet.GenEmptyObj(out ho_ImageScaled);
            HOperatorSet.GenEmptyObj(out ho_ImageMean);
            HOperatorSet.GenEmptyObj(out ho_Region);
            HOperatorSet.GenEmptyObj(out ho_RegionIntersection);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions);


            // The outer try covers the timer start and the whole inner block. Any HalconException
            // that reaches it has all twelve objects disposed before it is rethrown.
            try
            {
                AT_CountSecondsStart("线痕检测");
                try
                {
                    #region 线痕检测
                    // Only the centroid of the solar region is used below; the area is not read
                    // again.
                    HOperatorSet.AreaCenter(ExpGetGlobalVar_glo_SolarRegion(), out hv_area, out hv_row, out hv_column);

                    ho_SmallRectangle.Dispose();
                    // Builds an axis-parallel rectangle (phi 0) with half-lengths 500 along
                    // columns and 520 along rows. That is about 1001 × 1041 pixels centred on the
                    // centroid, whatever the region's own size or angle.
                    HOperatorSet.GenRectangle2(out ho_SmallRectangle, hv_row, hv_column, (new HTuple(0)), (new HTuple(500)), (new HTuple(520)));

                    ho_rect.Dispose();
                    // The eroded copy is kept for the intersection further down, while the image
                    // domain uses the full rectangle. As a result, the outer 5-pixel band of the
                    // filtered result is dropped before regions are counted.
                    HOperatorSet.ErosionCircle(ho_SmallRectangle, out ho_rect, 5);
                    //小矩形腐蚀，避免弦切区

                    ho_ImageZoom.Dispose();
                    HOperatorSet.ReduceDomain(ExpGetGlobalVar_glo_ImageCorrect(), ho_SmallRectangle, out ho_ImageZoom);
                    //截取检测区域-小矩形


                    if (HDevWindowStack.IsOpen())
                    {
                        // Drawing happens only when an HDevelop window is open; otherwise these
                        // steps are skipped and the result does not change.
                        HOperatorSet.ClearWindow(HDevWindowStack.GetActive());
                    }
                    if (HDevWindowStack.IsOpen())
                    {
                        HOperatorSet.DispObj(ho_ImageZoom,HDevWindowStack.GetActive());
                    }


                    ho_ImageEmphasize.Dispose();
                    HOperatorSet.Emphasize(ho_ImageZoom, out ho_ImageEmphasize, 5, 5, 2);
                    //图像特征增强
                    ho_ImageSobelAmp.Dispose();
                    HOperatorSet.SobelAmp(ho_ImageEmphasize, out ho_ImageSobelAmp, "sum_abs", 3);
                    //边缘检测
                    ho_ImageConvert.Dispose();
                    // The image is converted to uint2 before the ×10 scaling so that large
                    // gradients are kept: a value of 40 becomes 400, which fits uint2 but not a
                    // byte image.
                    HOperatorSet.ConvertImageType(ho_ImageSobelAmp, out ho_ImageConvert, "uint2");
                    //图像格式转换

                    ho_ImageScaled.Dispose();
                    HOperatorSet.ScaleImage(ho_ImageConvert, out ho_ImageScaled, 10, 0);
                    //缩放图像
                    ho_ImageMean.Dispose();
                    HOperatorSet.MeanImage(ho_ImageScaled, out ho_ImageMean, 3, 3);
                    //均值滤波

                    ho_Region.Dispose();
                    // The 5 × 1 mask takes the mean and deviation along the row only. A pixel is
                    // kept when it lies at least max(0.2·deviation, 10) below that mean. For
                    // example, mean 500 with deviation 100 keeps pixels at or below 480.
                    HOperatorSet.VarThreshold(ho_ImageMean, out ho_Region, 5, 1, 0.2, 10, "dark");
                    //可变阈值

                    ho_RegionIntersection.Dispose();
                    HOperatorSet.Intersection(ho_Region, ho_rect, out ho_RegionIntersection);
                    //取交集，达到矩形选取区域的作用

                    ho_ConnectedRegions.Dispose();
                    HOperatorSet.Connection(ho_RegionIntersection, out ho_ConnectedRegions);
                    //分割连通区域

                    ho_SelectedRegions.Dispose();
                    // Regions at least 20 pixels tall are kept. The upper limit of 99999 is larger
                    // than the rectangle's height of about 1041 rows, so only the lower limit
                    // filters.
                    HOperatorSet.SelectShape(ho_ConnectedRegions, out ho_SelectedRegions, "height", "and", 20, 99999);
                    //按条件选取区域
                    HOperatorSet.CountObj(ho_SelectedRegions, out hv_Number);

                    // Four or more tall regions count as crosswise (direction 1), and zero to
                    // three count as longwise (direction 0). The direction global is written
                    // before the enable check, so it is set even when the comparison is switched
                    // off.
                    if ((int)(new HTuple(hv_Number.TupleGreater(3))) != 0)
                    {
                        hv_PC = 1;
                        ExpSetGlobalVar_alg_LineIvert_Direction(hv_PC);

                        AT_AddExecDataValue("线痕检测", "isDetectCrosswise", "横向", "CrosswiseNumber",
                                hv_Number);
                    }
                    else
                    {
                        hv_PC = 0;
                        ExpSetGlobalVar_alg_LineIvert_Direction(hv_PC);

                        AT_AddExecDataValue("线痕检测", "isDetectCrosswise", "纵向", "LongwiseNumber",
                                hv_Number);
                    }



                    // An enable value of 0 or less turns the comparison off. Result 1 is recorded
                    // and the method returns after disposing its objects, so the timing stop and
                    // test-info logging below are not reached.
                    if ((int)(new HTuple(ExpGetGlobalVar_alg_LineIvert_Enable().TupleLessEqual(0))) != 0)
                    {
                        AT_AddExecResultBool("线痕检测", "线痕检测", 1,
                                "成功");
                        ho_rect.Dispose();
                        ho_SmallRectangle.Dispose();
                        ho_ImageZoom.Dispose();
                        ho_ImageEmphasize.Dispose();
                        ho_ImageSobelAmp.Dispose();
                        ho_ImageConvert.Dispose();
                        ho_ImageScaled.Dispose();
                        ho_ImageMean.Dispose();
                        ho_Region.Dispose();
                        ho_RegionIntersection.Dispose();
                        ho_ConnectedRegions.Dispose();
                        ho_SelectedRegions.Dispose();

                        return;
                    }


                    // The expected direction decides which mark count gives result 0 and which
                    // gives 1. As for the direction above, exactly 3 marks count as longwise.
                    if ((int)(ExpGetGlobalVar_alg_LineIvert_IsCrosswise()) != 0)
                    {
                        // Result 0 is recorded when the measured direction matches the expected
                        // one, and 1 when it differs. For example, 5 regions give 0 when crosswise
                        // is expected and 1 when longwise is expected. Because each else-if covers
                        // the remaining counts, exactly one result is recorded.
                        if ((int)(new HTuple(hv_Number.TupleGreater(3))) != 0)
                        {
                            AT_AddExecResultBool("线痕检测", "线痕检测", 0,
                                    "成功");
                            // The thresholded region is logged as far as it lies inside the rectangle.
                            AT_AddExecRegion(ho_RegionIntersection, "线痕检测", "ho_RegionIntersection",
                                    "区域", "CornflowerBlue", 0, "线痕检测ho_RegionIntersection");



                            // Selected regions are logged under the name of the measured
                            // direction, not the expected one.
                            AT_AddExecRegion(ho_SelectedRegions, "线痕检测", "横向", "区域",
                                    "CornflowerBlue", 0, "横向检测区域");
                        }
                        else if ((int)(new HTuple(hv_Number.TupleLessEqual(3))) != 0)
                        {
                            AT_AddExecResultBool("线痕检测", "线痕检测", 1,
                                    "成功");
                            AT_AddExecRegion(ho_RegionIntersection, "线痕检测", "ho_RegionIntersection",
                                    "区域", "CornflowerBlue", 0, "线痕检测ho_RegionIntersection");


                            AT_AddExecRegion(ho_SelectedRegions, "线痕检测", "纵向", "区域",
                                    "CornflowerBlue", 0, "纵向检测区域");
                        }
                    }
                    else
                    {
                        if ((int)(new HTuple(hv_Number.TupleLessEqual(3))) != 0)
                        {
                            AT_AddExecResultBool("线痕检测", "线痕检测", 0,
                                    "成功");
                            AT_AddExecRegion(ho_RegionIntersection, "线痕检测", "ho_RegionIntersection",
                                    "区域", "CornflowerBlue", 0, "线痕检测ho_RegionIntersection");


                            AT_AddExecRegion(ho_SelectedRegions, "线痕检测", "纵向", "区域",
                                    "CornflowerBlue", 0, "纵向检测区域");
                        }
                        else if ((int)(new HTuple(hv_Number.TupleGreater(3))) != 0)
                        {
                            AT_AddExecResultBool("线痕检测", "线痕检测", 1,
                                    "成功");
                            AT_AddExecRegion(ho_RegionIntersection, "线痕检测", "ho_RegionIntersection",
                                    "区域", "CornflowerBlue", 0, "线痕检测ho_RegionIntersection");


                            AT_AddExecRegion(ho_SelectedRegions, "线痕检测", "横向", "区域",
                                    "CornflowerBlue", 0, "横向检测区域");
                        }
                    }
                    #endregion


                }
                catch (HalconException HDevExpDefaultException1)
                {
                    // The HALCON error is turned into a tuple, logged, and recorded as result 0
                    // under the key "OK" before AT_ThrowHalconException is called with it. If that
                    // call returns, execution continues to the timing stop below.
                    HDevExpDefaultException1.ToHTuple(out ex_0);
                    AT_AddErrorInfor("线痕检测", ex_0);
                    AT_AddExecResultBool("OK", "线痕检测", 0, ex_0);
                    AT_ThrowHalconException("线痕检测", ex_0);

                }


                // This is reached after a successful run or a handled error. The elapsed time is
                // written into timeStr and then logged as test info.
                AT_CountSecondsStop("线痕检测", ref timeStr);

                AT_AddTestInfo("线痕检测", timeStr);
                ho_rect.Dispose();
                ho_SmallRectangle.Dispose();
                ho_ImageZoom.Dispose();
                ho_ImageEmphasize.Dispose();
                ho_ImageSobelAmp.Dispose();
                ho_ImageConvert.Dispose();
                ho_ImageScaled.Dispose();
                ho_ImageMean.Dispose();
                ho_Region.Dispose();
                ho_RegionIntersection.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_SelectedRegions.Dispose();

                return;
            }
            catch (HalconException HDevExpDefaultException)
            {
                ho_rect.Dispose();
                ho_SmallRectangle.Dispose();
                ho_ImageZoom.Dispose();
                ho_ImageEmphasize.Dispose();
                ho_ImageSobelAmp.Dispose();
                ho_ImageConvert.Dispose();
                ho_ImageScaled.Dispose();
                ho_ImageMean.Dispose();
                ho_Region.Dispose();
                ho_RegionIntersection.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_SelectedRegions.Dispose();

                throw HDevExpDefaultException;
            }
        }

        /// <summary>
        /// Reports a double-piece hit through hv_isDetectOK: 1 means no hit, and 0 means the mean
        /// gray value inside the eroded bounding rectangle fell below the configured limit. Timing,
        /// errors and cleanup follow the same pattern as DetectLineIvert.
        /// </summary>
        [System.ComponentModel.Description("DebugBase，DoubleSolor_双片检测")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Security.SecurityCritical]
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public void DetectDoubleSolor(out HTuple hv_isDetectOK)
        {



            // Local iconic variables 

            HObject ho_RegionRect = null, ho_RegionErosion = null;

            // Local control variables 

            HTuple hv_Row1 = new HTuple(), hv_Column1 = new HTuple();
            HTuple hv_Phi = new HTuple(), hv_Length1 = new HTuple();
            HTuple hv_Length2 = new HTuple();
            HTuple hv_grayMean = new HTuple(), ex_0 = null, timeStr = null;

            // Initialize local and output iconic variables 
            HOperatorSet.GenEmptyObj(out ho_RegionRect);
            HOperatorSet.GenEmptyObj(out ho_RegionErosion);
            hv_isDetectOK = new HTuple();


            try
            {
                AT_CountSecondsStart("双片检测");

            try
            {
                // Starts at 1 and becomes 0 when a double wafer is detected.
                hv_isDetectOK = 1;
                #region 双片检测
                // The smallest enclosing rotated rectangle is rebuilt as a region so that it can
                // be eroded; its angle follows the region's own orientation.
                HOperatorSet.SmallestRectangle2(ExpGetGlobalVar_glo_SolarRegion(), out hv_Row1, out hv_Column1, out hv_Phi,
                    out hv_Length1, out hv_Length2);

                ho_RegionRect.Dispose();
                HOperatorSet.GenRectangle2(out ho_RegionRect, hv_Row1, hv_Column1, hv_Phi, hv_Length1,
                    hv_Length2);


                ho_RegionErosion.Dispose();
                // The radius-200 circle pulls every side of the rectangle in by about 200 pixels,
                // so half-lengths 800 × 600 become roughly 600 × 400. A half-length of 200 or less
                // leaves an empty region.
                HOperatorSet.ErosionCircle(ho_RegionRect, out ho_RegionErosion, 200);
                // Computes the mean gray value of the corrected image over the eroded inner area
                // only, away from the region's border.
                HOperatorSet.GrayFeatures(ho_RegionErosion, ExpGetGlobalVar_glo_ImageCorrect(),
                    "mean", out hv_grayMean);



                // A configured limit of 0 disables the check; otherwise a mean below the limit
                // counts as a hit. With limit 120, a mean of 95 sets hv_isDetectOK to 0, while a
                // mean of 130 leaves it at 1 and records no result.
                if ((int)(new HTuple(ExpGetGlobalVar_alg_DoubleSolor_GrayMean().TupleNotEqual(0))).TupleAnd(new HTuple(hv_grayMean.TupleLess(ExpGetGlobalVar_alg_DoubleSolor_GrayMean()))) != 0)
                {
                    // The region and the three result entries are recorded only on a hit, so a
                    // normal run adds nothing beyond the timing info.
                    AT_AddExecRegion(ho_RegionErosion, "双片检测", "ho_RegionErosion",
                            "区域", "CornflowerBlue", 0, "双片检测ho_RegionErosion");

                    hv_isDetectOK = 0;
                    AT_AddExecResultBool("双片检测", "双片检测", 0, "双片检测正常");
                    AT_AddExecResultBool("双片检测相机采集图片成功", "双片检测", 1, "双片检测相机采集图片成功");
                    AT_AddExecResultBool("双片检测相机采集图片失败", "双片检测", 1, "双片检测相机采集图片失败");
                }
                #endregion


            }
            catch (HalconException HDevExpDefaultException1)
            {
                // Handled as in DetectLineIvert: the error is logged and recorded as result 0
                // before AT_ThrowHalconException is called.
                HDevExpDefaultException1.ToHTuple(out ex_0);
                AT_AddErrorInfor("双片检测", ex_0);
                AT_AddExecResultBool("OK", "双片检测", 0, ex_0);
                AT_ThrowHalconException("双片检测", ex_0);

            }
        
                AT_CountSecondsStop("双片检测", ref timeStr);

                AT_AddTestInfo("双片检测", timeStr);

                // Both regions are released on the normal exit path; the outer catch releases them
                // when a HalconException escapes.
                ho_RegionRect.Dispose();
                ho_RegionErosion.Dispose();
                return;
            }
            catch (HalconException HDevExpDefaultException)
            {
                ho_RegionRect.Dispose();
                ho_RegionErosion.Dispose();

                throw HDevExpDefaultException;
            }
        }

    }
}
