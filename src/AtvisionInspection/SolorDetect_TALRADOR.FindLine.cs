/*
 * Measures a straight edge with a HALCON metrology model and reports it as a line contour plus two
 * endpoints, and separately judges whether the inspected area is an empty slide. FindLine builds a
 * one-line metrology model from the caller's start and end points and collects the edge points it
 * measures. It keeps the model's own result contour when an instance is found, and otherwise falls
 * back to pts_to_best_line, which fits a Tukey-weighted line through those edge points.
 * DetectEmpty works on the image and ROI read through the ExpGetGlobalVar accessors, sets
 * hv_IsGoon to 0 when the ROI is mostly bright, and records results and timing through the AT_
 * helpers.
 */
using HalconDotNet;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Windows.Forms;
using System.ComponentModel;
using ClassBase;
namespace AtvisionInspection
{
    public partial class SolorDetect_TALRADOR : ImgProcessBase
{
        /// <summary>
        /// 调用指定参数MetrologyModel 查找直线
        /// </summary>
        /// <param name="ho_Image"></param>
        /// <param name="hv_RowStart"></param>
        /// <param name="hv_ColStart"></param>
        /// <param name="hv_RowEnd"></param>
        /// <param name="hv_ColEnd"></param>
        /// <param name="hv_Height"></param>
        /// <param name="hv_Polarity"></param>
        /// <param name="hv_Select"></param>
        /// <param name="hv_Threshold"></param>
        /// <param name="hv_PiontNum"></param>
        /// <param name="hv_Priority"></param>
        /// <param name="ho_Line"></param>
        /// <param name="hv_Rows"></param>
        /// <param name="hv_Cols"></param>
        /// <param name="hv_Row1"></param>
        /// <param name="hv_Col1"></param>
        /// <param name="hv_Row2"></param>
        /// <param name="hv_Col2"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [HandleProcessCorruptedStateExceptions][SecurityCritical]//用于捕获严重异常
        public void FindLine(HObject ho_Image, out HObject ho_Line, HTuple hv_RowStart, HTuple hv_ColStart, HTuple hv_RowEnd, HTuple hv_ColEnd, HTuple hv_Height, HTuple hv_Polarity, HTuple hv_Select, HTuple hv_Threshold, HTuple hv_PiontNum, HTuple hv_Priority, out HTuple hv_Rows, out HTuple hv_Cols, out HTuple hv_Row1, out HTuple hv_Col1, out HTuple hv_Row2, out HTuple hv_Col2)
        {
            /*变量声明*/
            HObject ho_Cross, ho_Contour, ho_Crosses;
            HTuple hv_MetrologyHandle = null, hv_Width = null;
            HTuple hv_Height1 = null, hv_Sigma = new HTuple();
            HTuple hv_Index = null, hv_Wait = null, hv_Noise = null;
            HTuple hv_MinThreshold = null, hv_Smooth = null, hv_RowTest = new HTuple();

            /*变量使用前初始化*/
            HOperatorSet.GenEmptyObj(out ho_Line);
            HOperatorSet.GenEmptyObj(out ho_Cross);
            HOperatorSet.GenEmptyObj(out ho_Contour);
            HOperatorSet.GenEmptyObj(out ho_Crosses);
            /*売体内壁边缘*/
            HOperatorSet.CreateMetrologyModel(out hv_MetrologyHandle);
            // The model is sized to the input image, so width and height are read from it first.
            HOperatorSet.GetImageSize(ho_Image, out hv_Width, out hv_Height1);
            HOperatorSet.SetMetrologyModelImageSize(hv_MetrologyHandle, hv_Width, hv_Height1);
            // Adds one line object from (RowStart, ColStart) to (RowEnd, ColEnd); the literals 3,
            // 3, 1, 10 are measure_length1, measure_length2, sigma and threshold, and the first
            // and last of these are replaced just below by hv_Height and hv_Threshold, so only the
            // half-width 3 and sigma 1 stay in effect.
            HOperatorSet.AddMetrologyObjectLineMeasure(hv_MetrologyHandle, hv_RowStart, hv_ColStart, hv_RowEnd, hv_ColEnd, 3, 3, 1, 10, new HTuple(), new HTuple(), out hv_Index);
            HOperatorSet.SetMetrologyObjectParam(hv_MetrologyHandle, "all", "measure_length1", hv_Height);
            // At most one line instance is searched for, so the result tuples read later hold zero
            // or one element.
            HOperatorSet.SetMetrologyObjectParam(hv_MetrologyHandle, "all", "num_instances", 1);
            // hv_PiontNum sets how many measure regions are placed along the line; each region
            // contributes the edges picked by hv_Select with the transition given by hv_Polarity.
            HOperatorSet.SetMetrologyObjectParam(hv_MetrologyHandle, "all", "num_measures", hv_PiontNum);
            HOperatorSet.SetMetrologyObjectParam(hv_MetrologyHandle, "all", "measure_interpolation", 1);
            HOperatorSet.SetMetrologyObjectParam(hv_MetrologyHandle, "all", "measure_threshold", hv_Threshold);
            HOperatorSet.SetMetrologyObjectParam(hv_MetrologyHandle, "all", "measure_select", hv_Select);
            HOperatorSet.SetMetrologyObjectParam(hv_MetrologyHandle, "all", "measure_transition", hv_Polarity);
            // Instances scoring below 0.6 are rejected, and the robust fitting search is capped at
            // 40 iterations.
            HOperatorSet.SetMetrologyObjectParam(hv_MetrologyHandle, "all", "min_score", 0.6);
            HOperatorSet.SetMetrologyObjectParam(hv_MetrologyHandle, "all", "max_num_iterations", 40);
            HOperatorSet.ApplyMetrologyModel(ho_Image, hv_MetrologyHandle);
            ho_Cross.Dispose();
            // hv_Rows and hv_Cols receive the edge points found by all measures, not only those of
            // an accepted instance; they feed the point-based fit.
            HOperatorSet.GetMetrologyObjectMeasures(out ho_Cross, hv_MetrologyHandle, "all", "all", out hv_Rows, out hv_Cols);
            ho_Crosses.Dispose();
            HOperatorSet.GenCrossContourXld(out ho_Crosses, hv_Rows, hv_Cols, 8, 0);
            ho_Line.Dispose();
            // A first fit from the raw edge points, needing at least 4 points, gives ho_Line and
            // the endpoints a value in case nothing below replaces them.
            pts_to_best_line(out ho_Line, hv_Rows, hv_Cols, 4, out hv_Row1, out hv_Col1, out hv_Row2, out hv_Col2);

            // Score, used threshold and used edge distance are read for all instances; an empty
            // tuple here means the model produced no line.
            HOperatorSet.GetMetrologyObjectResult(hv_MetrologyHandle, "all", "all", "result_type", "score", out hv_Wait);
            HOperatorSet.GetMetrologyObjectResult(hv_MetrologyHandle, "all", "all", "result_type", "used_threshold", out hv_Noise);
            HOperatorSet.GetMetrologyObjectResult(hv_MetrologyHandle, "all", "all", "result_type", "used_edge_distance", out hv_MinThreshold);

            // Sigma holds the sort order of the instances' scores, and Smooth is its last position,
            // so the selected instance is the one with the highest score. If there is no result,
            // Smooth is -1 and Line keeps the fit from the edge points.
            HOperatorSet.TupleSortIndex(hv_Wait, out hv_Sigma);
            hv_Smooth = new HTuple(hv_Sigma.TupleLength()) - 1;
            if ((int)(new HTuple(hv_Smooth.TupleGreaterEqual(0))) != 0)
            {
                ho_Line.Dispose();
                // Replaces the point fit with the model's own result contour for the selected
                // instance; 1.5 is the sampling resolution of that contour.
                HOperatorSet.GetMetrologyObjectResultContour(out ho_Line, hv_MetrologyHandle, "all", hv_Sigma.TupleSelect(hv_Smooth), 1.5);
            }
            /*防止MeasureHandle为空*/
            if ((int)(new HTuple(new HTuple(hv_Noise.TupleLength()).TupleNotEqual(0))) != 0)
            {
                // With a result, hv_Rows and hv_Cols are overwritten by the result contour's
                // points, so the caller gets contour points rather than raw edge points, and the
                // endpoints are its first and last points; e.g. for a two-point contour hv_RowTest
                // is 2 and the second endpoint is element 1.
                HOperatorSet.GetContourXld(ho_Line, out hv_Rows, out hv_Cols);
                hv_Row1 = hv_Rows.TupleSelect(0);
                hv_Col1 = hv_Cols.TupleSelect(0);
                HOperatorSet.TupleLength(hv_Rows, out hv_RowTest);
                hv_Row2 = hv_Rows.TupleSelect(hv_RowTest - 1);
                hv_Col2 = hv_Cols.TupleSelect(hv_RowTest - 1);
            }
            else
            {
                // Without a result the point fit is repeated, so ho_Line and the endpoints come
                // from the edge points as in the first fit.
                ho_Line.Dispose();
                pts_to_best_line(out ho_Line, hv_Rows, hv_Cols, 4, out hv_Row1, out hv_Col1, out hv_Row2, out hv_Col2);
            }
            // The model handle is released before returning and the temporary objects are freed,
            // while ho_Line stays with the caller.
            HOperatorSet.ClearMetrologyModel(hv_MetrologyHandle);
            ho_Cross.Dispose();
            ho_Contour.Dispose();
            ho_Crosses.Dispose();
        }



