/*
 * Locates the solar piece in the corrected image and checks the raw image for large broken areas,
 * recording results through the base class's AT_ reporting helpers. Location thresholds the
 * corrected image, keeps the largest blob and cleans it with rectangular openings and closings. It
 * then stores the blob as the global solar region and reports whether it is present.
 * DetectLargeBreak segments the raw image, builds the blob's enclosing rotated rectangle, shrinks
 * it, and reports any big area inside it that the blob does not cover. Both methods dispose their
 * intermediate HALCON objects after the work and again in the outer catch before rethrowing.
 */
using System.ComponentModel;
using System.Windows.Forms;
using HalconDotNet;
using ClassBase;
using ATvision_AI;

namespace AtvisionInspection
{
    public partial class SolorDetect_TALRADOR : ImgProcessBase
    {
        /// <summary>
        /// Builds the global solar region from glo_ImageCorrect and reports presence. The result
        /// counts as absent only when its area is zero or less.
        /// </summary>
        public void Location()
        {
            HObject ho_Region0, ho_ConnectedRegions, ho_SelectedRegions, ho_RegionOpening;
            HObject ho_RegionOpening1, ho_ConnectedRegions1, ho_SelectedRegions1;
            // ho_SolarRegion is not pre-created. The final closing creates it, it is handed to the
            // global setter, and this method never disposes it.
            HObject ho_RegionClosing, ho_SolarRegion = null;
            HTuple hv_Area = new HTuple();

            // Initialize local and output iconic variables 
            HOperatorSet.GenEmptyObj(out ho_Region0);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions);
            HOperatorSet.GenEmptyObj(out ho_RegionOpening);
            HOperatorSet.GenEmptyObj(out ho_RegionOpening1);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions1);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions1);
            HOperatorSet.GenEmptyObj(out ho_RegionClosing);
            try
            {
                try
                {
                    ///找太阳片连接区域
                    ho_Region0.Dispose();
                    // Keeps pixels from 0 up to the configured location threshold, so raising that
                    // setting widens the accepted gray range.
                    HOperatorSet.Threshold(ExpGetGlobalVar_glo_ImageCorrect(), out ho_Region0, 0, ExpGetGlobalVar_alg_Location_Thr());

                    // Each output variable is disposed before its operator overwrites it, so the
                    // previous HALCON object is released. Variable names are reused loosely:
                    // ho_ConnectedRegions first holds the filled region, and later the single
                    // largest component.
                    ho_ConnectedRegions.Dispose();
                    HOperatorSet.FillUp(ho_Region0, out ho_ConnectedRegions);

                    ho_SelectedRegions.Dispose();
                    HOperatorSet.Connection(ho_ConnectedRegions, out ho_SelectedRegions);

                    ho_ConnectedRegions.Dispose();
                    // Keeps only the component with the largest area. Every smaller blob is
                    // discarded here.
                    HOperatorSet.SelectShapeStd(ho_SelectedRegions, out ho_ConnectedRegions, "max_area", 70);

                    ho_RegionOpening.Dispose();
                    // A 1-wide, 20-high rectangle removes parts of the blob less than 20 rows
                    // tall. The next opening, 20 wide and 1 high, removes parts less than 20
                    // columns wide.
                    HOperatorSet.OpeningRectangle1(ho_ConnectedRegions, out ho_RegionOpening, 1, 20);

                    ho_RegionOpening1.Dispose();
                    HOperatorSet.OpeningRectangle1(ho_RegionOpening, out ho_RegionOpening1, 20, 1);

                    ho_ConnectedRegions1.Dispose();
                    // The openings can split the blob into pieces, so it is reconnected and the
                    // largest piece is picked again.
                    HOperatorSet.Connection(ho_RegionOpening1, out ho_ConnectedRegions1);

                    ho_SelectedRegions1.Dispose();
                    HOperatorSet.SelectShapeStd(ho_ConnectedRegions1, out ho_SelectedRegions1, "max_area", 70);

                    ho_RegionClosing.Dispose();
                    // Closing with a 1x25 rectangle bridges vertical gaps of up to about 25 rows.
                    // The following 1x50 opening then drops anything shorter than 50 rows.
                    HOperatorSet.ClosingRectangle1(ho_SelectedRegions1, out ho_RegionClosing, 1, 25);

                    ho_RegionOpening.Dispose();
                    HOperatorSet.OpeningRectangle1(ho_RegionClosing, out ho_RegionOpening, 1, 50);

                    ho_ConnectedRegions1.Dispose();
                    HOperatorSet.Connection(ho_RegionOpening, out ho_ConnectedRegions1);

                    ho_SelectedRegions1.Dispose();
                    HOperatorSet.SelectShapeStd(ho_ConnectedRegions1, out ho_SelectedRegions1, "max_area", 70);

                    // A final 2x2 closing smooths small notches. Its result is what gets published
                    // as glo_SolarRegion.
                    HOperatorSet.ClosingRectangle1(ho_SelectedRegions1, out ho_SolarRegion, 2, 2);
                    ExpSetGlobalVar_glo_SolarRegion(ho_SolarRegion);

                    // Area is read back from the global rather than from ho_SolarRegion, so the
                    // check reflects what the setter stored.
                    HOperatorSet.RegionFeatures(ExpGetGlobalVar_glo_SolarRegion(), "area", out hv_Area);
                    
                    // An empty selection yields area 0, which takes the "no solar piece" branch
                    // with result value 0.
                    if ((int)(new HTuple(hv_Area.TupleLessEqual(0))) != 0)
                    {
                        #region
                        AT_AddTestInfo("定位太阳片", "无太阳片-查看图像阈值，相机亮度，相机位置等");
                        AT_AddExecDataValue("定位太阳片", "相机亮度","无","相机亮度需保持一致","无太阳片-查看图像阈值，相机亮度，相机位置等");
                        AT_AddExecResultBool("定位太阳片", "有无太阳片", 0, "有无太阳片");
                        #endregion
                    }
                    else
                    {
                        #region
                        AT_AddExecResultBool("定位太阳片", "有无太阳片", 1, "有无太阳片");
                        AT_AddExecRegion(ExpGetGlobalVar_glo_SolarRegion(), "定位太阳片", "相机亮度", "无", "ICO", 0, "太阳片");
                        #endregion
                    }
                }
                catch (HalconException HDevExpDefaultException)
                {
                    // The error is logged and recorded as a failed result before
                    // AT_ThrowHalconException is called. If the catch returns normally, the
                    // cleanup below still runs.
                    HDevExpDefaultException.ToHTuple(out HTuple hv_Exception);
                    AT_AddErrorInfor("定位太阳片", hv_Exception);
                    AT_AddExecResultBool("检测异常", "定位太阳片", 0, hv_Exception);
                    AT_ThrowHalconException("定位太阳片", hv_Exception);
                }
                ho_Region0.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_SelectedRegions.Dispose();
                ho_RegionOpening.Dispose();
                ho_RegionOpening1.Dispose();
                ho_ConnectedRegions1.Dispose();
                ho_SelectedRegions1.Dispose();
                ho_RegionClosing.Dispose();
            }
            catch (HalconException HDevExpDefaultException)
            {
                // Releases the locals for any HalconException that leaves the inner block, then
                // rethrows it unchanged.
                ho_Region0.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_SelectedRegions.Dispose();
                ho_RegionOpening.Dispose();
                ho_RegionOpening1.Dispose();
                ho_ConnectedRegions1.Dispose();
                ho_SelectedRegions1.Dispose();
                ho_RegionClosing.Dispose();
                throw HDevExpDefaultException;
            }

            return;
        }


        /// <summary>
        /// Sets hv_isDetectOK to 1 for pass or 0 when a large break is found. If the raw-image blob
        /// has no area, no pass or fail result is recorded and the flag stays 1.
        /// </summary>
        [Description("DebugBase，LargeBroken_大破片检测")]
        public void DetectLargeBreak(out HTuple hv_isDetectOK)
        {
            HObject ho_ImageThreshold, ho_ImageFillUp;
            HObject ho_ConnectedRegions, ho_SelectedRegions_Side;
            HObject ho_RegionRec, ho_RegionDifference;
            HObject ho_ConnectedRegions0, ho_SelectedRegions0, ho_ResultRegion;

            // Local control variables 
            HTuple hv_Area, hv_Row = new HTuple();
            HTuple hv_Column = new HTuple(), hv_Row1 = new HTuple(), hv_Column1 = new HTuple();
            HTuple hv_Phi = new HTuple(), hv_Length1 = new HTuple(), hv_Length2 = new HTuple();
            HTuple hv_AllArea = new HTuple();
            HTuple hv_Exception = null, hv_SeconeConut = null;
            // Initialize local and output iconic variables 
            HOperatorSet.GenEmptyObj(out ho_ImageThreshold);
            HOperatorSet.GenEmptyObj(out ho_ImageFillUp);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions_Side);
            HOperatorSet.GenEmptyObj(out ho_RegionRec);
            HOperatorSet.GenEmptyObj(out ho_RegionDifference);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions0);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions0);
            HOperatorSet.GenEmptyObj(out ho_ResultRegion);

            hv_isDetectOK = new HTuple();

          

            try
            {
                #region 残整版Image，获取大破片区域
                AT_CountSecondsStart("LargeBroken_大破片检测");
                try
                {
                    ho_ImageThreshold.Dispose();
                   // Fixed gray range 5 to 200 on the raw image, independent of the location
                   // threshold setting.
                   HOperatorSet.Threshold(ExpGetGlobalVar_glo_Image(), out ho_ImageThreshold, 5, 200);

                    ho_ImageFillUp.Dispose();
                    HOperatorSet.FillUp(ho_ImageThreshold, out ho_ImageFillUp);
                    ho_ConnectedRegions.Dispose();
                    HOperatorSet.Connection(ho_ImageFillUp, out ho_ConnectedRegions);
                    ho_ImageThreshold.Dispose();
                   // ho_ImageThreshold is reused to hold the largest filled component. Its area
                   // and centre feed the presence check below.
                   HOperatorSet.SelectShapeStd(ho_ConnectedRegions, out ho_ImageThreshold, "max_area", 70);
                   HOperatorSet.AreaCenter(ho_ImageThreshold, out hv_Area, out hv_Row, out hv_Column);

                    // Pass is assumed before the checks, so the only path to 0 is the large-break
                    // branch.
                    hv_isDetectOK = 1;

                    if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
                    {
                        HOperatorSet.SmallestRectangle2(ho_ImageThreshold, out hv_Row1, out hv_Column1,
                        out hv_Phi, out hv_Length1, out hv_Length2);
                        ho_SelectedRegions_Side.Dispose();
                        // The smallest enclosing rotated rectangle stands for the piece's ideal
                        // outline. Eroding it by a radius-90 circle keeps the rectangle's outer
                        // edge band out of the comparison.
                        HOperatorSet.GenRectangle2(out ho_SelectedRegions_Side, hv_Row1, hv_Column1, hv_Phi, hv_Length1, hv_Length2);
                        ho_RegionRec.Dispose();
                        HOperatorSet.ErosionCircle(ho_SelectedRegions_Side, out ho_RegionRec, 90);

                        ho_RegionDifference.Dispose();
                        // Rectangle minus blob leaves the parts of the shrunken outline that the
                        // segmented piece does not cover.
                        HOperatorSet.Difference(ho_RegionRec, ho_ImageThreshold, out ho_RegionDifference);

                        ho_ConnectedRegions0.Dispose();
                        HOperatorSet.Connection(ho_RegionDifference, out ho_ConnectedRegions0);

                        ho_SelectedRegions0.Dispose();
                        // Only missing areas of at least 9000 pixels count. For example, an
                        // 8000-pixel gap is dropped, while a 12000-pixel gap is kept.
                        HOperatorSet.SelectShape(ho_ConnectedRegions0, out ho_SelectedRegions0,
                            "area", "and", 9000, 99999999999L);
                        ho_ResultRegion.Dispose();
                        // Dilating by radius 80 enlarges each kept gap to form the region that is
                        // reported and displayed.
                        HOperatorSet.DilationCircle(ho_SelectedRegions0, out ho_ResultRegion, 80);
                        // AreaCenter returns one area per component. When at least one component
                        // survives, the length check picks the first one's area.
                        HOperatorSet.AreaCenter(ho_ResultRegion, out hv_AllArea, out _, out _);
                        if ((int)(new HTuple((new HTuple(hv_AllArea.TupleLength())).TupleGreater(0))) != 0)
                        {
                            hv_AllArea = hv_AllArea.TupleSelect(0);
                        }
                        // Any surviving component is at least 9000 pixels before dilation, so its
                        // area easily exceeds 1 and marks the piece as broken.
                        if ((int)(new HTuple(hv_AllArea.TupleGreater(1))) != 0)
                        {
                            hv_isDetectOK = 0;
                            AT_AddExecRegion(ho_ResultRegion, "LargeBroken大破片检测", "相机亮度", "无", "ICI",
                                0, "反光带检测与遮挡检测中大破片情况");
                            AT_AddExecResultBool("LargeBroken大破片检测", "检测结果", 0, "反光带检测与遮挡检测中大破片情况");
                        }
                        else
                        {
                            // Two pass results are recorded under the same label, with different
                            // description texts.
                            AT_AddExecResultBool("LargeBroken大破片检测", "检测结果", 1, "ok");
                            AT_AddExecResultBool("LargeBroken大破片检测", "检测结果", 1, "0");
                        }
                    }
                }
                catch (HalconException HDevExpDefaultException)
                {
                    HDevExpDefaultException.ToHTuple(out hv_Exception);
                    AT_AddErrorInfor("LargeBroken_大破片检测", hv_Exception);
                    AT_AddExecResultBool("检测异常", "LargeBroken_大破片检测", 0, hv_Exception);
                    AT_ThrowHalconException("LargeBroken_大破片检测", hv_Exception);
                }
                // Elapsed time is stopped and logged only when the inner catch returns normally.
                AT_CountSecondsStop("LargeBroken_大破片检测", ref hv_SeconeConut);
                AT_AddTestInfo("大破片检测", hv_SeconeConut);

                #endregion
              
                ho_ImageThreshold.Dispose();
                ho_ImageFillUp.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_SelectedRegions_Side.Dispose();
                ho_RegionRec.Dispose();
                ho_RegionDifference.Dispose();
                ho_ConnectedRegions0.Dispose();
                ho_SelectedRegions0.Dispose();
                ho_ResultRegion.Dispose();
            }
            catch (HalconException HDevExpDefaultException)
            {
                // Releases every local object before rethrowing any HalconException that escaped
                // the inner block.
                ho_ImageThreshold.Dispose();
                ho_ImageFillUp.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_SelectedRegions_Side.Dispose();
                ho_RegionRec.Dispose();
                ho_RegionDifference.Dispose();
                ho_ConnectedRegions0.Dispose();
                ho_SelectedRegions0.Dispose();
                ho_ResultRegion.Dispose();
                throw HDevExpDefaultException;
            }
        }

    }
}
