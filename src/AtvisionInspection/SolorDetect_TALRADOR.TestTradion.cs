/*
 * Runs a gated chain of solar-cell inspection steps on the global image, times each step, and
 * leaves ho_ImageOri holding either the corrected image or a copy of the raw image. TestTradion
 * calls the steps in a fixed order and gates each one on the result the previous one reports.
 * GenSeachRoi thresholds the raw image to find a bounding rectangle and writes its corners into
 * the shared ROI globals. ImageCorrect reads those globals, estimates the cell's tilt from its
 * border, rotates and rescales the image, and stores the result as glo_ImageCorrect. GenSeachRoi
 * must therefore run before ImageCorrect.
 */
using ClassBase;
using HalconDotNet;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;

namespace AtvisionInspection
{
    public partial class SolorDetect_TALRADOR : ImgProcessBase
    {
        #region 改进版检测方案
        /// <summary>
        /// 激光隐裂检测
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        [Description("激光隐裂")]
        public void TestTradion()
        {
            // Each timing string starts empty so that a step the gating skips still gives an empty
            // segment when the finally block joins them.
            string roiTime = string.Empty;
            string largeBreakTime = string.Empty;
            string emptyTime = string.Empty;
            string posTime = string.Empty;
            string secondLargeBreakTime = string.Empty;
            string brokenBigTime = string.Empty;
            string correctTime = string.Empty;
            string doubleSolorTime = string.Empty;
            string linerTime = string.Empty;
            string brokenTime = string.Empty;
            try
            {
                // One stopwatch is reused for every step: Restart before the step and Stop after
                // it, so each reading covers only that step.
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Restart();
                // When this flag is off, no detection runs and the else branch sets ho_ImageOri to
                // a copy of the raw image.
                if (algorithmVars.Enable_Tradion)
                {
                    // These start at 1, but each is replaced through the out parameter of the call
                    // that fills it before it is tested.
                    HTuple result = 1;
                    HTuple mark = 1;
                    HTuple intersectMark = 1;
                    // This must come first because ImageCorrect builds its working rectangle from
                    // the ROI globals that this call writes.
                    GenSeachRoi();
                    stopWatch.Stop();
                    roiTime = stopWatch.ElapsedMilliseconds.ToString();
                    stopWatch.Restart();
                    DetectLargeBreak(out result);
                    stopWatch.Stop();
                    largeBreakTime = stopWatch.ElapsedMilliseconds.ToString();
                    // From here each stage runs only if the previous one reported 1 or more. When
                    // a stage reports 0 or less, every later stage is skipped and its time string
                    // stays empty.
                    if (result >= 1)
                    {
                        stopWatch.Restart();
                        DetectEmpty(out result);
                        stopWatch.Stop();
                        emptyTime =stopWatch.ElapsedMilliseconds.ToString();
                        if (result >= 1)
                        {
                            stopWatch.Restart();
                            DetectPostion(out mark);
                            
                            stopWatch.Stop();
                            posTime = stopWatch.ElapsedMilliseconds.ToString(); 
                            // Unlike the other gates, this branch continues only when the position
                            // mark is 0 or less.
                            if (mark <= 0)
                            {
                                stopWatch.Restart();
                                DetectLargeBreak(out result);
                                stopWatch.Stop();
                                secondLargeBreakTime = stopWatch.ElapsedMilliseconds.ToString();
                                if (result >= 1)
                                {
                                    stopWatch.Restart();
                                    DetectLargeBreak(out result);
                                    stopWatch.Stop();
                                    brokenBigTime =stopWatch.ElapsedMilliseconds.ToString(); 
                                    if (result >= 1)
                                    {
                                        stopWatch.Restart();
                                        // 检测到电池片，矫正图像
                                        ImageCorrect();
                                        // Location runs right after the correction, and
                                        // correctTime covers both calls.
                                        Location();
                                        stopWatch.Stop();
                                        correctTime = stopWatch.ElapsedMilliseconds.ToString();
                                        stopWatch.Restart();
                                        // 检测是否叠片
                                        DetectDoubleSolor(out intersectMark);
                                        stopWatch.Stop();
                                        doubleSolorTime = stopWatch.ElapsedMilliseconds.ToString();
                                        // Only an exact value of 1 lets the line and breakage
                                        // checks run.
                                        if (intersectMark == 1)
                                        {
                                            stopWatch.Restart();
                                            DetectLineIvert();
                                            stopWatch.Stop();
                                            linerTime = stopWatch.ElapsedMilliseconds.ToString();
                                            // Neither DetectDoubleSolor nor DetectLineIvert writes
                                            // result, so it still holds the value from the
                                            // DetectLargeBreak call inside this branch.
                                            if (result >= 1)
                                            {
                                                stopWatch.Restart();
                                                // The model is built before the three breakage
                                                // checks that follow it.
                                                GenSolarModel();
                                                DetectBroken();
                                                DetectEdgeChip();
                                                BrokenNew();
                                                stopWatch.Stop();
                                                brokenTime = stopWatch.ElapsedMilliseconds.ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    // The old object is released before it is replaced. This copy is taken
                    // whatever point the chain reached, and the finally block checks it
                    // afterwards.
                    ho_ImageOri?.Dispose();
                    ho_ImageOri = glo_ImageCorrect.CopyObj(1, -1);
                }
                else
                {
                    ho_ImageOri?.Dispose();
                    ho_ImageOri = glo_Image.CopyObj(1, -1);
                }
            }
            catch (Exception e)
            {
                // The message is appended between side markers and the combined text is logged.
                // The return still lets the finally block build the timing string and check the
                // image.
                testError = testError + "[-side]" + e.Message + "[/-side]";
                LogUtil.LogError("[TALRADOR]" + testError);
                return;
            }
            finally
            {
                // Each label is joined directly to its millisecond count. For example, roi 3 and
                // largeBreak 5 give "roi3_ochip05_", so a skipped step shows only its label.
                string timeTrad0 = "roi" + roiTime + "_" + "ochip0" + largeBreakTime + "_" + "black:" + emptyTime + "_" + "lack_task:" + posTime + "_";
                string timeTrad1 = "06:" + secondLargeBreakTime + "_" + "12:" + brokenBigTime + "_" + "xsolor:" + correctTime + "_";
                string timeTrad2 = "doublesolor" + doubleSolorTime + "_" + "linerChip" + linerTime + "_" + "ochip" + brokenTime;
                timeTradSignal = timeTrad0 + timeTrad1 + timeTrad2;
                // area defaults to 0, so an invalid object that is never measured falls into the
                // fallback below.
                HTuple area = 0, row, col;
                // The raw image is copied back when ho_ImageOri is invalid or has no positive
                // area. An invalid object is not measured, so the area stays 0.
                if (HalconUtil.IsHObjValid(ho_ImageOri))
                    HOperatorSet.AreaCenter(ho_ImageOri, out area, out row, out col);
                // A region with zero area, such as an empty object, also causes the raw image to
                // be copied back.
                if (area <= 0)
                {
                    ho_ImageOri?.Dispose();
                    ho_ImageOri = glo_Image.CopyObj(1, -1);
                }
            }
        }

        /// <summary>
        /// Finds the search ROI as the axis-parallel bounding rectangle of the background pixels
        /// and publishes its corners through the ROI global setters. HALCON errors are recorded and
        /// then rethrown to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        public void GenSeachRoi()
        {
            // 局部初始化
            HObject ho_Background = null;
            // RectangleMax is created empty up front so that both exit paths can dispose it.
            HObject RectangleMax = null;
            HTuple hv_Row2Sub = new HTuple();
            HTuple hv_Col1Sub = new HTuple();
            HTuple hv_Row1Sub = new HTuple();
            HTuple hv_Col2Sub = new HTuple();
            HTuple hv_Exception = null;

            // 初始化
            HOperatorSet.GenEmptyObj(out ho_Background);
            HOperatorSet.GenEmptyObj(out RectangleMax);
            try
            {
                try
                {
                    // Threshold replaces ho_Background through its out parameter, so the empty
                    // object made above is released first.
                    ho_Background.Dispose();
                    {
                        // The flag picks the grey range treated as background: 0–10 for a dark
                        // background, 240–255 for a bright one.
                        if (algorithmVars.Enable_BlackGroud)
                        {
                            HOperatorSet.Threshold(ExpGetGlobalVar_glo_Image(), out ho_Background, 0, 10);
                        }
                        else
                        {
                            HOperatorSet.Threshold(ExpGetGlobalVar_glo_Image(), out ho_Background, 240, 255);
                        }
                            
                    }
                    ///SmallestRectangle1(Region, Row1, Column1, Row2, Column2) 
                    ///获取区域的平行外接矩形。
                    HOperatorSet.SmallestRectangle1(ho_Background, out hv_Row1Sub, out hv_Col1Sub,
                        out hv_Row2Sub, out hv_Col2Sub);
                    // Row values go into the X setters and column values into the Y setters.
                    // ImageCorrect passes them back to GenRectangle1 in the same row-then-column
                    // order, so the rectangle comes out the same.
                    ExpSetGlobalVar_alg_ROI_LeftX(hv_Row1Sub);
                    ExpSetGlobalVar_alg_ROI_LeftY(hv_Col1Sub);
                    ExpSetGlobalVar_alg_ROI_RightX(hv_Row2Sub);
                    ExpSetGlobalVar_alg_ROI_RightY(hv_Col2Sub);
                    ///GenRectangle1(Rectangle, Row1, Row2, Column1, Column2)
                    ///生成矩形区域。
                    RectangleMax.Dispose();
                    // The rectangle is rebuilt from the globals just written, so it matches what
                    // ImageCorrect will later build from them.
                    HOperatorSet.GenRectangle1(out RectangleMax, ExpGetGlobalVar_alg_ROI_LeftX(),
                        ExpGetGlobalVar_alg_ROI_LeftY(), ExpGetGlobalVar_alg_ROI_RightX(), ExpGetGlobalVar_alg_ROI_RightY());
                }
                catch (HalconException HDevExpDefaultException1)
                {
                    // The HALCON error is turned into a tuple, recorded as error information and
                    // as a failed result (0), and then passed on to AT_ThrowHalconException.
                    HDevExpDefaultException1.ToHTuple(out hv_Exception);
                    AT_AddErrorInfor("execName", hv_Exception);
                    AT_AddExecResultBool("result", "execName", 0, hv_Exception);

                    AT_ThrowHalconException("execName", hv_Exception);
                }
                // On the normal path both local objects are released before returning. Only the
                // ROI globals outlive this call.
                ho_Background.Dispose();
                RectangleMax.Dispose();
                return;
            }
            catch (HalconException HDevExpDefaultException)
            {
                // Locals are released before the exception moves up to TestTradion, whose catch
                // records its message.
                ho_Background.Dispose();
                RectangleMax.Dispose();



                throw HDevExpDefaultException;
            }
        }

        /// <summary>
        /// 根据电池片边界校正倾斜并缩放，得到矫正后的图像
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [HandleProcessCorruptedStateExceptions]
        [SecurityCritical]
        public void ImageCorrect()
        {
            // ho_ImageCrop is the only iconic local that is neither pre-created nor disposed here;
            // it is handed to ExpSetGlobalVar_glo_ImageCorrect.
            HObject ho_ImageCrop = null;
            HObject ho_RectangleMax = null, ho_Regions = null, ho_RegionIntersection = null;
            HObject ho_RegionFillUp = null, ho_ConnectedRegions1 = null, ho_SelectedRegions1 = null;
            HObject ho_RegionClosing = null, ho_ConnectedRegions2 = null, ho_SelectedRegions2 = null;
            HObject ho_RegionBorder = null, ho_RegionLines1 = null, ho_RegionLines2 = null;
            HObject ho_Cross1 = null, ho_Cross2 = null, ho_CrossConnected1 = null, ho_CrossConnected2 = null;
            HObject ho_ImageRotate1 = null, ho_Regions1 = null, ho_RegionFillUp1 = null;
            HObject ho_ConnectedRegions3 = null, ho_SelectedRegions3 = null, ho_RegionOpening1 = null;
            HObject ho_RegionOpening2 = null, ho_ConnectedRegions4 = null, ho_SelectedRegions4 = null;
            HObject ho_RegionClosing1 = null, ho_ImageZoom = null, ho_RectangleZoom = null, ho_Image1 = null;

            // Local control variables 
            HTuple hv_BorderArea = new HTuple(), hv_BorderRow = new HTuple(), hv_BorderColumn = new HTuple();
            HTuple hv_AreaCenter1 = new HTuple(), hv_Row1 = new HTuple(), hv_Column1 = new HTuple();
            HTuple hv_AreaCenter2 = new HTuple(), hv_Row2 = new HTuple(), hv_Column2 = new HTuple();
            HTuple hv_Phi = new HTuple(), hv_RotatePhi = new HTuple();
            HTuple hv_RotImageWidth = new HTuple(), hv_RotImageHeight = new HTuple();
            HTuple hv_MarkR = new HTuple(), hv_MarkC = new HTuple(), hv_Phi1 = new HTuple();
            HTuple hv_Bkx = new HTuple(), hv_Bky = new HTuple(), hv_Scale = new HTuple();
            HTuple hv_LengthExemine = new HTuple(), hv_HeightExemine = new HTuple();
            HTuple hv_Exception = null;
            // Initialize local and output iconic variables 
            HOperatorSet.GenEmptyObj(out ho_RectangleMax);
            HOperatorSet.GenEmptyObj(out ho_Regions);
            HOperatorSet.GenEmptyObj(out ho_RegionIntersection);
            HOperatorSet.GenEmptyObj(out ho_RegionFillUp);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions1);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions1);
            HOperatorSet.GenEmptyObj(out ho_RegionClosing);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions2);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions2);
            HOperatorSet.GenEmptyObj(out ho_RegionBorder);
            HOperatorSet.GenEmptyObj(out ho_RegionLines1);
            HOperatorSet.GenEmptyObj(out ho_RegionLines2);
            HOperatorSet.GenEmptyObj(out ho_Cross1);
            HOperatorSet.GenEmptyObj(out ho_Cross2);
            HOperatorSet.GenEmptyObj(out ho_CrossConnected1);
            HOperatorSet.GenEmptyObj(out ho_CrossConnected2);
            HOperatorSet.GenEmptyObj(out ho_ImageRotate1);
            HOperatorSet.GenEmptyObj(out ho_Regions1);
            HOperatorSet.GenEmptyObj(out ho_RegionFillUp1);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions3);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions3);
            HOperatorSet.GenEmptyObj(out ho_RegionOpening1);
            HOperatorSet.GenEmptyObj(out ho_RegionOpening2);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions4);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions4);
            HOperatorSet.GenEmptyObj(out ho_RegionClosing1);
            HOperatorSet.GenEmptyObj(out ho_ImageZoom);
            HOperatorSet.GenEmptyObj(out ho_RectangleZoom);
            HOperatorSet.GenEmptyObj(out ho_Image1);

