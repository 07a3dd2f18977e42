/*
 * Detects chips along the four edges of the solar panel region in the corrected image and records
 * a pass or fail result. A thin band just inside the panel outline is isolated first. The
 * top/bottom and left/right border strips, built from the edge-line contours, are then searched
 * separately for pixels darker than the local maximum along the edge. Those candidates are
 * filtered by size and by a contrast test against their surroundings. Both passes are merged and
 * size-filtered once more: any survivor reports a fail with its position and display regions, and
 * no survivor reports a pass. Every input comes from the global-variable getters and every output
 * goes through the AT_* reporters, so the corrected image, solar region and four line contours
 * must be set before the call.
 */
using HalconDotNet;
using System;

namespace AtvisionInspection
{
    public partial class SolorDetect_TALRADOR : ClassBase.ImgProcessBase
    {
        /// <summary>
        /// Runs the whole edge-chip check in one pass and reports through the AT_* methods rather
        /// than returning a value. Each HALCON object below is released on every exit path: the
        /// disabled early return, the normal end, and the exception handlers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DetectEdgeChip()
        {
            //detet edge chips
            HObject ImageMix = null, SolarRegionInner = null, SolarRegionOuter = null, SolarRegionOuterWide = null,
                RegionDifferenceInner = null, RegionDifferenceOuter = null, ImageReduced = null, ImageScaled = null,
                ImagePaint = null, ContTopRegion = null, ContBottonRegion = null, ContConectRegion = null,
                ContConectRegionDilation = null, ImageReduced_Temp = null, RegionIntersectionIn = null, ImageResult = null,
                DynThreshold0 = null, RegionIntersection = null, RegionDifferenceInner1 = null, SelectedRegions1 = null,
                SelectedRegions11 = null, RegionUnion = null, RegionDynThresh = null, ConnectedRegions32 = null,
                ConnectedRegions33 = null, SortedRegions = null, ObjectSelected13 = null, ObjectSelected14 = null,
                MoveRegion = null, SelectedRegions2 = null, SelectedRegions3 = null, RegionUnion1 = null,
                ConnectedRegions34 = null, ObjectSelected16 = null, ObjectSelected17 = null, ObjectSelected18 = null,
                ObjectSelected19 = null, ObjectSelected20 = null, ObjectSelected15 = null, ContLefttRegion = null,
                ContRightRegion = null, ContUniRegion = null, RegionUniion = null, Intersection = null,
                RegionIntersection1 = null, ConnectedRegions4 = null, ConnectedRegions35 = null, SortedRegions3 = null,
                ImageReduced0 = null, DynThreshold1 = null;
            // Control tuples for sizes, loop counters, strip geometry and gray means; several of
            // them are overwritten on each loop iteration and reused by the left/right pass.
            HTuple ImageWidth = new HTuple(), ImageHeight = new HTuple(),
                FeaturesInner = new HTuple(),
                J = new HTuple(), K = new HTuple(), Shift = new HTuple(),
                StripArea = new HTuple(), StripRow = new HTuple(), StripColumn = new HTuple(),
                GrayMeanOuter = new HTuple(), GrayMeanInner = new HTuple(), grayMeanSub = new HTuple(), grayMeanSubGreater = new HTuple(), FeaturesRight = new HTuple(),
                StripRow1 = new HTuple(), StripColumn1 = new HTuple(), StripRow2 = new HTuple(), StripColumn2 = new HTuple(), Exception = null;
            // Every object starts as an empty object rather than null, so the blanket Dispose
            // calls in the early return and in both handlers are valid even when a step never ran.
            HOperatorSet.GenEmptyObj(out ImageMix);
            HOperatorSet.GenEmptyObj(out SolarRegionInner);
            HOperatorSet.GenEmptyObj(out SolarRegionOuter);
            HOperatorSet.GenEmptyObj(out SolarRegionOuterWide);
            HOperatorSet.GenEmptyObj(out RegionDifferenceInner);
            HOperatorSet.GenEmptyObj(out RegionDifferenceOuter);
            HOperatorSet.GenEmptyObj(out ImageReduced);
            HOperatorSet.GenEmptyObj(out ImageScaled);
            HOperatorSet.GenEmptyObj(out ImagePaint);
            HOperatorSet.GenEmptyObj(out ContTopRegion);
            HOperatorSet.GenEmptyObj(out ContBottonRegion);
            HOperatorSet.GenEmptyObj(out ContConectRegion);
            HOperatorSet.GenEmptyObj(out ContConectRegionDilation);
            HOperatorSet.GenEmptyObj(out ImageReduced_Temp);
            HOperatorSet.GenEmptyObj(out RegionIntersectionIn);
            HOperatorSet.GenEmptyObj(out ImageResult);
            HOperatorSet.GenEmptyObj(out DynThreshold0);
            HOperatorSet.GenEmptyObj(out RegionIntersection);
            HOperatorSet.GenEmptyObj(out RegionDifferenceInner1);
            HOperatorSet.GenEmptyObj(out SelectedRegions1);
            HOperatorSet.GenEmptyObj(out SelectedRegions11);
            HOperatorSet.GenEmptyObj(out RegionUnion);
            HOperatorSet.GenEmptyObj(out RegionDynThresh);
            HOperatorSet.GenEmptyObj(out ConnectedRegions32);
            HOperatorSet.GenEmptyObj(out ConnectedRegions33);
            HOperatorSet.GenEmptyObj(out SortedRegions);
            HOperatorSet.GenEmptyObj(out ObjectSelected13);
            HOperatorSet.GenEmptyObj(out ObjectSelected14);
            HOperatorSet.GenEmptyObj(out MoveRegion);
            HOperatorSet.GenEmptyObj(out SelectedRegions2);
            HOperatorSet.GenEmptyObj(out SelectedRegions3);
            HOperatorSet.GenEmptyObj(out RegionUnion1);
            HOperatorSet.GenEmptyObj(out ConnectedRegions34);
            HOperatorSet.GenEmptyObj(out ObjectSelected16);
            HOperatorSet.GenEmptyObj(out ObjectSelected17);
            HOperatorSet.GenEmptyObj(out ObjectSelected18);
            HOperatorSet.GenEmptyObj(out ObjectSelected19);
            HOperatorSet.GenEmptyObj(out ObjectSelected20);
            HOperatorSet.GenEmptyObj(out ObjectSelected15);
            HOperatorSet.GenEmptyObj(out ContLefttRegion);
            HOperatorSet.GenEmptyObj(out ContRightRegion);
            HOperatorSet.GenEmptyObj(out ContUniRegion);
            HOperatorSet.GenEmptyObj(out RegionUniion);
            HOperatorSet.GenEmptyObj(out Intersection);
            HOperatorSet.GenEmptyObj(out RegionIntersection1);
            HOperatorSet.GenEmptyObj(out ConnectedRegions4);
            HOperatorSet.GenEmptyObj(out ConnectedRegions35);
            HOperatorSet.GenEmptyObj(out SortedRegions3);
            HOperatorSet.GenEmptyObj(out ImageReduced0);
            HOperatorSet.GenEmptyObj(out DynThreshold1);
            try
            {
                try
                {
                    // This changes HALCON's process-wide 'width' system parameter to 10000, not a
                    // setting local to this call, and it stays in effect after the method returns.
                    HOperatorSet.SetSystem("width", 10000);
                    // An enable value of zero or less skips detection entirely: the check is
                    // recorded as passed (1) and all objects are disposed before returning,
                    // because this return bypasses the cleanup after the inner try.
                    if ((int)(new HTuple(ExpGetGlobalVar_alg_EnableAdgeChip().TupleLessEqual(
                        0))) != 0)
                    {
                        AT_AddExecResultBool("SolorDetect_TALRADOR", "DetectEdgeChip", 1, "");
                        ImageMix.Dispose();
                        SolarRegionInner.Dispose();
                        SolarRegionOuter.Dispose();
                        SolarRegionOuterWide.Dispose();
                        RegionDifferenceInner.Dispose();
                        RegionDifferenceOuter.Dispose();
                        ImageReduced.Dispose();
                        ImageScaled.Dispose();
                        ImagePaint.Dispose();
                        ContTopRegion.Dispose();
                        ContBottonRegion.Dispose();
                        ContConectRegion.Dispose();
                        ContConectRegionDilation.Dispose();
                        ImageReduced_Temp.Dispose();
                        RegionIntersectionIn.Dispose();
                        ImageResult.Dispose();
                        DynThreshold0.Dispose();
                        RegionIntersection.Dispose();
                        RegionDifferenceInner1.Dispose();
                        SelectedRegions1.Dispose();
                        SelectedRegions11.Dispose();
                        RegionUnion.Dispose();
                        RegionDynThresh.Dispose();
                        ConnectedRegions32.Dispose();
                        ConnectedRegions33.Dispose();
                        SortedRegions.Dispose();
                        ObjectSelected13.Dispose();
                        ObjectSelected14.Dispose();
                        MoveRegion.Dispose();
                        SelectedRegions2.Dispose();
                        SelectedRegions3.Dispose();
                        RegionUnion1.Dispose();
                        ConnectedRegions34.Dispose();
                        ObjectSelected16.Dispose();
                        ObjectSelected17.Dispose();
                        ObjectSelected18.Dispose();
                        ObjectSelected19.Dispose();
                        ObjectSelected20.Dispose();
                        ObjectSelected15.Dispose();
                        ContLefttRegion.Dispose();
                        ContRightRegion.Dispose();
                        ContUniRegion.Dispose();
                        RegionUniion.Dispose();
                        Intersection.Dispose();
                        RegionIntersection1.Dispose();
                        ConnectedRegions4.Dispose();
                        ConnectedRegions35.Dispose();
                        SortedRegions3.Dispose();
                        ImageReduced0.Dispose();
                        DynThreshold1.Dispose();
                        return;
                    }
                    // The blank canvas is sized from the corrected image so that gray values
                    // painted into it later keep their original pixel coordinates.
                    HOperatorSet.GetImageSize(ExpGetGlobalVar_glo_ImageCorrect(), out ImageWidth, out ImageHeight);
                    // Each Dispose right before an out-assignment frees the native object the
                    // variable still holds; the out call replaces the reference, so skipping it
                    // would leave the old object unreleased.
                    ImageMix.Dispose();
                    HOperatorSet.GenImageConst(out ImageMix, "byte", ImageWidth, ImageHeight);
                    SolarRegionInner.Dispose();
                    // Three erosions of the same solar region (radius 1, 10 and 30) define the
                    // edge bands: inner band = erosion 1 minus erosion 10, about 9 pixels wide;
                    // outer band = erosion 1 minus erosion 30, about 29 pixels wide.
                    HOperatorSet.ErosionCircle(ExpGetGlobalVar_glo_SolarRegion(), out SolarRegionInner, 1);
                    SolarRegionOuter.Dispose();
                    HOperatorSet.ErosionCircle(ExpGetGlobalVar_glo_SolarRegion(), out SolarRegionOuter, 10);
                    SolarRegionOuterWide.Dispose();
                    HOperatorSet.ErosionCircle(ExpGetGlobalVar_glo_SolarRegion(), out SolarRegionOuterWide, 30);
                    RegionDifferenceInner.Dispose();
                    HOperatorSet.Difference(SolarRegionInner, SolarRegionOuter, out RegionDifferenceInner);
                    RegionDifferenceOuter.Dispose();
                    HOperatorSet.Difference(SolarRegionInner, SolarRegionOuterWide, out RegionDifferenceOuter);
                    HOperatorSet.GrayFeatures(RegionDifferenceInner, ExpGetGlobalVar_glo_ImageCorrect(), "mean", out FeaturesInner);
                    //内边缘检测
                    ImageReduced
                        .Dispose();
                    // The corrected image is cut down to the inner band, passed through an
                    // identity scaling (gray * 1 + 0), and painted onto the canvas. Inside the
                    // band ImagePaint has the real gray values; everywhere else it keeps the
                    // canvas value.
                    HOperatorSet.ReduceDomain(ExpGetGlobalVar_glo_ImageCorrect(), RegionDifferenceInner, out ImageReduced);
                    ImageScaled.Dispose();
                    HOperatorSet.ScaleImage(ImageReduced, out ImageScaled, 1, 0);
                    ImagePaint.Dispose();
                    HOperatorSet.PaintGray(ImageScaled, ImageMix, out ImagePaint);
                    ContTopRegion.Dispose();
                    // The top and bottom edge contours become filled regions. A 1-wide, 15-high
                    // rectangle dilation then grows them vertically by about 7 rows on each side,
                    // so the strip straddles the edge.
                    HOperatorSet.GenRegionContourXld(ExpGetGlobalVar_glo_TopLineXLD(), out ContTopRegion, "filled");
                    ContBottonRegion.Dispose();
                    HOperatorSet.GenRegionContourXld(ExpGetGlobalVar_glo_BottomLineXLD(), out ContBottonRegion, "filled");
                    ContConectRegion.Dispose();
                    HOperatorSet.Union2(ContTopRegion, ContBottonRegion, out ContConectRegion);
                    ContConectRegionDilation.Dispose();
                    HOperatorSet.DilationRectangle1(ContConectRegion, out ContConectRegionDilation, 1, 15);
                    ImageReduced_Temp.Dispose();
                    HOperatorSet.ReduceDomain(ExpGetGlobalVar_glo_ImageCorrect(), RegionDifferenceOuter, out ImageReduced_Temp);
                    RegionIntersectionIn.Dispose();
                    // Clipping the strip to the solar region keeps only the part on the panel
                    // side. ImageResult is the painted image restricted to that clipped strip.
                    HOperatorSet.Intersection(ContConectRegionDilation, ExpGetGlobalVar_glo_SolarRegion(), out RegionIntersectionIn);
                    ImageResult.Dispose();
                    HOperatorSet.ReduceDomain(ImagePaint, RegionIntersectionIn, out ImageResult);
                    DynThreshold0.Dispose();
                    // The mask is 1 row high and 5 columns wide, so each pixel is compared with
                    // the maximum of a 5-pixel run along the horizontal edge.
                    HOperatorSet.GrayDilationRect(ImageResult, out DynThreshold0, 1, 5);
                    RegionIntersection.Dispose();
                    // With 'not_equal' a pixel is kept when it differs from the local maximum by
                    // at least the threshold; since the maximum is never below the pixel, this
                    // means darker by that amount. Example: threshold 20, pixel 100, neighbourhood
                    // maximum 130 gives a difference of 30, so the pixel is kept.
                    HOperatorSet.DynThreshold(ImageResult, DynThreshold0, out RegionIntersection, ExpGetGlobalVar_alg_EdgeChip_Thr(), "not_equal");
                    RegionDifferenceInner1.Dispose();
                    // Only dark pixels that also lie in the inner band remain candidates.
                    HOperatorSet.Intersection(RegionDifferenceInner, RegionIntersection, out RegionDifferenceInner1);
                    SelectedRegions1.Dispose();
                    // The area limit is the configured area divided by the scale twice, converting
                    // a squared unit to pixels. Example: area 900, scale 3 gives 100 pixels. The
                    // candidates here form one unsplit region, so the test applies to all
                    // candidate pixels together.
                    HOperatorSet.SelectShape(RegionDifferenceInner1, out SelectedRegions1, "area", "and", ExpGetGlobalVar_alg_EdgeChip_Area() / ExpGetGlobalVar_alg_Base_Scale() / ExpGetGlobalVar_alg_Base_Scale(), 99999);
                    SelectedRegions11.Dispose();
                    // 'row' and 'column' are centroid coordinates. This keeps the candidate region
                    // when its centroid row is at least EdgeChip_Width / scale and its centroid
                    // column at least EdgeChip_Height / scale, both capped at 99999.
                    HOperatorSet.SelectShape(RegionDifferenceInner1, out SelectedRegions11, (new HTuple("row")).TupleConcat(
                        "column"), "and", (ExpGetGlobalVar_alg_EdgeChip_Width() / ExpGetGlobalVar_alg_Base_Scale()).TupleConcat(
                        ExpGetGlobalVar_alg_EdgeChip_Height() / ExpGetGlobalVar_alg_Base_Scale()), (new HTuple(99999)).TupleConcat(
                        99999));
                    RegionUnion.Dispose();
                    // Union2 ORs the two selections, so the candidates survive if either the area
                    // test or the centroid test passed.
                    HOperatorSet.Union2(SelectedRegions1, SelectedRegions11, out RegionUnion);

                    RegionDynThresh.Dispose();
                    // Only here are the candidates split into separate components, one per chip.
                    // That set is also shown as the blue 'ResionSet' display region.
                    HOperatorSet.Connection(RegionUnion, out RegionDynThresh);
                    AT_AddExecRegion(RegionDynThresh, "边缘检测_边缘细小缺口", "", "ResionSet", "", 0, "blue");
                    ConnectedRegions32.Dispose();
                    // The clipped top/bottom strip is split into its separate strips for the
                    // per-strip loop below.
                    HOperatorSet.Connection(RegionIntersectionIn, out ConnectedRegions32);
                    ConnectedRegions33.Dispose();
                    // Both horizontal border strips are ordered by the row of their first point,
                    // so index 1 is the top strip and index 2 the bottom one. The loop below expects
                    // at least two components; if there are fewer, SelectObj raises and the
                    // exception path reports a fail.
                    HOperatorSet.SortRegion(ConnectedRegions32, out ConnectedRegions33, "first_point", "true",
                        "row");
                    SortedRegions.Dispose();
                    HOperatorSet.GenEmptyObj(out SortedRegions);
                    {
                        // J runs over 1 and 2, the top and bottom strip in the sorted order.
                        HTuple end_val57 = 2;
                        HTuple step_val57 = 1;
                        for (J = 1; J.Continue(end_val57, step_val57); J = J.TupleAdd(step_val57))
                        {
                            ObjectSelected13.Dispose();
                            HOperatorSet.SelectObj(ConnectedRegions33, out ObjectSelected13, J);
                            // The top strip is moved 2 rows down and the bottom strip 2 rows up.
                            // MoveRegion takes the row offset first and leaves columns unchanged.
                            Shift = 2;
                            if ((int)(new HTuple(J.TupleEqual(2))) != 0)
                            {
                                Shift = -2;
                            }
                            ObjectSelected14.Dispose();
                            HOperatorSet.MoveRegion(ObjectSelected13, out ObjectSelected14, Shift, 0);

                            // Bounding box and centroid of the shifted strip; StripRow, the
                            // centroid row, sets the row window used by the selection below.
                            HOperatorSet.SmallestRectangle1(ObjectSelected14, out StripRow1, out StripColumn1, out StripRow2, out StripColumn2);
                            // 计算面积---中心点------------------------------------------------------
                            HOperatorSet.AreaCenter(ObjectSelected14, out StripArea, out StripRow, out StripColumn);

                            SelectedRegions2.Dispose();
                            // HALCON intersects each candidate component with the strip, so the
                            // output keeps one entry per candidate, and those outside the strip
                            // become empty.
                            HOperatorSet.Intersection(RegionDynThresh, ObjectSelected14, out SelectedRegions2);
                            HOperatorSet.SmallestRectangle1(SelectedRegions2, out HTuple ChipRow1, out HTuple ChipColumn1, out HTuple ChipRow2, out HTuple ChipColumn2);
                            // For the top strip the test is on each region's bottom row ('row2')
                            // in [StripRow-10, StripRow+5]. For the bottom strip it is on the
                            // centroid row in [StripRow-10, StripRow+10].
                            if ((int)(new HTuple(J.TupleEqual(1))) != 0)
                            {
                                SelectedRegions3.Dispose();
                                HOperatorSet.SelectShape(SelectedRegions2, out SelectedRegions3, "row2", "and", StripRow - 10, StripRow + 5);
                            }
                            else
                            {
                                SelectedRegions3.Dispose();
                                HOperatorSet.SelectShape(SelectedRegions2, out SelectedRegions3, "row", "and", StripRow - 10, StripRow + 10);
                            }
                            RegionUnion1.Dispose();
                            // Merging and re-splitting the intersected candidates drops the empty
                            // entries and joins pieces that touch. That leaves one clean component
                            // per chip inside this strip.
                            HOperatorSet.Union1(SelectedRegions2, out RegionUnion1);
                            SelectedRegions2.Dispose();
                            HOperatorSet.Connection(RegionUnion1, out SelectedRegions2);



                            ConnectedRegions34.Dispose();
                            // Each chip is dilated by a radius-8 circle and clipped to the strip,
                            // giving a neighbourhood that contains the chip plus up to 8 pixels
                            // around it. Because both operations keep the object count,
                            // neighbourhood i belongs to chip i.
                            HOperatorSet.DilationCircle(SelectedRegions2, out ConnectedRegions34, 8);
                            ObjectSelected16.Dispose();
                            HOperatorSet.Intersection(ConnectedRegions34, ObjectSelected14, out ObjectSelected16);

                            // Mean gray of each chip and of its neighbourhood, both measured on
                            // the corrected image. The two tuples line up element by element and
                            // are empty when the strip has no chips.
                            HOperatorSet.GrayFeatures(SelectedRegions2, ExpGetGlobalVar_glo_ImageCorrect(), "mean", out GrayMeanInner);
                            HOperatorSet.GrayFeatures(ObjectSelected16, ExpGetGlobalVar_glo_ImageCorrect(), "mean", out GrayMeanOuter);

                            // Outer minus inner mean is tested against 10. Example: neighbourhood
                            // 140, chip 125 gives 15, flag 1 (kept); neighbourhood 130, chip 124
                            // gives 6, flag 0 (dropped).
                            HOperatorSet.TupleSub(GrayMeanOuter, GrayMeanInner, out grayMeanSub);
                            grayMeanSubGreater = grayMeanSub.TupleGreaterEqualElem(10);
                            ObjectSelected17.Dispose();
                            // The 0/1 flags are used as a mask over the chips, so only components
                            // that are at least 10 gray levels darker than their surroundings
                            // continue.
                            select_mask_obj(SelectedRegions2, out ObjectSelected17, grayMeanSubGreater);

                            // Chips that survive from each strip are collected; their order does
                            // not matter, because the collection is only merged with a union
                            // later.
                            HOperatorSet.ConcatObj(ObjectSelected17, SortedRegions, out HObject ExpTmpOutVar_0);
                            SortedRegions.Dispose();
                            SortedRegions = ExpTmpOutVar_0;
                        }
                    }
                    //左右边缘检测
                    ContLefttRegion.Dispose();
                    // The left and right edge contours are filled. A 15-wide, 1-high rectangle
                    // dilation grows them horizontally by about 7 columns each side, and the
                    // result is clipped to the solar region.
                    HOperatorSet.GenRegionContourXld(ExpGetGlobalVar_glo_LeftLineXLD(), out ContLefttRegion, "filled");
                    ContRightRegion.Dispose();
                    HOperatorSet.GenRegionContourXld(ExpGetGlobalVar_glo_RightLineXLD(), out ContRightRegion, "filled");
                    ContUniRegion.Dispose();
                    HOperatorSet.Union2(ContLefttRegion, ContRightRegion, out ContUniRegion);
                    RegionUniion.Dispose();
                    HOperatorSet.DilationRectangle1(ContUniRegion, out RegionUniion, 15, 1);
                    Intersection.Dispose();
                    HOperatorSet.Intersection(RegionUniion, ExpGetGlobalVar_glo_SolarRegion(), out Intersection);
                    ConnectedRegions4.Dispose();
                    HOperatorSet.Connection(Intersection, out ConnectedRegions4);
                    ConnectedRegions35.Dispose();
                    // The vertical strips are ordered by first-point column, so index 1 is the left
                    // strip, and the loop again expects at least two of them.
                    HOperatorSet.SortRegion(ConnectedRegions4, out ConnectedRegions35, "first_point", "true",
                        "column");
                    ImageReduced0.Dispose();
                    HOperatorSet.ReduceDomain(ImagePaint, Intersection, out ImageReduced0);
                    HOperatorSet.GrayFeatures(ConnectedRegions35, ExpGetGlobalVar_glo_ImageCorrect(), "mean",out FeaturesRight);
                    DynThreshold0.Dispose();
                    // The mask here is 5 rows high and 1 column wide, a maximum along the vertical
                    // edge. It uses its own threshold, EdgeChiprRightLeft_Thr, separate from the
                    // top/bottom threshold.
                    HOperatorSet.GrayDilationRect(ImageReduced0, out DynThreshold0, 5, 1);
                    DynThreshold1.Dispose();
                    HOperatorSet.DynThreshold(ImageReduced0, DynThreshold0, out DynThreshold1, ExpGetGlobalVar_alg_EdgeChiprRightLeft_Thr(), "not_equal");
                    RegionIntersection1.Dispose();
                    // As in the top/bottom pass, the dark pixels are kept only inside the inner
                    // band.
                    HOperatorSet.Intersection(RegionDifferenceInner, DynThreshold1, out RegionIntersection1);
                    ConnectedRegions32.Dispose();
                    // Unlike the top/bottom pass, the candidates are split into components before
                    // selection. The area and centroid tests therefore apply to each chip on its
                    // own.
                    HOperatorSet.Connection(RegionIntersection1, out ConnectedRegions32);
                    SelectedRegions11.Dispose();
                    HOperatorSet.SelectShape(ConnectedRegions32, out SelectedRegions11, "area", "and", ExpGetGlobalVar_alg_EdgeChip_Area() / ExpGetGlobalVar_alg_Base_Scale() / ExpGetGlobalVar_alg_Base_Scale(),
                        99999);
                    SelectedRegions1.Dispose();
                    // Same centroid test, but with the limits swapped: centroid column at least
                    // EdgeChip_Height / scale and centroid row at least EdgeChip_Width / scale.
                    HOperatorSet.SelectShape(ConnectedRegions32, out SelectedRegions1, (new HTuple("column")).TupleConcat(
                        "row"), "and", (ExpGetGlobalVar_alg_EdgeChip_Height() / ExpGetGlobalVar_alg_Base_Scale()).TupleConcat(
                        ExpGetGlobalVar_alg_EdgeChip_Width() / ExpGetGlobalVar_alg_Base_Scale()), (new HTuple(99999)).TupleConcat(
                        99999));
                    RegionUniion.Dispose();
                    // Union2 of the two selected sets yields one merged region, which is split
                    // again into components.
                    HOperatorSet.Union2(SelectedRegions11, SelectedRegions1, out RegionUniion);
                    ConnectedRegions33.Dispose();
                    HOperatorSet.Connection(RegionUniion, out ConnectedRegions33);
                    SortedRegions3.Dispose();
                    HOperatorSet.GenEmptyObj(out SortedRegions3);
                    {
                        HTuple end_val152 = 2;
                        HTuple step_val152 = 1;
                        // K runs over 1 and 2, the left and right strip in column order.
                        for (K = 1; K.Continue(end_val152, step_val152); K = K.TupleAdd(step_val152))
                        {
                            ObjectSelected15.Dispose();
                            HOperatorSet.SelectObj(ConnectedRegions35, out ObjectSelected15, K);
                            // The left strip is moved 2 columns right and the right strip 2
                            // columns left; the row offset is 0.
                            Shift = 2;
                            if ((int)(new HTuple(K.TupleEqual(2))) != 0)
                            {
                                Shift = -2;
                            }
                            MoveRegion.Dispose();
                            HOperatorSet.MoveRegion(ObjectSelected15, out MoveRegion, 0, Shift);

                            ObjectSelected17.Dispose();
                            // Eroding with a 1-wide, 10-high rectangle shortens the strip at its
                            // top and bottom ends. ObjectSelected18 holds the end pieces that were
                            // removed, and ObjectSelected17 the shortened middle.
                            HOperatorSet.ErosionRectangle1(MoveRegion, out ObjectSelected17, 1, 10);
                            ObjectSelected18.Dispose();
                            HOperatorSet.Difference(MoveRegion, ObjectSelected17, out ObjectSelected18);
                            HOperatorSet.GrayFeatures(MoveRegion, ExpGetGlobalVar_glo_ImageCorrect(), "mean", out HTuple FeaturesRight1);
                            SelectedRegions2.Dispose();
                            // Each candidate component is intersected with the whole shifted
                            // strip. The union and connection that follow rebuild one component
                            // per chip and drop empty entries.
                            HOperatorSet.Intersection(ConnectedRegions33, MoveRegion, out SelectedRegions2);
                            SelectedRegions3.Dispose();
                            HOperatorSet.Intersection(ConnectedRegions33, ObjectSelected18, out SelectedRegions3);
                            RegionUnion1.Dispose();
                            HOperatorSet.Union1(SelectedRegions2, out RegionUnion1);
                            SelectedRegions2.Dispose();
                            HOperatorSet.Connection(RegionUnion1, out SelectedRegions2);
                            HOperatorSet.CountObj(SelectedRegions2, out HTuple ChipCount);
                            ConnectedRegions34.Dispose();
                            // Same contrast test as the top/bottom pass: each chip against its
                            // radius-8 neighbourhood within the strip, kept when the neighbourhood
                            // is at least 10 gray levels brighter.
                            HOperatorSet.DilationCircle(SelectedRegions2, out ConnectedRegions34, 8);
                            ObjectSelected16.Dispose();
                            HOperatorSet.Intersection(ConnectedRegions34, MoveRegion, out ObjectSelected16);

                            HOperatorSet.GrayFeatures(SelectedRegions2, ExpGetGlobalVar_glo_ImageCorrect(), "mean", out GrayMeanInner);
                            HOperatorSet.GrayFeatures(ObjectSelected16, ExpGetGlobalVar_glo_ImageCorrect(), "mean", out GrayMeanOuter);

                            HOperatorSet.TupleSub(GrayMeanOuter, GrayMeanInner, out grayMeanSub);
                            grayMeanSubGreater = grayMeanSub.TupleGreaterEqualElem(10);
                            ObjectSelected18.Dispose();
                            // ObjectSelected18 is reused here: it now holds the chips that passed
                            // the contrast test, no longer the end pieces.
                            select_mask_obj(SelectedRegions2, out ObjectSelected18, grayMeanSubGreater);
                            ObjectSelected19.Dispose();
                            // Clipping to the shortened strip removes any chip parts lying in the
                            // trimmed top and bottom ends of the vertical strip.
                            HOperatorSet.Intersection(ObjectSelected18, ObjectSelected17, out ObjectSelected19);
                            // The left/right survivors are collected in SortedRegions3, separately
                            // from the top/bottom ones.
                            HOperatorSet.ConcatObj(SortedRegions3, ObjectSelected19, out HObject ExpTmpOutVar_1);
                            SortedRegions3.Dispose();
                            SortedRegions3 = ExpTmpOutVar_1;
                        }
                    }

                    ObjectSelected18.Dispose();
                    // Both passes are merged into one region and split again, so chips near a
                    // corner found by both passes become a single component.
                    HOperatorSet.Union2(SortedRegions, SortedRegions3, out ObjectSelected18);
                    ObjectSelected19.Dispose();
                    HOperatorSet.Connection(ObjectSelected18, out ObjectSelected19);

                    ObjectSelected20.Dispose();
                    // Final filter with the swapped centroid limits: centroid column at least
                    // EdgeChip_Height / scale and centroid row at least EdgeChip_Width / scale.
                    // Chips that pass it decide the result.
                    HOperatorSet.SelectShape(ObjectSelected19, out ObjectSelected20, (new HTuple("column")).TupleConcat(
                        "row"), "and", (ExpGetGlobalVar_alg_EdgeChip_Height() / ExpGetGlobalVar_alg_Base_Scale()).TupleConcat(
                        ExpGetGlobalVar_alg_EdgeChip_Width() / ExpGetGlobalVar_alg_Base_Scale()), (new HTuple(99999)).TupleConcat(
                        99999));
                    HOperatorSet.CountObj(ObjectSelected20, out HTuple Count);

                    // Any remaining chip fails the check; an empty set passes it.
                    if ((int)(new HTuple(Count.TupleGreater(0))) != 0)
                    {
                        ObjectSelected18.Dispose();
                        HOperatorSet.Union2(SortedRegions, SortedRegions3, out ObjectSelected18);
                        ObjectSelected18.Dispose();
                        HOperatorSet.Union2(SortedRegions, SortedRegions3, out ObjectSelected18);
                        ObjectSelected14.Dispose();
                        // The merged chips are dilated by a radius-15 circle for the green
                        // 'ChipRegion' display, so the marking is larger than the chips
                        // themselves.
                        HOperatorSet.DilationCircle(ObjectSelected18, out ObjectSelected14, 15);
                        // Only the smallest centroid row and smallest centroid column are
                        // reported, each scaled back by multiplying by the scale. Example:
                        // smallest row 120 with scale 3 reports 360. The two minima can come from
                        // different chips.
                        HOperatorSet.RegionFeatures(ObjectSelected20, "row", out HTuple Hegiht_TEMP);
                        HOperatorSet.RegionFeatures(ObjectSelected20, "column", out HTuple Width_TEMP);
                        AT_AddExecDataValue("SolorDetect_TALRADOR", "row", "double",
                            (Hegiht_TEMP.TupleMin()) * ExpGetGlobalVar_alg_Base_Scale(),
                            "ChipHeightTemp");
                        AT_AddExecDataValue("SolorDetect_TALRADOR", "column", "double",
                            (Width_TEMP.TupleMin()) * ExpGetGlobalVar_alg_Base_Scale(),
                            "ChipWidthTemp");
                        // Result 0 marks a fail. The chips themselves go to the purple
                        // 'ResionError' display region.
                        AT_AddExecResultBool("SolorDetect_TALRADOR", "DetectEdgeChip", 0, "");
                        AT_AddExecRegion(ObjectSelected20, "缺边-边缘分割", "", "ResionError", "", 0, "purple");
                        AT_AddExecRegion(ObjectSelected14, "边缘缺陷过滤后结果", "", "ChipRegion", "", 0, "green");
                    }
                    else
                    {
                        // Result 1 marks a pass when no chip survives the final filter.
                        AT_AddExecResultBool("SolorDetect_TALRADOR", "DetectEdgeChip", 1, "");
                    }
                }
                catch (HalconException HDevExpDefaultException1)
                {
                    // A HALCON error during detection is logged and recorded as a fail (0) under
                    // the key '评判结果_边缘缺边', with the argument order differing from the other result
                    // calls. It is then passed to AT_ThrowHalconException; if that raises a
                    // HalconException, the outer handler does the cleanup.
                    HDevExpDefaultException1.ToHTuple(out Exception);
                    AT_AddErrorInfor("SolorDetect_TALRADOR", "Exception");
                    AT_AddExecResultBool("评判结果_边缘缺边", "SolorDetect_TALRADOR", 0, "Exception");
                    AT_ThrowHalconException("SolorDetect_TALRADOR", "Exception");
                }
                // Cleanup after a completed detection, or after an inner exception that was not
                // raised again; every object is released once.
                ImageMix.Dispose();
                SolarRegionInner.Dispose();
                SolarRegionOuter.Dispose();
                SolarRegionOuterWide.Dispose();
                RegionDifferenceInner.Dispose();
                RegionDifferenceOuter.Dispose();
                ImageReduced.Dispose();
                ImageScaled.Dispose();
                ImagePaint.Dispose();
                ContTopRegion.Dispose();
                ContBottonRegion.Dispose();
                ContConectRegion.Dispose();
                ContConectRegionDilation.Dispose();
                ImageReduced_Temp.Dispose();
                RegionIntersectionIn.Dispose();
                ImageResult.Dispose();
                DynThreshold0.Dispose();
                RegionIntersection.Dispose();
                RegionDifferenceInner1.Dispose();
                SelectedRegions1.Dispose();
                SelectedRegions11.Dispose();
                RegionUnion.Dispose();
                RegionDynThresh.Dispose();
                ConnectedRegions32.Dispose();
                ConnectedRegions33.Dispose();
                SortedRegions.Dispose();
                ObjectSelected13.Dispose();
                ObjectSelected14.Dispose();
                MoveRegion.Dispose();
                SelectedRegions2.Dispose();
                SelectedRegions3.Dispose();
                RegionUnion1.Dispose();
                ConnectedRegions34.Dispose();
                ObjectSelected16.Dispose();
                ObjectSelected17.Dispose();
                ObjectSelected18.Dispose();
                ObjectSelected19.Dispose();
                ObjectSelected20.Dispose();
                ObjectSelected15.Dispose();
                ContLefttRegion.Dispose();
                ContRightRegion.Dispose();
                ContUniRegion.Dispose();
                RegionUniion.Dispose();
                Intersection.Dispose();
                RegionIntersection1.Dispose();
                ConnectedRegions4.Dispose();
                ConnectedRegions35.Dispose();
                SortedRegions3.Dispose();
                ImageReduced0.Dispose();
                DynThreshold1.Dispose();
            }
            catch (HalconException HDevExpDefaultException)
            {
                // When a HalconException escapes the inner block, all objects are released here
                // and the same exception is raised again to the caller.
                ImageMix.Dispose();
                SolarRegionInner.Dispose();
                SolarRegionOuter.Dispose();
                SolarRegionOuterWide.Dispose();
                RegionDifferenceInner.Dispose();
                RegionDifferenceOuter.Dispose();
                ImageReduced.Dispose();
                ImageScaled.Dispose();
                ImagePaint.Dispose();
                ContTopRegion.Dispose();
                ContBottonRegion.Dispose();
                ContConectRegion.Dispose();
                ContConectRegionDilation.Dispose();
                ImageReduced_Temp.Dispose();
                RegionIntersectionIn.Dispose();
                ImageResult.Dispose();
                DynThreshold0.Dispose();
                RegionIntersection.Dispose();
                RegionDifferenceInner1.Dispose();
                SelectedRegions1.Dispose();
                SelectedRegions11.Dispose();
                RegionUnion.Dispose();
                RegionDynThresh.Dispose();
                ConnectedRegions32.Dispose();
                ConnectedRegions33.Dispose();
                SortedRegions.Dispose();
                ObjectSelected13.Dispose();
                ObjectSelected14.Dispose();
                MoveRegion.Dispose();
                SelectedRegions2.Dispose();
                SelectedRegions3.Dispose();
                RegionUnion1.Dispose();
                ConnectedRegions34.Dispose();
                ObjectSelected16.Dispose();
                ObjectSelected17.Dispose();
                ObjectSelected18.Dispose();
                ObjectSelected19.Dispose();
                ObjectSelected20.Dispose();
                ObjectSelected15.Dispose();
                ContLefttRegion.Dispose();
                ContRightRegion.Dispose();
                ContUniRegion.Dispose();
                RegionUniion.Dispose();
                Intersection.Dispose();
                RegionIntersection1.Dispose();
                ConnectedRegions4.Dispose();
                ConnectedRegions35.Dispose();
                SortedRegions3.Dispose();
                ImageReduced0.Dispose();
                DynThreshold1.Dispose();
                throw HDevExpDefaultException;
            }
        }
    }
}
