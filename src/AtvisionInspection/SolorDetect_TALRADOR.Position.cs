/*
 * Two inspection steps of a partial image-processing class, both built on HALCON region operators
 * and reading their inputs through the ExpGetGlobalVar_ accessors. DetectPostion thresholds the
 * raw image, keeps large cell components and counts how many of them overlap a thin frame just
 * inside the ROI, returning that count through its out parameter. DetectBroken subtracts the
 * detected solar region from an eroded model region and reports the gaps that are wide and deep
 * enough as broken chips; the size limits are physical settings converted to pixels. Both time
 * themselves with AT_CountSecondsStart/Stop, record pass or fail through AT_AddExecResultBool, and
 * dispose their HObjects before returning or rethrowing.
 */
namespace AtvisionInspection
{
    using ClassBase;
    using HalconDotNet;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Security;

    public partial class SolorDetect_TALRADOR : ImgProcessBase
    {
        /// <summary>
        /// Checks whether the solar-cell region reaches into a 10-pixel band just inside the
        /// inspection ROI. hv_IsErrors receives the number of cell components with more than 1000
        /// pixels in that band; 0 lets the inspection go on.
        /// </summary>
        [SecurityCritical, HandleProcessCorruptedStateExceptions, MethodImpl(MethodImplOptions.NoInlining)]
        public void DetectPostion(out HTuple hv_IsErrors)
        {
            // The HObjects start as null and are turned into empty objects below, so every later
            // Dispose call has an object to act on, including those in the outer catch.
            HObject ho_Rectangle_mod = null;
            HObject ho_Rectangle = null;
            HObject ho_Difference_1P = null;
            HObject ho_Region = null;
            HObject ho_RegionFillUp = null;
            HObject ho_ConnectedRegions = null;
            HObject ho_SelectedRegions_Pos1MM = null;
            HObject ho_Difference_2P = null;
            HTuple hv_Area = new HTuple(), hv_Row = new HTuple(), hv_Column = new HTuple(), hv_ExecTime = null;

            HOperatorSet.GenEmptyObj(out ho_Rectangle_mod);
            HOperatorSet.GenEmptyObj(out ho_Rectangle);
            HOperatorSet.GenEmptyObj(out ho_Difference_1P);
            HOperatorSet.GenEmptyObj(out ho_Region);
            HOperatorSet.GenEmptyObj(out ho_RegionFillUp);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions_Pos1MM);
            HOperatorSet.GenEmptyObj(out ho_Difference_2P);
            hv_IsErrors = new HTuple();
            try
            {
                this.AT_CountSecondsStart("#开始DetectPostion=");
                try
                {
                    // Each output region is disposed before the operator writes a new one into the
                    // same variable, which releases the previous HALCON object; the same pattern
                    // repeats for every step.
                    ho_Rectangle_mod.Dispose();
                    // The inner rectangle is the ROI shrunk by 10 pixels on every side; for
                    // example, ROI corners (100,100)-(900,700) give (110,110)-(890,690).
                    HOperatorSet.GenRectangle1(out ho_Rectangle_mod, this.ExpGetGlobalVar_alg_ROI_LeftX() + 10, this.ExpGetGlobalVar_alg_ROI_LeftY() + 10, this.ExpGetGlobalVar_alg_ROI_RightX() - 10, this.ExpGetGlobalVar_alg_ROI_RightY() - 10);
                    ho_Rectangle.Dispose();
                    HOperatorSet.GenRectangle1(out ho_Rectangle, this.ExpGetGlobalVar_alg_ROI_LeftX(), this.ExpGetGlobalVar_alg_ROI_LeftY(), this.ExpGetGlobalVar_alg_ROI_RightX(), this.ExpGetGlobalVar_alg_ROI_RightY());
                    ho_Difference_1P.Dispose();
                    // Subtracting the inner rectangle from the full ROI leaves a hollow frame 10
                    // pixels wide along the ROI border, and this frame is the band checked for
                    // cell overlap.
                    HOperatorSet.Difference(ho_Rectangle, ho_Rectangle_mod, out ho_Difference_1P);
                    ho_Region.Dispose();
                    // Gray values from 20 to 150 in the global image form the candidate cell
                    // region; FillUp then closes its holes, so spots inside the cell outside that
                    // gray range don't split it.
                    HOperatorSet.Threshold(this.ExpGetGlobalVar_glo_Image(), out ho_Region, 20, 150);
                    ho_RegionFillUp.Dispose();
                    HOperatorSet.FillUp(ho_Region, out ho_RegionFillUp);
                    ho_ConnectedRegions.Dispose();
                    // Connection splits the filled region into separate components, so each one
                    // can be filtered and measured on its own.
                    HOperatorSet.Connection(ho_RegionFillUp, out ho_ConnectedRegions);
                    ho_SelectedRegions_Pos1MM.Dispose();
                    // With "or", a component is kept if its area is between 100000 and 9999999
                    // pixels or its min_diameter is between 200 and 10000; small specks that meet
                    // neither bound are dropped.
                    HOperatorSet.SelectShape(ho_ConnectedRegions, out ho_SelectedRegions_Pos1MM, new HTuple("area").TupleConcat("min_diameter"), "or", new HTuple(100000).TupleConcat(200), new HTuple(9999999).TupleConcat(10000));
                    ho_Difference_2P.Dispose();
                    // Intersecting the tuple of components with the single frame region yields one
                    // overlap region per kept component, so AreaCenter returns one area for each.
                    HOperatorSet.Intersection(ho_SelectedRegions_Pos1MM, ho_Difference_1P, out ho_Difference_2P);
                    HOperatorSet.AreaCenter(ho_Difference_2P, out hv_Area, out hv_Row, out hv_Column);
                    // A position error is reported only when more than 1000 pixels (0x3e8) of a
                    // component lie in the frame. Smaller overlaps are ignored. Each component's
                    // overlap is compared on its own.
                    hv_IsErrors = hv_Area.TupleGreaterElem(0x3e8).TupleSum();
                    // For example, overlaps of 1500, 300 and 2000 pixels map to 1, 0 and 1 and sum
                    // to 2, so the overlap regions are drawn in view 1 and the check is recorded
                    // as failed (0).
                    if ((int)(new HTuple(hv_IsErrors.TupleGreater(0))) != 0)
                    {
                        this.AT_AddExecRegion(ho_Difference_2P, "#开始DetectPostion=", "轮廓检测", "轮廓标注", 1420, 1, "视图1");
                        this.AT_AddExecResultBool("#开始DetectPostion=", "轮廓检测", 0, "视图1");
                    }
                }
                catch (HalconException exception1)
                {
                    // The inner handler converts the HALCON error to a tuple, logs it and records
                    // the check as failed before handing it to AT_ThrowHalconException.
                    HTuple exception;
                    exception1.ToHTuple(out exception);
                    this.AT_AddErrorInfor("#开始DetectPostion=", exception);
                    this.AT_AddExecResultBool("#结束ErrorInfor", "#开始DetectPostion=", 0, exception);
                    this.AT_ThrowHalconException("#开始DetectPostion=", exception);
                }
                // The timing and cleanup here run only when the inner block finishes without an
                // exception escaping it.
                this.AT_CountSecondsStop("#开始DetectPostion=", ref hv_ExecTime);
                this.AT_AddTestInfo("#开始DetectPostion=", hv_ExecTime);
                ho_Rectangle_mod.Dispose();
                ho_Rectangle.Dispose();
                ho_Difference_1P.Dispose();
                ho_Region.Dispose();
                ho_RegionFillUp.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_SelectedRegions_Pos1MM.Dispose();
                ho_Difference_2P.Dispose();
            }
            catch (HalconException exception1)
            {
                // This is reached when a HalconException leaves the inner block; all regions are
                // released before the same exception object is rethrown to the caller.
                ho_Rectangle_mod.Dispose();
                ho_Rectangle.Dispose();
                ho_Difference_1P.Dispose();
                ho_Region.Dispose();
                ho_RegionFillUp.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_SelectedRegions_Pos1MM.Dispose();
                ho_Difference_2P.Dispose();
                throw exception1;
            }
        }

