/*
 * Scans a corrected solar-cell image for bright defects and adds any it finds to the inspection
 * results. The steps are: turn the four edge contours into bands along the cell border, threshold
 * the image near the cell model, and take away long horizontal and vertical structures. What is
 * left is then checked in three passes: blobs in the body, fragments near the top and bottom
 * edges, and fragments near the left and right edges. Every hit joins one region tuple, which is
 * grown and reported as a defect area when it is not empty. All inputs and thresholds come from
 * the ExpGetGlobalVar_ accessors, so those globals must be filled before the call.
 */
using HalconDotNet;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Windows.Forms;

namespace AtvisionInspection
{
    public partial class SolorDetect_TALRADOR : ClassBase.ImgProcessBase
    {

        /// <summary>
        /// 新的缺陷检测实现
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BrokenNew()
        {
            // Iconic locals. Each HALCON operator allocates a new object into its out parameter,
            // so each variable is disposed before it is reassigned and again on every exit path.
            HObject ho_上边缘XLD ;
            HObject ho_下边缘XLD ;
            HObject ho_上下边缘 ;
            HObject ho_上下边缘Dilation ;
            HObject ho_左边缘XLD ;
            HObject ho_右边缘XLD ;
            HObject ho_左右边缘 ;
            HObject ho_左右边缘Dilation ;
            HObject ho_太阳边缘膨胀 ;
            HObject ho_电池片内边缘图 ;
            HObject ho_Threshold1, ho_RegionOpening, ho_RegionOpening1 ;
            HObject ho_RegionDifference, ho_RegionDifference1, ho_ConnectedRegions ;
            HObject ho_SelectedRegions1, ho_RegionOpening2, ho_ObjectSelected ;
            HObject ho_SelectedObjects = null ;

            // Local iconic variables 

            HObject ho_RegionUnion = null, ho_RegionErosion = null;
            HObject ho_RegionUnion1;
            HObject ho_RegionDifference2 = null, ho_RegionErosion1 = null;
            HObject ho_RegionIntersection = null, ho_ConnectedRegions1 = null;
            HObject ho_SelectedRegions = null, ho_RegionIntersection1 = null;
            HObject ho_RegionDilation = null;
            HObject ho_RegionIntersection2 = null, ho_RegionDifference4 = null;
            HObject ho_RegionErosion2 = null, ho_RegionIntersection3 = null;
            HObject ho_RegionErosion3 = null, ho_RegionIntersection4 = null;

            // Local control variables 

            HTuple hv_Number = new HTuple(), hv_i = new HTuple();
            HTuple hv_Row = new HTuple(), hv_Column = new HTuple();
            HTuple hv_Phi = new HTuple(), hv_Length1 = new HTuple();
            HTuple hv_Length2 = new HTuple(), hv_Area = new HTuple();
            HTuple hv_Exception = new HTuple();
            // Every iconic local starts as an empty object, so each Dispose call below acts on a
            // valid object whichever step was reached before an exit or an exception.
            HOperatorSet.GenEmptyObj(out ho_上边缘XLD);
            HOperatorSet.GenEmptyObj(out ho_下边缘XLD);
            HOperatorSet.GenEmptyObj(out ho_上下边缘);
            HOperatorSet.GenEmptyObj(out ho_上下边缘Dilation);
            HOperatorSet.GenEmptyObj(out ho_左边缘XLD);
            HOperatorSet.GenEmptyObj(out ho_右边缘XLD);
            HOperatorSet.GenEmptyObj(out ho_左右边缘);
            HOperatorSet.GenEmptyObj(out ho_左右边缘Dilation);
            HOperatorSet.GenEmptyObj(out ho_太阳边缘膨胀);
            HOperatorSet.GenEmptyObj(out ho_电池片内边缘图);
            HOperatorSet.GenEmptyObj(out ho_Threshold1);
            HOperatorSet.GenEmptyObj(out ho_RegionOpening);
            HOperatorSet.GenEmptyObj(out ho_RegionOpening1);
            HOperatorSet.GenEmptyObj(out ho_RegionDifference);
            HOperatorSet.GenEmptyObj(out ho_RegionDifference1);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions1);
            HOperatorSet.GenEmptyObj(out ho_RegionOpening2);
            HOperatorSet.GenEmptyObj(out ho_ObjectSelected);
            HOperatorSet.GenEmptyObj(out ho_SelectedObjects);
            HOperatorSet.GenEmptyObj(out ho_RegionUnion);
            HOperatorSet.GenEmptyObj(out ho_RegionErosion);
            HOperatorSet.GenEmptyObj(out ho_RegionUnion1);
            HOperatorSet.GenEmptyObj(out ho_RegionDifference2);
            HOperatorSet.GenEmptyObj(out ho_RegionErosion1);
            HOperatorSet.GenEmptyObj(out ho_RegionIntersection);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions1);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions);
            HOperatorSet.GenEmptyObj(out ho_RegionIntersection1);
            HOperatorSet.GenEmptyObj(out ho_RegionDilation);
            HOperatorSet.GenEmptyObj(out ho_RegionIntersection2);
            HOperatorSet.GenEmptyObj(out ho_RegionDifference4);
            HOperatorSet.GenEmptyObj(out ho_RegionErosion2);
            HOperatorSet.GenEmptyObj(out ho_RegionIntersection3);
            HOperatorSet.GenEmptyObj(out ho_RegionErosion3);
            HOperatorSet.GenEmptyObj(out ho_RegionIntersection4);
            // The outer handler only frees the iconic objects and rethrows. The inner try records
            // detection failures against the "@缺陷" result first.
            try
            {
                try
                {
                    // A switch value of 0 or below, for example 0 or -1, turns the check off: all
                    // objects are freed and the method returns before any image work.
                    if ((int)(new HTuple(ExpGetGlobalVar_alg_EnableBrokenNew().TupleLessEqual(0))) != 0)
                    {
                        ho_上边缘XLD.Dispose();
                        ho_下边缘XLD.Dispose();
                        ho_上下边缘.Dispose();
                        ho_上下边缘Dilation.Dispose();
                        ho_左边缘XLD.Dispose();
                        ho_右边缘XLD.Dispose();
                        ho_左右边缘.Dispose();
                        ho_左右边缘Dilation.Dispose();
                        ho_太阳边缘膨胀.Dispose();
                        ho_电池片内边缘图.Dispose();
                        ho_Threshold1.Dispose();
                        ho_RegionOpening.Dispose();
                        ho_RegionOpening1.Dispose();
                        ho_RegionDifference.Dispose();
                        ho_RegionDifference1.Dispose();
                        ho_ConnectedRegions.Dispose();
                        ho_SelectedRegions1.Dispose();
                        ho_RegionOpening2.Dispose();
                        ho_ObjectSelected.Dispose();
                        ho_SelectedObjects.Dispose();
                        ho_RegionUnion.Dispose();
                        ho_RegionErosion.Dispose();
                        ho_RegionUnion1.Dispose();
                        ho_RegionDifference2.Dispose();
                        ho_RegionErosion1.Dispose();
                        ho_RegionIntersection.Dispose();
                        ho_ConnectedRegions1.Dispose();
                        ho_SelectedRegions.Dispose();
                        ho_RegionIntersection1.Dispose();
                        ho_RegionDilation.Dispose();
                        ho_RegionIntersection2.Dispose();
                        ho_RegionDifference4.Dispose();
                        ho_RegionErosion2.Dispose();
                        ho_RegionIntersection3.Dispose();
                        ho_RegionErosion3.Dispose();
                        ho_RegionIntersection4.Dispose();

                        return;
                    }
                    // The old object is disposed before its variable receives the new output.
                    // Skipping this would leak the earlier HALCON object.
                    ho_上边缘XLD.Dispose();
                    HOperatorSet.GenRegionContourXld(ExpGetGlobalVar_glo_TopLineXLD(), out ho_上边缘XLD,
                        "filled");
                    ho_下边缘XLD.Dispose();
                    HOperatorSet.GenRegionContourXld(ExpGetGlobalVar_glo_BottomLineXLD(), out ho_下边缘XLD,
                        "filled");
                    ho_上下边缘.Dispose();
                    // Joins the filled top and bottom edge regions into one region, so a single
                    // dilation can build both horizontal bands.
                    HOperatorSet.Union2(ho_上边缘XLD, ho_下边缘XLD, out ho_上下边缘);
                    ho_上下边缘Dilation.Dispose();
                    // A rectangle 1 wide and 15 high grows the top and bottom edges only up and
                    // down, about 7 rows each way, into horizontal bands.
                    HOperatorSet.DilationRectangle1(ho_上下边缘, out ho_上下边缘Dilation, 1, 15);
                    ho_左边缘XLD.Dispose();
                    HOperatorSet.GenRegionContourXld(ExpGetGlobalVar_glo_LeftLineXLD(), out ho_左边缘XLD,
                        "filled");
                    ho_右边缘XLD.Dispose();
                    HOperatorSet.GenRegionContourXld(ExpGetGlobalVar_glo_RightLineXLD(), out ho_右边缘XLD,
                        "filled");
                    ho_左右边缘.Dispose();
                    HOperatorSet.Union2(ho_左边缘XLD, ho_右边缘XLD, out ho_左右边缘);
                    ho_左右边缘Dilation.Dispose();
                    // Same as for top and bottom, turned 90 degrees: 15 wide and 1 high gives
                    // vertical bands about 7 columns each side of the left and right edges.
                    HOperatorSet.DilationRectangle1(ho_左右边缘, out ho_左右边缘Dilation, 15, 1);
                    ho_太阳边缘膨胀.Dispose();
                    // The cell model region is grown by a radius of 8, so pixels just outside its
                    // border still fall inside the search domain.
                    HOperatorSet.DilationCircle(ExpGetGlobalVar_glo_RegionSolarModel(), out ho_太阳边缘膨胀,
                        8);
                    ho_电池片内边缘图.Dispose();
                    // Restricts the corrected image's domain to that grown model, so the threshold
                    // only sees pixels there.
                    HOperatorSet.ReduceDomain(ExpGetGlobalVar_glo_ImageCorrect(), ho_太阳边缘膨胀,
                        out ho_电池片内边缘图);
                    ho_Threshold1.Dispose();
                    // Keeps bright pixels from alg_ThredNew up to 255. For example, with 200 only
                    // gray values 200 to 255 remain. Every later pass starts from this region.
                    HOperatorSet.Threshold(ho_电池片内边缘图, out ho_Threshold1, ExpGetGlobalVar_alg_ThredNew(),
                        255);
                    // Shows the raw threshold result under the "2.filterImage" step before any
                    // filtering.
                    AT_AddExecRegion(ho_Threshold1, "@缺陷",
                        "", "缺陷", "红", 0, "2.filterImage");
                    ho_RegionOpening.Dispose();
                    HOperatorSet.OpeningRectangle1(ho_Threshold1, out ho_RegionOpening, 50, 3);
                    ho_RegionOpening1.Dispose();
                    HOperatorSet.OpeningRectangle1(ho_Threshold1, out ho_RegionOpening1, 3, 30);
                    ho_RegionDifference.Dispose();
                    // Taking both openings away from the threshold leaves bright pixels that
                    // belong to neither a long horizontal nor a long vertical structure. The edge
                    // passes below each reuse one of these openings.
                    HOperatorSet.Difference(ho_Threshold1, ho_RegionOpening, out ho_RegionDifference);
                    ho_RegionDifference1.Dispose();
                    HOperatorSet.Difference(ho_RegionDifference, ho_RegionOpening1, out ho_RegionDifference1
                        );
                    ho_ConnectedRegions.Dispose();
                    HOperatorSet.Connection(ho_RegionDifference1, out ho_ConnectedRegions);
                    ho_SelectedRegions1.Dispose();
                    // Keeps connected pieces with areas from 500 to 99999. A piece of 300 px is
                    // dropped, and so is one larger than 99999.
                    HOperatorSet.SelectShape(ho_ConnectedRegions, out ho_SelectedRegions1, "area", "and",
                        500, 99999);
                    ho_RegionOpening2.Dispose();
                    // A 3x3 opening strips thin spurs and one-pixel bridges from the kept pieces.
                    // The loop then works on this tuple.
                    HOperatorSet.OpeningRectangle1(ho_SelectedRegions1, out ho_RegionOpening2, 3, 3);
                    ho_ObjectSelected.Dispose();
                    HOperatorSet.Union1(ho_RegionOpening2, out ho_ObjectSelected);
                    // The object count sets the loop bound. With zero pieces the loop does not run
                    // and the collection stays empty.
                    HOperatorSet.CountObj(ho_RegionOpening2, out hv_Number);
                    ho_SelectedObjects.Dispose();
                    HOperatorSet.GenEmptyObj(out ho_SelectedObjects);
                    HTuple end_val35 = hv_Number;
                    HTuple step_val35 = 1;
                    // Indices run from 1 to hv_Number inclusive, matching SelectObj's 1-based
                    // indexing.
                    for (hv_i = 1; hv_i.Continue(end_val35, step_val35); hv_i = hv_i.TupleAdd(step_val35))
                    {
                        ho_RegionUnion.Dispose();
                        HOperatorSet.SelectObj(ho_RegionOpening2, out ho_RegionUnion, hv_i);
                        // Only the orientation Phi of the smallest enclosing rotated rectangle is
                        // used. It sets the angle of the structuring element built next.
                        HOperatorSet.SmallestRectangle2(ho_RegionUnion, out hv_Row, out hv_Column, out hv_Phi,
                            out hv_Length1, out hv_Length2);
                        ho_RegionErosion.Dispose();
                        // A rotated rectangle with half-lengths 15 and 1 (about 31 by 3 px) lying
                        // along the blob's main axis. An opening is erosion followed by dilation
                        // with the same element, so the fixed centre (300, 200) does not shift the
                        // result.
                        HOperatorSet.GenRectangle2(out ho_RegionErosion, 300, 200, hv_Phi, 15, 1);
                        ho_RegionUnion1.Dispose();
                        // The opening keeps the parts of the blob where a 31 px segment along its
                        // own axis fits, that is, its straight elongated body.
                        HOperatorSet.Opening(ho_RegionUnion, ho_RegionErosion, out ho_RegionUnion1);
                        ho_RegionDifference2.Dispose();
                        // Taking that body away leaves the parts that do not follow the main axis,
                        // such as branches, corners or breaks.
                        HOperatorSet.Difference(ho_RegionUnion, ho_RegionUnion1, out ho_RegionDifference2
                            );
                        ho_RegionErosion1.Dispose();
                        // Eroding by radius 1 removes the one-pixel fringes the subtraction leaves
                        // at the edges of the removed body.
                        HOperatorSet.ErosionCircle(ho_RegionDifference2, out ho_RegionErosion1, 1);
                        ho_RegionIntersection.Dispose();
                        // Clips what remains to the cell model, because the search domain was
                        // grown 8 px beyond it.
                        HOperatorSet.Intersection(ho_RegionErosion1, ExpGetGlobalVar_glo_RegionSolarModel()
                            , out ho_RegionIntersection);
                        ho_ConnectedRegions1.Dispose();
                        HOperatorSet.Connection(ho_RegionIntersection, out ho_ConnectedRegions1);
                        ho_SelectedRegions.Dispose();
                        // Each fragment must be at least alg_ConerWith wide and have at least
                        // alg_ConerAare area, with both capped at 99999. With 20 and 100, a
                        // fragment 25 wide with 150 px is kept, but 25 wide with 80 px is dropped.
                        HOperatorSet.SelectShape(ho_ConnectedRegions1, out ho_SelectedRegions, (new HTuple("width")).TupleConcat(
                            "area"), "and", ExpGetGlobalVar_alg_ConerWith().TupleConcat(
                            ExpGetGlobalVar_alg_ConerAare()), (new HTuple(99999)).TupleConcat(
                            99999));
                        ho_RegionIntersection1.Dispose();
                        HOperatorSet.Intersection(ho_SelectedRegions, ExpGetGlobalVar_glo_RegionSolarModel()
                            , out ho_RegionIntersection1);
                        HObject ExpTmpLocalVar_SelectedObjects;
                        // ConcatObj writes to a temporary, then the old collection is disposed and
                        // replaced. This appends the hits without leaking the previous tuple.
                        HOperatorSet.ConcatObj(ho_SelectedObjects, ho_RegionIntersection1, out ExpTmpLocalVar_SelectedObjects
                            );
                        ho_SelectedObjects.Dispose();
                        ho_SelectedObjects = ExpTmpLocalVar_SelectedObjects;
                    }
                    ho_ObjectSelected.Dispose();
                    // A 3.5 radius dilation of the collected hits is made only for the display
                    // that follows. It is rebuilt after each pass.
                    HOperatorSet.DilationCircle(ho_SelectedObjects, out ho_ObjectSelected, 3.5);
                    // Each display call is guarded, so without an open HALCON window nothing is
                    // drawn and detection is unaffected.
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.ClearWindow(HDevWindowStack.GetActive());
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.DispObj(ExpGetGlobalVar_glo_ImageCorrect(), HDevWindowStack.GetActive()
                            );
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.DispObj(ho_SelectedObjects, HDevWindowStack.GetActive());
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.SetDraw(HDevWindowStack.GetActive(), "fill");
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.DispObj(ho_ObjectSelected, HDevWindowStack.GetActive());
                    // This rebuilds the first subtraction: the threshold minus only the horizontal
                    // opening. Vertical bright structures are kept here on purpose, because the
                    // next band test is about height.
                    ho_RegionDifference.Dispose();
                    HOperatorSet.Difference(ho_Threshold1, ho_RegionOpening, out ho_RegionDifference);
                    ho_RegionErosion2.Dispose();
                    // An 8 wide, 1 high erosion shortens the top and bottom bands at their ends,
                    // so the pass stays clear of the corners.
                    HOperatorSet.ErosionRectangle1(ho_上下边缘Dilation, out ho_RegionErosion2, 8, 1);
                    ho_RegionIntersection2.Dispose();
                    // Keeps only the candidate pixels that lie inside the shortened top and bottom
                    // bands.
                    HOperatorSet.Intersection(ho_RegionDifference, ho_RegionErosion2, out ho_RegionIntersection2
                        );
                    ho_RegionIntersection3.Dispose();
                    HOperatorSet.Intersection(ho_RegionIntersection2, ExpGetGlobalVar_glo_RegionSolarModel()
                        , out ho_RegionIntersection3);
                    ho_ConnectedRegions1.Dispose();
                    HOperatorSet.Connection(ho_RegionIntersection3, out ho_ConnectedRegions1);
                    ho_SelectedRegions.Dispose();
                    // Fragments near the top and bottom must be at least alg_UdHeght tall and have
                    // at least alg_UdrAare area, with both capped at 99999.
                    HOperatorSet.SelectShape(ho_ConnectedRegions1, out ho_SelectedRegions, (new HTuple("height")).TupleConcat(
                        "area"), "and", (ExpGetGlobalVar_alg_UdHeght().TupleConcat(ExpGetGlobalVar_alg_UdrAare()
                        )), (new HTuple(99999)).TupleConcat(99999));
                    ho_RegionIntersection1.Dispose();
                    HOperatorSet.Intersection(ho_SelectedRegions, ExpGetGlobalVar_glo_RegionSolarModel()
                        , out ho_RegionIntersection1);
                    ho_RegionDilation.Dispose();
                    HOperatorSet.DilationCircle(ho_RegionIntersection1, out ho_RegionDilation, 9);
                    HObject ExpTmpLocalVar_SelectedObjects2;
                    // Adds the top and bottom hits to the same collection the loop filled, so the
                    // final result covers all three passes.
                    HOperatorSet.ConcatObj(ho_SelectedObjects, ho_RegionIntersection1, out ExpTmpLocalVar_SelectedObjects2
                        );
                    ho_SelectedObjects.Dispose();
                    ho_SelectedObjects = ExpTmpLocalVar_SelectedObjects2;
                    ho_ObjectSelected.Dispose();
                    HOperatorSet.DilationCircle(ho_SelectedObjects, out ho_ObjectSelected, 3.5);
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.ClearWindow(HDevWindowStack.GetActive());
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.DispObj(ExpGetGlobalVar_glo_ImageCorrect(), HDevWindowStack.GetActive()
                            );
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.DispObj(ho_SelectedObjects, HDevWindowStack.GetActive());
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.SetDraw(HDevWindowStack.GetActive(), "fill");
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.DispObj(ho_ObjectSelected, HDevWindowStack.GetActive());
                    ho_RegionDifference4.Dispose();
                    // For the side edges the vertical opening is taken away instead, which keeps
                    // horizontal bright structures that cross the left and right bands.
                    HOperatorSet.Difference(ho_Threshold1, ho_RegionOpening1, out ho_RegionDifference4);
                    ho_RegionErosion3.Dispose();
                    // A 1 wide, 15 high erosion shortens the left and right bands at their top and
                    // bottom ends.
                    HOperatorSet.ErosionRectangle1(ho_左右边缘Dilation, out ho_RegionErosion3, 1, 15);
                    ho_RegionIntersection4.Dispose();
                    // This pass has no clip to the cell model before Connection. The clip only
                    // happens after selection.
                    HOperatorSet.Intersection(ho_RegionDifference4, ho_RegionErosion3, out ho_RegionIntersection4
                        );
                    ho_ConnectedRegions1.Dispose();
                    HOperatorSet.Connection(ho_RegionIntersection4, out ho_ConnectedRegions1);
                    ho_SelectedRegions.Dispose();
                    // Side fragments must be at least alg_LrWith wide and have at least alg_LrAare
                    // area, with both capped at 99999.
                    HOperatorSet.SelectShape(ho_ConnectedRegions1, out ho_SelectedRegions, (new HTuple("width")).TupleConcat(
                        "area"), "and", ExpGetGlobalVar_alg_LrWith().TupleConcat(
                        ExpGetGlobalVar_alg_LrAare()), (new HTuple(99999)).TupleConcat(
                        99999));
                    ho_RegionIntersection1.Dispose();
                    HOperatorSet.Intersection(ho_SelectedRegions, ExpGetGlobalVar_glo_RegionSolarModel()
                        , out ho_RegionIntersection1);
                    ho_RegionDilation.Dispose();
                    HOperatorSet.DilationCircle(ho_RegionIntersection1, out ho_RegionDilation, 9);
                    HObject ExpTmpLocalVar_SelectedObjects3;
                    HOperatorSet.ConcatObj(ho_SelectedObjects, ho_RegionIntersection1, out ExpTmpLocalVar_SelectedObjects3
                        );
                    ho_SelectedObjects.Dispose();
                    ho_SelectedObjects = ExpTmpLocalVar_SelectedObjects3;
                    ho_ObjectSelected.Dispose();
                    // The final collection is grown by radius 30. The reported defect area is this
                    // widened region, not the raw hits.
                    HOperatorSet.DilationCircle(ho_SelectedObjects, out ho_ObjectSelected, 30);
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.ClearWindow(HDevWindowStack.GetActive());
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.DispObj(ExpGetGlobalVar_glo_ImageCorrect(), HDevWindowStack.GetActive()
                            );
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.DispObj(ho_SelectedObjects, HDevWindowStack.GetActive());
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.SetDraw(HDevWindowStack.GetActive(), "fill");
                    if (HDevWindowStack.IsOpen())
                        HOperatorSet.DispObj(ho_ObjectSelected, HDevWindowStack.GetActive());
                    // With no collected regions AreaCenter returns an empty tuple, which does not
                    // compare greater than 0. The defect is then reported only when at least one
                    // hit was found.
                    HOperatorSet.AreaCenter(ho_ObjectSelected, out hv_Area, out hv_Row, out hv_Column);
                    if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
                    {
                        // Records the "broken" result under "@缺陷" and attaches the widened region
                        // to the "3.badSolarArea" step.
                        AT_AddExecResultBool("@缺陷", "broken", 0, "");
                        AT_AddExecRegion(ho_ObjectSelected, "@缺陷", "", "缺陷暗影区", "红", 0, "3.badSolarArea"
                            );
                    }
                }
                catch (HalconException HDevExpDefaultException1)
                {
                    // A HALCON failure in any step is recorded as error information and as an
                    // "@异常报警" result. After that, AT_ThrowHalconException is called. If it throws
                    // a HalconException, the outer handler frees the objects and rethrows. If it
                    // returns, flow goes on to the cleanup below.
                    HDevExpDefaultException1.ToHTuple(out hv_Exception);
                    AT_AddErrorInfor("@缺陷", "异常情况 Broken");
                    AT_AddExecResultBool("@异常报警", "@缺陷", 0, "异常情况 Broken");
                    AT_ThrowHalconException("@缺陷", "异常情况 Broken");
                }
                // Normal exit, also reached after a handled detection error: every iconic object
                // is freed, including those only written inside the loop.
                ho_上边缘XLD.Dispose();
                ho_下边缘XLD.Dispose();
                ho_上下边缘.Dispose();
                ho_上下边缘Dilation.Dispose();
                ho_左边缘XLD.Dispose();
                ho_右边缘XLD.Dispose();
                ho_左右边缘.Dispose();
                ho_左右边缘Dilation.Dispose();
                ho_太阳边缘膨胀.Dispose();
                ho_电池片内边缘图.Dispose();
                ho_Threshold1.Dispose();
                ho_RegionOpening.Dispose();
                ho_RegionOpening1.Dispose();
                ho_RegionDifference.Dispose();
                ho_RegionDifference1.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_SelectedRegions1.Dispose();
                ho_RegionOpening2.Dispose();
                ho_ObjectSelected.Dispose();
                ho_SelectedObjects.Dispose();
                ho_RegionUnion.Dispose();
                ho_RegionErosion.Dispose();
                ho_RegionUnion1.Dispose();
                ho_RegionDifference2.Dispose();
                ho_RegionErosion1.Dispose();
                ho_RegionIntersection.Dispose();
                ho_ConnectedRegions1.Dispose();
                ho_SelectedRegions.Dispose();
                ho_RegionIntersection1.Dispose();
                ho_RegionDilation.Dispose();
                ho_RegionIntersection2.Dispose();
                ho_RegionDifference4.Dispose();
                ho_RegionErosion2.Dispose();
                ho_RegionIntersection3.Dispose();
                ho_RegionErosion3.Dispose();
                ho_RegionIntersection4.Dispose();

                // The return keeps the outer catch from running on the normal path.
                return;
            }
            catch (HalconException HDevExpDefaultException)
            {
                // Reached only for HALCON exceptions thrown outside the inner handler, or raised
                // by it. All objects are freed before the exception goes on.
                ho_上边缘XLD.Dispose();
                ho_下边缘XLD.Dispose();
                ho_上下边缘.Dispose();
                ho_上下边缘Dilation.Dispose();
                ho_左边缘XLD.Dispose();
                ho_右边缘XLD.Dispose();
                ho_左右边缘.Dispose();
                ho_左右边缘Dilation.Dispose();
                ho_太阳边缘膨胀.Dispose();
                ho_电池片内边缘图.Dispose();
                ho_Threshold1.Dispose();
                ho_RegionOpening.Dispose();
                ho_RegionOpening1.Dispose();
                ho_RegionDifference.Dispose();
                ho_RegionDifference1.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_SelectedRegions1.Dispose();
                ho_RegionOpening2.Dispose();
                ho_ObjectSelected.Dispose();
                ho_SelectedObjects.Dispose();
                ho_RegionUnion.Dispose();
                ho_RegionErosion.Dispose();
                ho_RegionUnion1.Dispose();
                ho_RegionDifference2.Dispose();
                ho_RegionErosion1.Dispose();
                ho_RegionIntersection.Dispose();
                ho_ConnectedRegions1.Dispose();
                ho_SelectedRegions.Dispose();
                ho_RegionIntersection1.Dispose();
                ho_RegionDilation.Dispose();
                ho_RegionIntersection2.Dispose();
                ho_RegionDifference4.Dispose();
                ho_RegionErosion2.Dispose();
                ho_RegionIntersection3.Dispose();
                ho_RegionErosion3.Dispose();
                ho_RegionIntersection4.Dispose();

                // Rethrowing with the variable name resets the exception's stack trace to this
                // point.
                throw HDevExpDefaultException;
            }
        }
    }
}
