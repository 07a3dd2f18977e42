/*
 * Runs one inspection step over the class's shared globals. It reads the corrected image
 * glo_ImageCorrect, the region glo_SolarRegion and the switch alg_InnerHide_Enable, and it writes
 * alg_InnerHide_Ero just before using it. Inside the eroded region, the image goes through a
 * Gaussian curvature response, smoothing and contrast emphasis, then through gray morphology with
 * two 5x5 structuring images, one for each diagonal. Candidates from a fixed threshold choose an
 * offset, and a second threshold at their mean gray plus that offset gives the final components.
 * Outcomes and HALCON errors are recorded through the inherited AT_ helpers, and the outer handler
 * releases every object before rethrowing any HalconException that escapes.
 */
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using ClassBase;
using HalconDotNet;

namespace AtvisionInspection
{
    public partial class SolorDetect_TALRADOR : ImgProcessBase
    {
        /// <summary>
        /// Detects hidden cracks inside the eroded cell region of glo_ImageCorrect and reports a
        /// flag and display regions. NoInlining keeps MethodBase.GetCurrentMethod() resolving to
        /// this method, so every result, region and error entry is tagged
        /// "AtvisionInspection.SolorDetect_TALRADOR.DetectInnerHideCrack".
        /// </summary>
        [Description("DebugBase，InnerHideCrack_内部隐裂")]
        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DetectInnerHideCrack()
        {
            // Every image and region the pipeline can create is declared up front, so each cleanup
            // block on every exit path can name all of them.
            HObject rgb_Img = null;
            HObject rgb_H_Img = null;
            HObject image_HoleMean = null;
            HObject image_H_SubMean = null;
            HObject region_H_Threshold = null;
            HObject region_H_Dilation = null;
            HObject image_B_ChannelMean = null;
            HObject image_B_SubMean = null;
            HObject image_B_Threshold = null;
            HObject region_B_Dilation = null;
            HObject gray_Image_Erosion = null;
            HObject image_GrayscaleDerivative = null;
            HObject image_ScaleMax = null;
            HObject image_Median = null;
            HObject image_Emphasize = null;
            HObject image_ImageReduced = null;
            HObject image_GenImageHat = null;
            HObject image_GenImageAntiHat = null;
            HObject image_GrayBothat = null;
            HObject image_GrayBothat_ScaleMax = null;
            HObject region_GrayBothat_Threshold = null;
            HObject image_GrayBothat_TopHat = null;
            HObject image_GrayBothat_BotHat = null;
            HObject image_Sub = null;
            HObject image_Mean = null;
            HObject image_Mean_Med = null;
            HObject image_AddImage = null;
            HObject image_GrayOpening = null;
            HObject image_GrayOpening_Med = null;
            HObject image_Sub_AddImage = null;
            HObject image_Sub_Threshold = null;
            HObject region_Sub_Connection = null;
            HObject region_Sub_SelectShape = null;
            HObject region_Intensity_Threshold = null;
            HObject region_Intensity_Connection = null;
            HObject region_Intensity_SelectShape = null;
            HObject region_Dilation = null;
            // Control tuples: loop counters for the structuring images, the candidate count and
            // threshold offset, and measurements from the final regions. hv_Exception receives the
            // error tuple in the inner handler.
            HTuple hv_Index = new HTuple();
            HTuple hv_HatSize = new HTuple();
            HTuple hv_End = new HTuple();
            HTuple hv_Step = new HTuple();
            HTuple hv_CandidateNum = new HTuple();
            HTuple hv_ThresholdOffset = new HTuple();
            HTuple hv_Mean = new HTuple();
            HTuple hv_Deviation = new HTuple();
            HTuple hv_Area = new HTuple();
            HTuple hv_Row = new HTuple();
            HTuple hv_Column = new HTuple();
            HTuple hv_MinH = new HTuple();
            HTuple hv_MaxH = new HTuple();
            HTuple hv_RangeH = new HTuple();
            HTuple hv_Min = new HTuple();
            HTuple hv_Max = new HTuple();
            HTuple hv_Range = new HTuple();
            HTuple hv_Exception = new HTuple();
            // Each variable gets a valid empty object before the try. If an operator throws
            // partway through, the handlers can dispose all of them without tracking which ones
            // were already produced, and no Dispose call acts on null.
            HOperatorSet.GenEmptyObj(out rgb_Img);
            HOperatorSet.GenEmptyObj(out rgb_H_Img);
            HOperatorSet.GenEmptyObj(out image_HoleMean);
            HOperatorSet.GenEmptyObj(out image_H_SubMean);
            HOperatorSet.GenEmptyObj(out region_H_Threshold);
            HOperatorSet.GenEmptyObj(out region_H_Dilation);
            HOperatorSet.GenEmptyObj(out image_B_ChannelMean);
            HOperatorSet.GenEmptyObj(out image_B_SubMean);
            HOperatorSet.GenEmptyObj(out image_B_Threshold);
            HOperatorSet.GenEmptyObj(out region_B_Dilation);
            HOperatorSet.GenEmptyObj(out gray_Image_Erosion);
            HOperatorSet.GenEmptyObj(out image_GrayscaleDerivative);
            HOperatorSet.GenEmptyObj(out image_ScaleMax);
            HOperatorSet.GenEmptyObj(out image_Median);
            HOperatorSet.GenEmptyObj(out image_Emphasize);
            HOperatorSet.GenEmptyObj(out image_ImageReduced);
            HOperatorSet.GenEmptyObj(out image_GenImageHat);
            HOperatorSet.GenEmptyObj(out image_GenImageAntiHat);
            HOperatorSet.GenEmptyObj(out image_GrayBothat);
            HOperatorSet.GenEmptyObj(out image_GrayBothat_ScaleMax);
            HOperatorSet.GenEmptyObj(out region_GrayBothat_Threshold);
            HOperatorSet.GenEmptyObj(out image_GrayBothat_TopHat);
            HOperatorSet.GenEmptyObj(out image_GrayBothat_BotHat);
            HOperatorSet.GenEmptyObj(out image_Sub);
            HOperatorSet.GenEmptyObj(out image_Mean);
            HOperatorSet.GenEmptyObj(out image_Mean_Med);
            HOperatorSet.GenEmptyObj(out image_AddImage);
            HOperatorSet.GenEmptyObj(out image_GrayOpening);
            HOperatorSet.GenEmptyObj(out image_GrayOpening_Med);
            HOperatorSet.GenEmptyObj(out image_Sub_AddImage);
            HOperatorSet.GenEmptyObj(out image_Sub_Threshold);
            HOperatorSet.GenEmptyObj(out region_Sub_Connection);
            HOperatorSet.GenEmptyObj(out region_Sub_SelectShape);
            HOperatorSet.GenEmptyObj(out region_Intensity_Threshold);
            HOperatorSet.GenEmptyObj(out region_Intensity_Connection);
            HOperatorSet.GenEmptyObj(out region_Intensity_SelectShape);
            HOperatorSet.GenEmptyObj(out region_Dilation);
            // The outer try exists so that a HalconException escaping the inner handler or its
            // cleanup still releases every object before it propagates.
            try
            {
                // The inner try turns HALCON failures in the detection itself into an error entry
                // and a result flag of 0.
                try
                {
                    // Enable is read as a tuple, and any value of 0 or below skips detection. That
                    // path records flag 1 with an INFO message, adds no region, and only releases
                    // the empty objects created above.
                    if ((int)new HTuple(ExpGetGlobalVar_alg_InnerHide_Enable().TupleLessEqual(0)) != 0)
                    {
                        AT_AddExecResultBool(MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name, new HTuple(), 1, "INFO_内部隐裂检测Enable关闭");
                        rgb_Img.Dispose();
                        rgb_H_Img.Dispose();
                        image_HoleMean.Dispose();
                        image_H_SubMean.Dispose();
                        region_H_Threshold.Dispose();
                        region_H_Dilation.Dispose();
                        image_B_ChannelMean.Dispose();
                        image_B_SubMean.Dispose();
                        image_B_Threshold.Dispose();
                        region_B_Dilation.Dispose();
                        gray_Image_Erosion.Dispose();
                        image_GrayscaleDerivative.Dispose();
                        image_ScaleMax.Dispose();
                        image_Median.Dispose();
                        image_Emphasize.Dispose();
                        image_ImageReduced.Dispose();
                        image_GenImageHat.Dispose();
                        image_GenImageAntiHat.Dispose();
                        image_GrayBothat.Dispose();
                        image_GrayBothat_ScaleMax.Dispose();
                        region_GrayBothat_Threshold.Dispose();
                        image_GrayBothat_TopHat.Dispose();
                        image_GrayBothat_BotHat.Dispose();
                        image_Sub.Dispose();
                        image_Mean.Dispose();
                        image_Mean_Med.Dispose();
                        image_AddImage.Dispose();
                        image_GrayOpening.Dispose();
                        image_GrayOpening_Med.Dispose();
                        image_Sub_AddImage.Dispose();
                        image_Sub_Threshold.Dispose();
                        region_Sub_Connection.Dispose();
                        region_Sub_SelectShape.Dispose();
                        region_Intensity_Threshold.Dispose();
                        region_Intensity_Connection.Dispose();
                        region_Intensity_SelectShape.Dispose();
                        region_Dilation.Dispose();
                    }
                    else
                    {
                        // From here on, each operator call is preceded by disposing the variable
                        // it writes. The previous HALCON object is released at once rather than
                        // left behind when the out parameter replaces the reference.
                        rgb_Img.Dispose();
                        HOperatorSet.MeanImage(ExpGetGlobalVar_glo_ImageCorrect(), out rgb_Img, 2, 2);
                        rgb_H_Img.Dispose();
                        HOperatorSet.MeanImage(ExpGetGlobalVar_glo_ImageCorrect(), out rgb_H_Img, 9, 9);
                        image_HoleMean.Dispose();
                        HOperatorSet.MeanImage(ExpGetGlobalVar_glo_ImageCorrect(), out image_HoleMean, 60, 60);
                        image_H_SubMean.Dispose();
                        HOperatorSet.SubImage(rgb_H_Img, image_HoleMean, out image_H_SubMean, 6, 0);
                        region_H_Threshold.Dispose();
                        HOperatorSet.Threshold(image_H_SubMean, out region_H_Threshold, 50, 255);
                        HOperatorSet.DilationCircle(region_H_Threshold, out HObject ho_RegionDilation, ExpGetGlobalVar_alg_InnerHide_Dil());
                        region_H_Threshold.Dispose();
                        region_H_Threshold = ho_RegionDilation;
                        image_B_ChannelMean.Dispose();
                        HOperatorSet.MeanImage(ExpGetGlobalVar_glo_ImageCorrect(), out image_B_ChannelMean, 9, 9);
                        image_B_SubMean.Dispose();
                        HOperatorSet.MeanImage(ExpGetGlobalVar_glo_ImageCorrect(), out image_B_SubMean, 30, 30);
                        image_H_SubMean.Dispose();
                        HOperatorSet.SubImage(image_B_SubMean, image_B_ChannelMean, out image_H_SubMean, 6, 0);
                        region_B_Dilation.Dispose();
                        HOperatorSet.Threshold(image_H_SubMean, out region_B_Dilation, 140, 255);
                        HOperatorSet.DilationCircle(region_B_Dilation, out HObject ho_RegionDilation2, 15);
                        region_B_Dilation.Dispose();
                        region_B_Dilation = ho_RegionDilation2;
                        // The global is overwritten with 20 right before it is read. The erosion
                        // radius is therefore fixed at 20 whatever value was stored, and any later
                        // reader of alg_InnerHide_Ero sees 20.
                        ExpSetGlobalVar_alg_InnerHide_Ero(20);
                        gray_Image_Erosion.Dispose();
                        // Shrinking glo_SolarRegion by a circle of radius 20 excludes every pixel
                        // within 20 of its border from the domain used by all later steps.
                        HOperatorSet.ErosionCircle(ExpGetGlobalVar_glo_SolarRegion(), out gray_Image_Erosion, ExpGetGlobalVar_alg_InnerHide_Ero());
                        image_GrayscaleDerivative.Dispose();
                        // DerivateGauss with sigma 3 and "mean" yields the mean curvature of the
                        // smoothed gray values as a real-valued image, which responds to ridges
                        // and valleys in brightness.
                        HOperatorSet.DerivateGauss(ExpGetGlobalVar_glo_ImageCorrect(), out image_GrayscaleDerivative, 3, "mean");
                        image_ScaleMax.Dispose();
                        // ScaleImageMax maps the response's minimum and maximum to 0 and 255 and
                        // returns a byte image. This fixes the 0 to 255 range that every later
                        // threshold and offset assumes.
                        HOperatorSet.ScaleImageMax(image_GrayscaleDerivative, out image_ScaleMax);
                        image_Median.Dispose();
                        HOperatorSet.MeanImage(image_ScaleMax, out image_Median, 7, 7);
                        image_Emphasize.Dispose();
                        // Emphasize adds 19 times the difference between each pixel and its 11x11
                        // mean, clipped to bytes. For example, a pixel of 110 with a local mean of
                        // 100 becomes 110 + 190 = 300, which saturates at 255.
                        HOperatorSet.Emphasize(image_Median, out image_Emphasize, 11, 11, 19);
                        image_ImageReduced.Dispose();
                        // ReduceDomain limits the domain to the eroded region, so every
                        // morphology, threshold and intensity step below sees only pixels inside
                        // it.
                        HOperatorSet.ReduceDomain(image_Emphasize, gray_Image_Erosion, out image_ImageReduced);
                        // 5x5 structuring image with 255 on the main diagonal, pixel (i, i) for i
                        // = 0..4. The loop runs from 0 to size − 1 inclusive. Changing hv_HatSize
                        // resizes both structuring images and their diagonals together.
                        hv_HatSize = 5;
                        image_GenImageHat.Dispose();
                        HOperatorSet.GenImageConst(out image_GenImageHat, "byte", hv_HatSize, hv_HatSize);
                        for (hv_End = hv_HatSize - 1, hv_Step = 1, hv_Index = 0; hv_Index.Continue(hv_End, hv_Step); hv_Index = hv_Index.TupleAdd(hv_Step))
                        {
                            HOperatorSet.SetGrayval(image_GenImageHat, hv_Index, hv_Index, 255);
                        }

                        // The second structuring image mirrors the first. Using both lets later
                        // steps respond to structures along either diagonal.
                        image_GenImageAntiHat.Dispose();
                        HOperatorSet.GenImageConst(out image_GenImageAntiHat, "byte", hv_HatSize, hv_HatSize);
                        // Same size, but with the anti-diagonal set, pixel (i, 4 − i).
                        for (hv_End = hv_HatSize - 1, hv_Step = 1, hv_Index = 0; hv_Index.Continue(hv_End, hv_Step); hv_Index = hv_Index.TupleAdd(hv_Step))
                        {
                            HOperatorSet.SetGrayval(image_GenImageAntiHat, hv_Index, hv_HatSize - 1 - hv_Index, 255);
                        }

                        image_GrayBothat.Dispose();
                        // GrayBothat is the gray closing minus the image, so it is bright where
                        // the input has dark detail that the anti-diagonal element closes over.
                        HOperatorSet.GrayBothat(image_ImageReduced, image_GenImageAntiHat, out image_GrayBothat);
                        image_GrayBothat_ScaleMax.Dispose();
                        HOperatorSet.ScaleImageMax(image_GrayBothat, out image_GrayBothat_ScaleMax);
                        region_GrayBothat_Threshold.Dispose();
                        HOperatorSet.Threshold(image_GrayBothat_ScaleMax, out region_GrayBothat_Threshold, 109, 255);
                        image_GrayBothat_TopHat.Dispose();
                        // The same bottom-hat with the main-diagonal element; the two responses
                        // are combined next.
                        HOperatorSet.GrayBothat(image_ImageReduced, image_GenImageHat, out image_GrayBothat_TopHat);
                        image_GrayBothat_BotHat.Dispose();
                        // AddImage computes (g1 + g2) * 1 + 5 and clips to the byte range. For
                        // example, responses of 40 and 60 give 105, while 130 and 140 saturate at
                        // 255.
                        HOperatorSet.AddImage(image_GrayBothat_TopHat, image_GrayBothat, out image_GrayBothat_BotHat, 1, 5);
                        image_GrayBothat_ScaleMax.Dispose();
                        // Stretching again puts the strongest combined response at 255 before the
                        // fixed offsets and thresholds below are applied.
                        HOperatorSet.ScaleImageMax(image_GrayBothat_BotHat, out image_GrayBothat_ScaleMax);
                        image_Mean.Dispose();
                        HOperatorSet.MeanImage(image_GrayBothat_ScaleMax, out image_Mean, 5, 5);
                        image_Mean_Med.Dispose();
                        HOperatorSet.MeanImage(image_GrayBothat_ScaleMax, out image_Mean_Med, 3, 3);
                        image_Sub.Dispose();
                        // Weight 0.5 and offset −20 give (m5 + m3) / 2 − 20, clipped at 0. For
                        // example, m5 = 100 and m3 = 120 give 90, and any pair averaging 20 or
                        // less becomes 0, which removes weak background before the openings.
                        HOperatorSet.AddImage(image_Mean, image_Mean_Med, out image_Sub, 0.5, -20.0);
                        image_GrayOpening.Dispose();
                        // Gray opening removes bright detail that cannot hold the structuring
                        // element. The two openings keep bright structure fitting the main
                        // diagonal and the anti-diagonal, respectively.
                        HOperatorSet.GrayOpening(image_Sub, image_GenImageHat, out image_GrayOpening);
                        image_GrayOpening_Med.Dispose();
                        HOperatorSet.GrayOpening(image_Sub, image_GenImageAntiHat, out image_GrayOpening_Med);
                        image_Sub_AddImage.Dispose();
                        // Sums the two openings minus 15, clipped to bytes. For example, 20 and 35
                        // give 40, which passes the threshold of 30 below, while 20 and 20 give 25
                        // and do not.
                        HOperatorSet.AddImage(image_GrayOpening, image_GrayOpening_Med, out image_Sub_AddImage, 1, -15.0);
                        image_Sub_Threshold.Dispose();
                        // This first threshold only gathers candidates. Its region is kept after
                        // counting as the area over which the mean gray is measured.
                        HOperatorSet.Threshold(image_Sub_AddImage, out image_Sub_Threshold, 30, 255);
                        region_Sub_Connection.Dispose();
                        HOperatorSet.Connection(image_Sub_Threshold, out region_Sub_Connection);
                        region_Sub_SelectShape.Dispose();
                        // Only components of 30 to 99999 pixels are counted as candidates; smaller
                        // specks do not raise the count.
                        HOperatorSet.SelectShape(region_Sub_Connection, out region_Sub_SelectShape, "area", "and", 30, 99999);
                        HOperatorSet.CountObj(region_Sub_SelectShape, out hv_CandidateNum);
                        // The offset depends on the candidate count: 0 to 5 gives 10, 6 to 10
                        // gives 15, 11 to 20 gives 20, and more than 20 keeps 30. For example, 12
                        // candidates give 20, so more candidates make the second threshold
                        // stricter.
                        hv_ThresholdOffset = 30;
                        if ((int)new HTuple(hv_CandidateNum.TupleLessEqual(5)) != 0)
                        {
                            hv_ThresholdOffset = 10;
                        }
                        else if ((int)new HTuple(hv_CandidateNum.TupleLessEqual(10)) != 0)
                        {
                            hv_ThresholdOffset = 15;
                        }
                        else if ((int)new HTuple(hv_CandidateNum.TupleLessEqual(20)) != 0)
                        {
                            hv_ThresholdOffset = 20;
                        }

                        // Intensity receives the whole first-threshold region, not its components,
                        // so hv_Mean is a single value. It is the mean of image_Sub_AddImage over
                        // every pixel at 30 or above, including specks the area filter dropped.
                        HOperatorSet.Intensity(image_Sub_Threshold, image_Sub_AddImage, out hv_Mean, out hv_Deviation);
                        image_Sub_Threshold.Dispose();
                        // The second threshold starts at that mean plus the offset. With a mean of
                        // 60 and 12 candidates, it keeps gray values from 80 to 255, replacing the
                        // first-threshold region only after its mean has been taken.
                        HOperatorSet.Threshold(image_Sub_AddImage, out image_Sub_Threshold, hv_Mean + hv_ThresholdOffset, 255);
                        region_Intensity_Threshold.Dispose();
                        HOperatorSet.Connection(image_Sub_Threshold, out region_Intensity_Threshold);
                        region_Intensity_Connection.Dispose();
                        // Components of at least 20 pixels are the reported result. This limit is
                        // below the candidate limit of 30, so a 25-pixel piece is reported here
                        // even though it would not have counted as a candidate.
                        HOperatorSet.SelectShape(region_Intensity_Threshold, out region_Intensity_Connection, "area", "and", 20, 99999);
                        // AreaCenter returns one area per component, so hv_Area has one entry per
                        // surviving component and is empty when none survive.
                        HOperatorSet.AreaCenter(region_Intensity_Connection, out hv_Area, out hv_Row, out hv_Column);
                        region_Dilation.Dispose();
                        // Each kept component is grown by a circle of radius 10 to form the blue
                        // display region.
                        HOperatorSet.DilationCircle(region_Intensity_Connection, out region_Dilation, 10);
                        HOperatorSet.MinMaxGray(region_Dilation, rgb_H_Img, 0, out hv_MinH, out hv_MaxH, out hv_RangeH);
                        HOperatorSet.MinMaxGray(region_Dilation, rgb_Img, 0, out hv_Min, out hv_Max, out hv_Range);
                        // TupleGreater compares the whole area tuple with 0. Every kept component
                        // has at least 20 pixels, so the test holds when any component survives
                        // and fails when the tuple is empty.
                        if ((int)new HTuple(hv_Area.TupleGreater(0)) != 0)
                        {
                            // When components are found, the flag is recorded as 0 and both the
                            // red component regions and the blue regions widened by 10 pixels are
                            // added. When none are found, the flag is 1 and no region is added.
                            AT_AddExecResultBool(MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name, new HTuple(), 0, "Result");
                            AT_AddExecRegion(region_Intensity_Connection, MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name, new HTuple(), "red", 0, "Result:正常");
                            AT_AddExecRegion(region_Dilation, MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name, 0, "blue", 0, "Result:BOTAW，AW区域范围扩大10pixel");
                        }
                        else
                        {
                            AT_AddExecResultBool(MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name, new HTuple(), 1, "Result");
                        }

                        // Releases every image and region built on the detection path before
                        // leaving the inner try.
                        rgb_Img.Dispose();
                        rgb_H_Img.Dispose();
                        image_HoleMean.Dispose();
                        image_H_SubMean.Dispose();
                        region_H_Threshold.Dispose();
                        region_H_Dilation.Dispose();
                        image_B_ChannelMean.Dispose();
                        image_B_SubMean.Dispose();
                        image_B_Threshold.Dispose();
                        region_B_Dilation.Dispose();
                        gray_Image_Erosion.Dispose();
                        image_GrayscaleDerivative.Dispose();
                        image_ScaleMax.Dispose();
                        image_Median.Dispose();
                        image_Emphasize.Dispose();
                        image_ImageReduced.Dispose();
                        image_GenImageHat.Dispose();
                        image_GenImageAntiHat.Dispose();
                        image_GrayBothat.Dispose();
                        image_GrayBothat_ScaleMax.Dispose();
                        region_GrayBothat_Threshold.Dispose();
                        image_GrayBothat_TopHat.Dispose();
                        image_GrayBothat_BotHat.Dispose();
                        image_Sub.Dispose();
                        image_Mean.Dispose();
                        image_Mean_Med.Dispose();
                        image_AddImage.Dispose();
                        image_GrayOpening.Dispose();
                        image_GrayOpening_Med.Dispose();
                        image_Sub_AddImage.Dispose();
                        image_Sub_Threshold.Dispose();
                        region_Sub_Connection.Dispose();
                        region_Sub_SelectShape.Dispose();
                        region_Intensity_Threshold.Dispose();
                        region_Intensity_Connection.Dispose();
                        region_Intensity_SelectShape.Dispose();
                        region_Dilation.Dispose();
                    }
                }
                catch (HalconException ex)
                {
                    // The HALCON error is converted to a tuple and stored both as error
                    // information and as a result entry with flag 0. A failed run therefore
                    // records the same flag value as a run that found components, and the error is
                    // then passed to AT_ThrowHalconException.
                    ex.ToHTuple(out hv_Exception);
                    AT_AddErrorInfor(MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name, hv_Exception);
                    AT_AddExecResultBool(MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name, new HTuple(), 0, hv_Exception);
                    AT_ThrowHalconException(MethodBase.GetCurrentMethod().DeclaringType.FullName + "." + MethodBase.GetCurrentMethod().Name, hv_Exception);
                }

                // Reached when the inner try finishes on either branch, or if the inner handler
                // returns without throwing. Disposing every variable here covers objects not
                // released on the path taken.
                rgb_Img.Dispose();
                rgb_H_Img.Dispose();
                image_HoleMean.Dispose();
                image_H_SubMean.Dispose();
                region_H_Threshold.Dispose();
                region_H_Dilation.Dispose();
                image_B_ChannelMean.Dispose();
                image_B_SubMean.Dispose();
                image_B_Threshold.Dispose();
                region_B_Dilation.Dispose();
                gray_Image_Erosion.Dispose();
                image_GrayscaleDerivative.Dispose();
                image_ScaleMax.Dispose();
                image_Median.Dispose();
                image_Emphasize.Dispose();
                image_ImageReduced.Dispose();
                image_GenImageHat.Dispose();
                image_GenImageAntiHat.Dispose();
                image_GrayBothat.Dispose();
                image_GrayBothat_ScaleMax.Dispose();
                region_GrayBothat_Threshold.Dispose();
                image_GrayBothat_TopHat.Dispose();
                image_GrayBothat_BotHat.Dispose();
                image_Sub.Dispose();
                image_Mean.Dispose();
                image_Mean_Med.Dispose();
                image_AddImage.Dispose();
                image_GrayOpening.Dispose();
                image_GrayOpening_Med.Dispose();
                image_Sub_AddImage.Dispose();
                image_Sub_Threshold.Dispose();
                region_Sub_Connection.Dispose();
                region_Sub_SelectShape.Dispose();
                region_Intensity_Threshold.Dispose();
                region_Intensity_Connection.Dispose();
                region_Intensity_SelectShape.Dispose();
                region_Dilation.Dispose();
            }
            catch (HalconException)
            {
                // Catches a HalconException raised by the inner handler or by the cleanup above.
                // All objects are released, and the bare throw rethrows the exception with its
                // original stack trace.
                rgb_Img.Dispose();
                rgb_H_Img.Dispose();
                image_HoleMean.Dispose();
                image_H_SubMean.Dispose();
                region_H_Threshold.Dispose();
                region_H_Dilation.Dispose();
                image_B_ChannelMean.Dispose();
                image_B_SubMean.Dispose();
                image_B_Threshold.Dispose();
                region_B_Dilation.Dispose();
                gray_Image_Erosion.Dispose();
                image_GrayscaleDerivative.Dispose();
                image_ScaleMax.Dispose();
                image_Median.Dispose();
                image_Emphasize.Dispose();
                image_ImageReduced.Dispose();
                image_GenImageHat.Dispose();
                image_GenImageAntiHat.Dispose();
                image_GrayBothat.Dispose();
                image_GrayBothat_ScaleMax.Dispose();
                region_GrayBothat_Threshold.Dispose();
                image_GrayBothat_TopHat.Dispose();
                image_GrayBothat_BotHat.Dispose();
                image_Sub.Dispose();
                image_Mean.Dispose();
                image_Mean_Med.Dispose();
                image_AddImage.Dispose();
                image_GrayOpening.Dispose();
                image_GrayOpening_Med.Dispose();
                image_Sub_AddImage.Dispose();
                image_Sub_Threshold.Dispose();
                region_Sub_Connection.Dispose();
                region_Sub_SelectShape.Dispose();
                region_Intensity_Threshold.Dispose();
                region_Intensity_Connection.Dispose();
                region_Intensity_SelectShape.Dispose();
                region_Dilation.Dispose();
                throw;
            }
        }
    }
}