        /// <summary>
        /// Looks for chips on the cell, meaning parts of the eroded model region that the detected
        /// solar region does not cover and that exceed the configured width and depth.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining), Description("DebugBase，Broken_破片检测"), SecurityCritical, HandleProcessCorruptedStateExceptions]
        public void DetectBroken()
        {
            var ho_SolarExtand = new HObject();
            var ho_ImageReduced = new HObject();
            var ho_Difference = new HObject();
            var ho_BrokenAll = new HObject();
            var ho_Broken = new HObject();
            var ho_Region = new HObject();
            var ho_TrainRegion = new HObject();
            var hv_Area = new HTuple();
            var hv_argRow = new HTuple();
            var hv_argColumn = new HTuple();
            var hv_MinDiameter = new HTuple();
            var hv_MaxDiameter = new HTuple();
            HTuple hv_ExecTime = null;

            HOperatorSet.GenEmptyObj(out ho_SolarExtand);
            HOperatorSet.GenEmptyObj(out ho_ImageReduced);
            HOperatorSet.GenEmptyObj(out ho_Difference);
            HOperatorSet.GenEmptyObj(out ho_BrokenAll);
            HOperatorSet.GenEmptyObj(out ho_Broken);
            HOperatorSet.GenEmptyObj(out ho_Region);
            HOperatorSet.GenEmptyObj(out ho_TrainRegion);
            try
            {
                this.AT_CountSecondsStart(@"#开始DetectBroken=");
                try
                {
                    // A Broken_Enable value of 0 or below turns the check off: it is recorded as
                    // passed (1) and the method returns at once. The objects are disposed here
                    // because that return skips both the cleanup after the try and the timing
                    // stop.
                    if ((int)(new HTuple(this.ExpGetGlobalVar_alg_Broken_Enable().TupleLessEqual(0))) != 0)
                    {
                        this.AT_AddExecResultBool(@"#开始DetectBroken=", @"缺陷检测设置参数", 1, "#结束DetectBroken=");
                        ho_SolarExtand.Dispose();
                        ho_ImageReduced.Dispose();
                        ho_Difference.Dispose();
                        ho_BrokenAll.Dispose();
                        ho_Broken.Dispose();
                        ho_Region.Dispose();
                        ho_TrainRegion.Dispose();

                        return;
                    }
                    // The depth and width settings are divided by the scale to get sizes in
                    // pixels; for example, a depth of 180 with a scale of 6 gives a border width
                    // of 30 pixels.
                    var hv_BorderWidth = this.ExpGetGlobalVar_alg_Broken_Depth() / this.ExpGetGlobalVar_alg_Base_Scale();
                    var hv_Width = this.ExpGetGlobalVar_alg_Broken_Width() / this.ExpGetGlobalVar_alg_Base_Scale();

                    ho_SolarExtand.Dispose();
                    // Eroding the model region by Broken_Ero pulls its outline inward, so small
                    // deviations along the edge don't count as missing cell.
                    HOperatorSet.ErosionCircle(this.ExpGetGlobalVar_glo_RegionSolarModel(), out ho_SolarExtand, this.ExpGetGlobalVar_alg_Broken_Ero());
                    HOperatorSet.AreaCenter(ho_SolarExtand, out hv_Area, out hv_argRow, out hv_argColumn);
                    ho_ImageReduced.Dispose();
                    HOperatorSet.ReduceDomain(this.ExpGetGlobalVar_glo_ImageCorrect(), ho_SolarExtand, out ho_ImageReduced);
                    ho_Difference.Dispose();
                    // Removing the detected solar region from the eroded model leaves the part of
                    // the expected cell area where no cell was found.
                    HOperatorSet.Difference(ho_SolarExtand, this.ExpGetGlobalVar_glo_SolarRegion(), out ho_Difference);
                    ho_BrokenAll.Dispose();
                    HOperatorSet.SelectShape(ho_Difference, out ho_BrokenAll, "area", "or", 5, 99999999);

                    ho_Broken.Dispose();
                    // With "and", a region is kept only when its min_diameter is at least the
                    // pixel width and its max_diameter is at least the pixel border width, both
                    // capped at 99999. For example, with a width of 20 and a border width of 30, a
                    // region with a min_diameter of 12 is rejected even if it is long.
                    HOperatorSet.SelectShape(
                        ho_Difference,
                        out ho_Broken,
                        new HTuple("min_diameter").TupleConcat("max_diameter"),
                        "and",
                        hv_Width.TupleConcat(hv_BorderWidth),
                        new HTuple(99999).TupleConcat(99999)
                    );

                    ho_Region.Dispose();
                    // Union1 merges all kept regions into one, and the 2-pixel dilation widens it
                    // for marking; its area is 0 exactly when nothing passed the size filter.
                    HOperatorSet.Union1(ho_Broken, out ho_Region);
                    ho_TrainRegion.Dispose();
                    HOperatorSet.DilationCircle(ho_Region, out ho_TrainRegion, 2);
                    HOperatorSet.AreaCenter(ho_TrainRegion, out hv_Area, out hv_argRow, out hv_argColumn);
                    // The else branch, where no qualifying chip exists, passes with 1. A found
                    // chip fails with 0.
                    if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
                    {
                        // The diameters are measured on the undilated regions. TupleMin takes the
                        // smallest value among them, and multiplying by the scale turns pixels
                        // back into the setting's unit; for example, 25 pixels at a scale of 6
                        // reports 150.
                        HOperatorSet.RegionFeatures(ho_Broken, "min_diameter", out hv_MinDiameter);
                        HOperatorSet.RegionFeatures(ho_Broken, "max_diameter", out hv_MaxDiameter);
                        this.AT_AddExecDataValue(
                            @"#开始DetectBroken=",
                            "min_diameter",
                            @"min_diameter",
                            hv_MinDiameter.TupleMin() * this.ExpGetGlobalVar_alg_Base_Scale(),
                            "应排除尺寸:根据用户输入的宽度和深度条件反正，默认180um;"
                        );
                        this.AT_AddExecDataValue(
                            @"#开始DetectBroken=",
                            "max_diameter",
                            @"max_diameter",
                            hv_MaxDiameter.TupleMin() * this.ExpGetGlobalVar_alg_Base_Scale(),
                            "应排除尺寸:根据用户输入的宽度和深度条件反正，默认180um;"
                        );
                        // A found chip records the check as failed (0) and draws the dilated
                        // region in view 0.
                        this.AT_AddExecResultBool(@"#开始DetectBroken=", @"缺陷检测设置参数", 0, "#结束DetectBroken=");
                        this.AT_AddExecRegion(ho_TrainRegion, @"#开始DetectBroken=", @"破片", @"轮廓标注", 1420, 0, "视图0");
                    }
                    else
                    {
                        this.AT_AddExecResultBool(@"#开始DetectBroken=", @"缺陷检测设置参数", 1, "#结束DetectBroken=");
                    }
                }
                catch (HalconException exception1)
                {
                    HTuple exception;
                    exception1.ToHTuple(out exception);
                    this.AT_AddErrorInfor(@"#开始DetectBroken=", exception);
                    this.AT_AddExecResultBool(@"#结束ErrorInfor", @"#开始DetectBroken=", 0, exception);
                    this.AT_ThrowHalconException(@"#开始DetectBroken=", exception);
                }

                this.AT_CountSecondsStop(@"#开始DetectBroken=", ref hv_ExecTime);
                this.AT_AddTestInfo("#结束DetectBroken=", hv_ExecTime);
                ho_SolarExtand.Dispose();
                ho_ImageReduced.Dispose();
                ho_Difference.Dispose();
                ho_BrokenAll.Dispose();
                ho_Broken.Dispose();
                ho_Region.Dispose();
                ho_TrainRegion.Dispose();
            }
            catch (HalconException exception1)
            {
                // As in DetectPostion, a HalconException that escapes the inner block releases
                // every region here before it is rethrown.
                ho_SolarExtand.Dispose();
                ho_ImageReduced.Dispose();
                ho_Difference.Dispose();
                ho_BrokenAll.Dispose();
                ho_Broken.Dispose();
                ho_Region.Dispose();
                ho_TrainRegion.Dispose();
                throw exception1;
            }
        }
    }
}