            try
            {
                try
                {
                    ho_RectangleMax.Dispose();
                    // This rectangle comes from the ROI globals that GenSeachRoi set, so it limits
                    // segmentation to the area found there.
                    HOperatorSet.GenRectangle1(out ho_RectangleMax, ExpGetGlobalVar_alg_ROI_LeftX(),
                        ExpGetGlobalVar_alg_ROI_LeftY(), ExpGetGlobalVar_alg_ROI_RightX(), ExpGetGlobalVar_alg_ROI_RightY());
                    ho_Regions.Dispose();
                    // The cell is segmented as the pixels whose grey values lie between the two
                    // configured thresholds, then clipped to the ROI.
                    HOperatorSet.Threshold(ExpGetGlobalVar_glo_Image(), out ho_Regions, ExpGetGlobalVar_alg_Correct_Thr(),
                        ExpGetGlobalVar_alg_Location_Thr());
                    ho_RegionIntersection.Dispose();
                    HOperatorSet.Intersection(ho_Regions, ho_RectangleMax, out ho_RegionIntersection);
                    ///填充区域
                    ho_RegionFillUp.Dispose();
                    HOperatorSet.FillUp(ho_RegionIntersection, out ho_RegionFillUp);
                    ///返回区域的分量
                    ho_ConnectedRegions1.Dispose();
                    HOperatorSet.Connection(ho_RegionFillUp, out ho_ConnectedRegions1);
                    ho_SelectedRegions1.Dispose();
                    // The "max_area" mode keeps the single largest connected component, which is
                    // treated as the cell.
                    HOperatorSet.SelectShapeStd(ho_ConnectedRegions1, out ho_SelectedRegions1, "max_area", 70);
                    ho_RegionClosing.Dispose();
                    // A 200-wide, 50-high closing bridges gaps, mostly horizontal ones, before the
                    // largest component is picked again.
                    HOperatorSet.ClosingRectangle1(ho_SelectedRegions1, out ho_RegionClosing, 200, 50);
                    ho_ConnectedRegions2.Dispose();
                    HOperatorSet.Connection(ho_RegionClosing, out ho_ConnectedRegions2);
                    ho_SelectedRegions2.Dispose();
                    HOperatorSet.SelectShapeStd(ho_ConnectedRegions2, out ho_SelectedRegions2, "max_area", 70);
                    ///电池片边界
                    ho_RegionBorder.Dispose();
                    HOperatorSet.Boundary(ho_SelectedRegions2, out ho_RegionBorder, StringTable.ResourceStrings.KX0HrYNeb(2618));
                    // The boundary's centroid column is used to place the two probe lines.
                    HOperatorSet.AreaCenter(ho_RegionBorder, out hv_BorderArea, out hv_BorderRow, out hv_BorderColumn);
                    ///在中心两侧各画一条竖线，与边界求交点
                    ho_RegionLines1.Dispose();
                    // Two vertical lines spanning rows 0 to 1500, at 200 columns either side of
                    // the centroid, cross the border. With the centroid at column 1000 they sit at
                    // 800 and 1200. Border points below row 1500 are not probed.
                    HOperatorSet.GenRegionLine(out ho_RegionLines1, 0, hv_BorderColumn - 200, 1500, hv_BorderColumn - 200);
                    ho_RegionLines2.Dispose();
                    HOperatorSet.GenRegionLine(out ho_RegionLines2, 0, hv_BorderColumn + 200, 1500, hv_BorderColumn + 200);
                    ho_Cross1.Dispose();
                    HOperatorSet.Intersection(ho_RegionLines1, ho_RegionBorder, out ho_Cross1);
                    ho_Cross2.Dispose();
                    HOperatorSet.Intersection(ho_RegionLines2, ho_RegionBorder, out ho_Cross2);
                    ho_CrossConnected1.Dispose();
                    HOperatorSet.Connection(ho_Cross1, out ho_CrossConnected1);
                    ho_CrossConnected2.Dispose();
                    HOperatorSet.Connection(ho_Cross2, out ho_CrossConnected2);
                    // Each crossing set is split into components, and the first component of each
                    // gives the point used for the tilt.
                    HOperatorSet.AreaCenter(ho_CrossConnected1, out hv_AreaCenter1, out hv_Row1, out hv_Column1);
                    HOperatorSet.AreaCenter(ho_CrossConnected2, out hv_AreaCenter2, out hv_Row2, out hv_Column2);
                    // If either line misses the border, TupleSelect(0) raises a HalconException,
                    // which the catch below handles. As an example, a 4-row difference across the
                    // 400 columns gives an angle of about 0.57 degrees in magnitude.
                    HOperatorSet.LineOrientation(hv_Row1.TupleSelect(0), hv_Column1.TupleSelect(0),
                        hv_Row2.TupleSelect(0), hv_Column2.TupleSelect(0), out hv_Phi);
                    // The image is rotated by the negated angle to level that edge.
                    hv_RotatePhi = 0 - hv_Phi;
                    ho_ImageRotate1.Dispose();
                    // RotateImage expects degrees, so the radian angle is converted first.
                    HOperatorSet.RotateImage(ExpGetGlobalVar_glo_Image(), out ho_ImageRotate1, hv_RotatePhi.TupleDeg(), 
                        "constant");
                    ho_Regions1.Dispose();
                    // The rotated image is segmented again with the same thresholds, because the
                    // earlier regions still describe the tilted cell.
                    HOperatorSet.Threshold(ho_ImageRotate1, out ho_Regions1, ExpGetGlobalVar_alg_Correct_Thr(),
                        ExpGetGlobalVar_alg_Location_Thr());
                    ///填充区域
                    ho_RegionFillUp1.Dispose();
                    HOperatorSet.FillUp(ho_Regions1, out ho_RegionFillUp1);
                    ///返回区域的分量
                    ho_ConnectedRegions3.Dispose();
                    HOperatorSet.Connection(ho_RegionFillUp1, out ho_ConnectedRegions3);
                    ho_SelectedRegions3.Dispose();
                    HOperatorSet.SelectShapeStd(ho_ConnectedRegions3, out ho_SelectedRegions3, "max_area", 70);
                    ho_RegionOpening1.Dispose();
                    // Opening with 1×20 and then 20×1 removes parts less than 20 rows tall and
                    // then parts less than 20 columns wide.
                    HOperatorSet.OpeningRectangle1(ho_SelectedRegions3, out ho_RegionOpening1, 1, 20);
                    ho_RegionOpening2.Dispose();
                    HOperatorSet.OpeningRectangle1(ho_RegionOpening1, out ho_RegionOpening2, 20, 1);
                    ho_ConnectedRegions4.Dispose();
                    HOperatorSet.Connection(ho_RegionOpening2, out ho_ConnectedRegions4);
                    ho_SelectedRegions4.Dispose();
                    HOperatorSet.SelectShapeStd(ho_ConnectedRegions4, out ho_SelectedRegions4, "max_area", 70);
                    ///矩形闭合算子闭合一个区域。
                    ho_RegionClosing1.Dispose();
                    // A 1×25 closing fills vertical gaps, and the 1×330 opening then removes any
                    // part shorter than 330 rows. The largest remaining component is kept.
                    HOperatorSet.ClosingRectangle1(ho_SelectedRegions4, out ho_RegionClosing1, 1, 25);
                    ///矩形开
                    ho_RegionOpening1.Dispose();
                    HOperatorSet.OpeningRectangle1(ho_RegionClosing1, out ho_RegionOpening1, 1, 330);
                    ho_ConnectedRegions4.Dispose();
                    HOperatorSet.Connection(ho_RegionOpening1, out ho_ConnectedRegions4);
                    ho_SelectedRegions4.Dispose();
                    HOperatorSet.SelectShapeStd(ho_ConnectedRegions4, out ho_SelectedRegions4, "max_area", 70);
                    ///矩形闭合算子闭合一个区域。
                    ho_Regions1.Dispose();
                    // ho_Regions1 is reused for the final 50×50 closing, so its earlier threshold
                    // result is released first.
                    HOperatorSet.ClosingRectangle1(ho_SelectedRegions4, out ho_Regions1, 50, 50);
                    ///获取旋转后图片的尺寸
                    HOperatorSet.GetImageSize(ho_ImageRotate1, out hv_RotImageWidth, out hv_RotImageHeight);
                    ///计算最小外接矩形(最小面积)
                    HOperatorSet.SmallestRectangle2(ho_Regions1, out hv_MarkR, out hv_MarkC,
                        out hv_Phi1, out hv_Bkx, out hv_Bky);
                    // When the rectangle's axis is within 85 degrees of horizontal, Bkx is treated
                    // as the horizontal half-length. For example, half-lengths of 800 and 400 at
                    // an angle of 0 give a scale of 2.
                    if ((int)new HTuple(((hv_Phi1.TupleAbs()).TupleDeg()).TupleLess(85)) != 0)
                    {
                        hv_Scale = hv_Bkx / hv_Bky;
                    }
                    else
                    {
                        hv_Scale = hv_Bky / hv_Bkx;
                    }
                    ///缩放图像, 获取缩放 factor 后的图像
                    ho_ImageZoom.Dispose();
                    // Only the height is scaled (the width factor is 1). With a scale of 2, the
                    // cell's 400-row half-height becomes 800 and matches its half-width.
                    HOperatorSet.ZoomImageFactor(ho_ImageRotate1, out ho_ImageZoom, 1, hv_Scale,
                        "constant");
                    ///Region 域的缩放
                    ho_RectangleZoom.Dispose();
                    // The ROI rectangle gets the same factors, so it still lines up with the
                    // zoomed image.
                    HOperatorSet.ZoomRegion(ho_RectangleMax, out ho_RectangleZoom, 1, hv_Scale);
                    ///通过区域缩小图像的域
                    ho_Image1.Dispose();
                    HOperatorSet.ReduceDomain(ho_ImageZoom, ho_RectangleZoom, out ho_Image1);
                    // Reducing the domain does not change the image size, so this reads the full
                    // zoomed height. The crop that follows starts at 0,0 with the rotated width,
                    // which is unchanged because the width factor is 1.
                    HOperatorSet.GetImageSize(ho_Image1, out hv_LengthExemine, out hv_HeightExemine);
                    ///剪切出图像的长方形部分
                    HOperatorSet.CropPart(ho_Image1, out ho_ImageCrop, 0, 0, hv_RotImageWidth, hv_HeightExemine);
                    // The cropped image becomes glo_ImageCorrect, which TestTradion copies into
                    // ho_ImageOri after the chain.
                    ExpSetGlobalVar_glo_ImageCorrect(ho_ImageCrop);
                }
                catch (HalconException HDevExpDefaultException1)
                {
                    // Failures are recorded under a fixed label and passed to
                    // AT_ThrowHalconException. The outer catch releases every object and rethrows.
                    HDevExpDefaultException1.ToHTuple(out hv_Exception);
                    AT_AddErrorInfor(StringTable.ResourceStrings.KX0HrYNeb(2646), hv_Exception);
                    AT_AddExecResultBool("result", StringTable.ResourceStrings.KX0HrYNeb(2646), 0, hv_Exception);

                    AT_ThrowHalconException(StringTable.ResourceStrings.KX0HrYNeb(2646), hv_Exception);
                }

                // On success every intermediate object is released, but ho_ImageCrop is not, since
                // it was handed to the global setter.
                ho_RectangleMax.Dispose();
                ho_Regions.Dispose();
                ho_RegionIntersection.Dispose();
                ho_RegionFillUp.Dispose();
                ho_ConnectedRegions1.Dispose();
                ho_SelectedRegions1.Dispose();
                ho_RegionClosing.Dispose();
                ho_ConnectedRegions2.Dispose();
                ho_SelectedRegions2.Dispose();
                ho_RegionBorder.Dispose();
                ho_RegionLines1.Dispose();
                ho_RegionLines2.Dispose();
                ho_Cross1.Dispose();
                ho_Cross2.Dispose();
                ho_CrossConnected1.Dispose();
                ho_CrossConnected2.Dispose();
                ho_ImageRotate1.Dispose();
                ho_Regions1.Dispose();
                ho_RegionFillUp1.Dispose();
                ho_ConnectedRegions3.Dispose();
                ho_SelectedRegions3.Dispose();
                ho_RegionOpening1.Dispose();
                ho_RegionOpening2.Dispose();
                ho_ConnectedRegions4.Dispose();
                ho_SelectedRegions4.Dispose();
                ho_RegionClosing1.Dispose();
                ho_ImageZoom.Dispose();
                ho_RectangleZoom.Dispose();
                ho_Image1.Dispose();

                return;

            }
            catch (HalconException HDevExpDefaultException)
            {
                // The failure path releases the same objects before rethrowing to TestTradion.
                ho_RectangleMax.Dispose();
                ho_Regions.Dispose();
                ho_RegionIntersection.Dispose();
                ho_RegionFillUp.Dispose();
                ho_ConnectedRegions1.Dispose();
                ho_SelectedRegions1.Dispose();
                ho_RegionClosing.Dispose();
                ho_ConnectedRegions2.Dispose();
                ho_SelectedRegions2.Dispose();
                ho_RegionBorder.Dispose();
                ho_RegionLines1.Dispose();
                ho_RegionLines2.Dispose();
                ho_Cross1.Dispose();
                ho_Cross2.Dispose();
                ho_CrossConnected1.Dispose();
                ho_CrossConnected2.Dispose();
                ho_ImageRotate1.Dispose();
                ho_Regions1.Dispose();
                ho_RegionFillUp1.Dispose();
                ho_ConnectedRegions3.Dispose();
                ho_SelectedRegions3.Dispose();
                ho_RegionOpening1.Dispose();
                ho_RegionOpening2.Dispose();
                ho_ConnectedRegions4.Dispose();
                ho_SelectedRegions4.Dispose();
                ho_RegionClosing1.Dispose();
                ho_ImageZoom.Dispose();
                ho_RectangleZoom.Dispose();
                ho_Image1.Dispose();

                throw HDevExpDefaultException;
            }
        }
        #endregion
    }


}