        /// <summary>
        /// 拟合直线
        /// </summary>
        /// <param name="ho_Line"></param>
        /// <param name="hv_Rows"></param>
        /// <param name="hv_Cols"></param>
        /// <param name="hv_ActiveNum"></param>
        /// <param name="hv_Row1"></param>
        /// <param name="hv_Column1"></param>
        /// <param name="hv_Row2"></param>
        /// <param name="hv_Column2"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void pts_to_best_line(out HObject ho_Line, HTuple hv_Rows, HTuple hv_Cols, HTuple hv_ActiveNum, out HTuple hv_Row1, out HTuple hv_Column1, out HTuple hv_Row2, out HTuple hv_Column2)
        {

            // Local iconic variables 

            HObject ho_Contour = null;

            // Local control variables 

            HTuple hv_NumPointsLine = null, hv_Nr = new HTuple();
            HTuple hv_Nc = new HTuple(), hv_Dist = new HTuple(), hv_length = new HTuple();

            // Initialize local and output iconic variables 
            HOperatorSet.GenEmptyObj(out ho_Line);
            HOperatorSet.GenEmptyObj(out ho_Contour);
            // Endpoints default to 0 and ho_Line to an empty object, which is what the caller gets
            // when there are too few points.
            hv_Row1 = 0;
            hv_Column1 = 0;
            hv_Row2 = 0;
            hv_Column2 = 0;

            ho_Line.Dispose();
            HOperatorSet.GenEmptyObj(out ho_Line);
            HOperatorSet.TupleLength(hv_Cols, out hv_NumPointsLine);
            // A fit is made only when there are at least hv_ActiveNum points and hv_ActiveNum is
            // above 1; e.g. 3 edge points with hv_ActiveNum 4 skip the fit and leave the defaults.
            if ((int)(new HTuple(hv_NumPointsLine.TupleGreaterEqual(hv_ActiveNum))).TupleAnd(new HTuple(hv_ActiveNum.TupleGreater(
                1))) != 0)
            {
                ho_Contour.Dispose();
                HOperatorSet.GenContourPolygonXld(out ho_Contour, hv_Rows, hv_Cols);
                // Fits through all contour points (-1) without clipping endpoints (0), using 5
                // Tukey reweighting iterations with clipping factor 2, so points far from the line
                // count less.
                HOperatorSet.FitLineContourXld(ho_Contour, "tukey", -1, 0, 5, 2, out hv_Row1, out hv_Column1, out hv_Row2,
                    out hv_Column2, out hv_Nr, out hv_Nc, out hv_Dist);
                HOperatorSet.TupleLength(hv_Dist, out hv_length);
                // An empty hv_Dist means no line was fitted, and the method returns with ho_Line
                // still empty.
                if ((int)(new HTuple(hv_length.TupleLess(1))) != 0)
                {
                    ho_Contour.Dispose();
                    return;
                }
                ho_Line.Dispose();
                // The line contour is the two-point segment between the fitted endpoints.
                HOperatorSet.GenContourPolygonXld(out ho_Line, hv_Row1.TupleConcat(hv_Row2),
                    hv_Column1.TupleConcat(hv_Column2));
            }
            ho_Contour.Dispose();
        }
        /// <summary>
        /// +DebugBase，Empty_空片
        /// </summary>
        /// <param name="hv_IsGoon"></param>
        [Description("DebugBase，Empty_空片")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [HandleProcessCorruptedStateExceptions][SecurityCritical]//用于捕获严重异常
        public void DetectEmpty(out HTuple hv_IsGoon)
        {
            HObject ho_GrayRect, ho_Image, ho_ThresholdIn;
            HObject ho_Domain;
            HTuple hv_Area, hv_Row, hv_Column, hv_AreaOrg, hv_RowOrg;
            HTuple hv_ColumnOrg, hv_AreaRate, hv_Threshold;
            HTuple hv_Exception = null, hv_ErrInf = null;

            HOperatorSet.GenEmptyObj(out ho_GrayRect);
            HOperatorSet.GenEmptyObj(out ho_Image);
            HOperatorSet.GenEmptyObj(out ho_ThresholdIn);
            HOperatorSet.GenEmptyObj(out ho_Domain);
            hv_IsGoon = new HTuple();
            try
            {
                try
                {
                    #region 异常判断
                    // 1 means the slide is not empty and checking may go on; it changes to 0 only
                    // when the bright-area test below passes.
                    hv_IsGoon = 1;
                    AT_CountSecondsStart("DetectEmpty");
                    ho_GrayRect.Dispose();
                    // The check region is the rectangle from the global ROI accessors, and only
                    // the global image's pixels inside it are examined.
                    HOperatorSet.GenRectangle1(out ho_GrayRect, ExpGetGlobalVar_alg_ROI_LeftX(),ExpGetGlobalVar_alg_ROI_LeftY(),
                        ExpGetGlobalVar_alg_ROI_RightX(),ExpGetGlobalVar_alg_ROI_RightY());
                    ho_Image.Dispose();
                    HOperatorSet.ReduceDomain(ExpGetGlobalVar_glo_Image(), ho_GrayRect, out ho_Image);
                    ho_ThresholdIn.Dispose();
                    // Pixels with gray value 230 to 255 count as bright; their area is compared
                    // with the whole ROI area.
                    HOperatorSet.Threshold(ho_Image, out ho_ThresholdIn, 230, 255);
                    AT_AddExecRegion(ho_ThresholdIn, "DetectEmpty", "", "Lime", "margin", 1, "类型_判断例皿靠边缘空腔");
                    HOperatorSet.AreaCenter(ho_ThresholdIn, out hv_Area, out hv_Row, out hv_Column);

                    ho_Domain.Dispose();
                    HOperatorSet.GetDomain(ho_Image, out ho_Domain);
                    HOperatorSet.AreaCenter(ho_Domain, out hv_AreaOrg, out hv_RowOrg, out hv_ColumnOrg);
                    // Both areas are multiplied by 1.0 so the division is real rather than
                    // integer; e.g. 8500 bright pixels in a 10000-pixel domain give 0.85, which
                    // exceeds 0.8 and marks the slide empty, whereas integer division would give
                    // 0.
                    hv_AreaRate = (hv_Area * 1.0) / (hv_AreaOrg * 1.0);
                    hv_Threshold = 0.8;
                    if ((int)(new HTuple(hv_AreaRate.TupleGreater(hv_Threshold))) != 0)
                    {
                        hv_IsGoon = 0;
                    }
                    else
                    {
                        // The non-empty result is recorded only here, while the empty case records
                        // four results in the block below.
                        AT_AddExecResultBool("结果_非空片", "非空片", 1, "");
                    }

                    if ((int)(new HTuple(hv_IsGoon.TupleEqual(0))) != 0)
                    {
                        AT_AddExecResultBool("结果_空片", "空片", 1, "");
                        AT_AddExecResultBool("结果_属性_无覆盖", "无覆盖", 1, "");
                        AT_AddExecResultBool("结果_属性_无杂质", "无杂质", 1, "");
                        AT_AddExecResultBool("结果_属性_无气泡", "无气泡", 1, "");
                    }
                    #endregion
                }
                catch (HalconException HDevExpDefaultException1)
                {
                    // On a HALCON error the exception is logged, the non-empty result is recorded
                    // as 0 with the error, and AT_ThrowHalconException is called; the timing stop
                    // below runs only if that call returns.
                    HDevExpDefaultException1.ToHTuple(out hv_Exception);
                    AT_AddErrorInfor("DetectEmpty", hv_Exception);
                    AT_AddExecResultBool("结果_非空片", "非空片", 0, hv_Exception);
                    AT_ThrowHalconException("DetectEmpty", hv_Exception);
                }
                AT_CountSecondsStop("DetectEmpty", ref hv_ErrInf);
                AT_AddTestInfo("DetectEmpty", hv_ErrInf);
                ho_GrayRect.Dispose();
                ho_Image.Dispose();
                ho_ThresholdIn.Dispose();
                ho_Domain.Dispose();
            }
            catch (HalconException HDevExpDefaultException)
            {
                // Temporary objects are freed before the HALCON exception is rethrown to the
                // caller.
                ho_GrayRect.Dispose();
                ho_Image.Dispose();
                ho_ThresholdIn.Dispose();
                ho_Domain.Dispose();
                throw HDevExpDefaultException;
            }
            return;
        }
    }
    }
