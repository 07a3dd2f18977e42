/*
 * Stores the per-instance state of a HALCON-based image-processing class built on ImgProcessBase:
 * result images, regions, XLD contours, corner objects, a search ROI, result tuples, parameter
 * tuples, timers and AI-related flags. Many of these fields are read and written through pairs of
 * ExpGetGlobalVar_/ExpSetGlobalVar_ methods marked NoInlining. The HObject setters dispose the
 * object a field holds before storing the new one, so the class owns every stored HObject, and a
 * reference taken from a getter stops being valid once that field is set again. The HTuple setters
 * only swap the reference, and the parameter tuples have no initialiser, so they are null until
 * set. The _UNICODE symbol defined here applies to conditional compilation in this file only.
 */
#define _UNICODE
using ClassBase;
using HalconDotNet;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
namespace AtvisionInspection
{
    public partial class SolorDetect_TALRADOR : ImgProcessBase
    {
        /// <summary>
        /// Starts as an empty list, so any loop over it does nothing until items are added.
        /// </summary>
        List<AtvisionAiClass> AtvisionAiClassList = new List<AtvisionAiClass>();
        /// <summary>
        /// Constructed together with the instance, unlike the alg_ tuples below, so it can be
        /// reached before any parameter has been set.
        /// </summary>
        AlgVar_TALRADOR algorithmVars = new AlgVar_TALRADOR();
        /// <summary>
        /// Has no initialiser, so it is null on a new instance until something assigns it.
        /// </summary>
        DALBENIA.DogUtil dogUtil;
        /// <summary>
        /// A bool field defaults to false, so a new instance reports the AI part as not
        /// initialised.
        /// </summary>
        bool isAiInitialized;
        /// <summary>
        /// Public and set to false at construction, so code outside the class reads and changes it
        /// directly without any accessor.
        /// </summary>
        public bool isAcqExcep = false;
        #region 算法结果
        /// <summary>
        /// The result tuples start as empty HTuple instances rather than null, so their getters
        /// return a usable empty tuple before any result has been stored.
        /// </summary>
        HTuple glo_errorInfor = new HTuple();
        HTuple glo_testInfor = new HTuple();
        /// <summary>
        /// Each vector is created with dimension 1, making it a one-dimensional HALCON vector of
        /// objects or tuples that holds no elements at first.
        /// </summary>
        HObjectVector glo_execRegion = new HObjectVector(1);
        HTupleVector glo_execDataValueList = new HTupleVector(1);
        HTupleVector glo_execResultBoolList = new HTupleVector(1);
        HTupleVector glo_execRegionInfor = new HTupleVector(1);
        HTupleVector glo_CountSeconds = new HTupleVector(1);
        /// <summary>
        /// Each HObject starts as an empty object, not null, so the first call to its setter still
        /// has an object to dispose. The setter's null check only matters once a field has been set
        /// to null.
        /// </summary>
        HObject glo_Image = new HObject();
        HObject glo_ImageCorrect = new HObject();
        HObject glo_SolarRegion = new HObject();
        HObject glo_RegionSolarModel = new HObject();
        HObject glo_TopLineXLD = new HObject();
        HObject glo_BottomLineXLD = new HObject();
        HObject glo_LeftLineXLD = new HObject();
        HObject glo_RightLineXLD = new HObject();
        HObject glo_CornerTL = new HObject();
        HObject glo_CornerTR = new HObject();
        HObject glo_CornerBL = new HObject();
        HObject glo_CornerBR = new HObject();
        HObject glo_SearchRoi = new HObject();
        #endregion
        #region 算法变量
#pragma warning disable CS0219 // 变量已被赋值，但从未使用过它的值
        /// <summary>
        /// None of these tuples has an initialiser, so each stays null until its ExpSetGlobalVar_
        /// method assigns a value, and its getter returns null before then.
        /// </summary>
        HTuple alg_Base_Scale;
        HTuple alg_Location_Thr;
        HTuple alg_Broken_Enable;
        HTuple alg_Broken_Depth;
        HTuple alg_Broken_Width;
        HTuple alg_Broken_CornerLenH;
        HTuple alg_Broken_CornerLenV;
        HTuple alg_Broken_GrayValue;
        HTuple alg_Broken_OffsetPix;
        HTuple alg_Broken_Ero;
        HTuple alg_EdgeChip_Enable;
        HTuple alg_EdgeChip_Thr;
        HTuple alg_EdgeChip_RightLeftThr;
        HTuple alg_EdgeChip_Area;
        HTuple alg_EdgeChip_Width;
        HTuple alg_EdgeChip_Height;
        HTuple alg_HideCrack_Enable;
        HTuple alg_HideCrack_Ero;
        HTuple alg_HideCrack_Thr;
        HTuple alg_HideCrack_Area;
        HTuple alg_HideCrack_Length;
        HTuple alg_HideCrack_Direction;
        HTuple alg_Edge_Enable;
        HTuple alg_Edge_Ero;
        HTuple alg_Edge_BDDil;
        HTuple alg_Edge_LRDil;
        HTuple alg_Edge_BDCarckSize;
        HTuple alg_Edge_LRCarckSize;
        HTuple alg_Edge_UpDownThthreshold;
        HTuple alg_InnerHide_Enable;
        HTuple alg_InnerHide_Dil;
        HTuple alg_InnerHide_Ero;
        HTuple alg_InnerHide_SizeMin;
        HTuple alg_InnerHide_ThrMin;
        HTuple alg_InnerHide_ThrMax;
        HTuple alg_Chamfer_Enable;
        HTuple alg_Chamfer_Ththreshold;
        HTuple alg_Chamfer_OldThr;
        HTuple alg_Chamfer_OldSize;
        HTuple alg_Chamfer_OldEro;
        HTuple alg_Chamfer_Size;
        HTuple alg_Chamfer_Ero;
        HTuple alg_LineIvert_Enable;
        HTuple alg_LIneIvert_Count;
        HTuple alg_LineIvert_Direction;
        HTuple alg_LineIvert_IsCrosswise;
        HTuple alg_LineIvert_Thr;
        HTuple alg_ROI_LeftX;
        HTuple alg_ROI_LeftY;
        HTuple alg_ROI_RightX;
        HTuple alg_ROI_RightY;

        HTuple alg_EnableBrokenNewBig;
        HTuple alg_EnableBrokenNew;
        HTuple alg_ConerWith;
        HTuple alg_ConerAare;
        HTuple alg_LrWith;
        HTuple alg_LrAare;
        HTuple alg_UdHeght;
        HTuple alg_UdrAare;
        HTuple alg_ThredNew;
        HTuple alg_EnableAdgeChip;
        HTuple alg_EdgeChiprRightLeft_Thr;
        HTuple alg_connerLenthAbs;
        HTuple alg_DoubleSolor_GrayMean;
        HTuple alg_Correct_Thr;
#pragma warning restore CS0219 // 变量已被赋值，但从未使用过它的值
        #endregion

        /// <summary>
        /// Both strings have no initialiser and are null until assigned.
        /// </summary>
        string TimeAi;
        string timeTradSignal;
        /// <summary>
        /// Two separate Stopwatch instances, so one timing span can run while the other is stopped
        /// or reset. A newly created Stopwatch is not running.
        /// </summary>
        Stopwatch stopwatch = new Stopwatch();
        Stopwatch stopwatchAi = new Stopwatch();

        /// <summary>
        /// Neither field has an initialiser, so both are null on a new instance.
        /// </summary>
        HObject image;
        List<NgRegionInfo> ngRegions;
        /// <summary>
        /// 全局句柄
        /// </summary>
        static HTuple _halHandle;


        /// <summary>
        /// 记录图片长宽
        /// </summary>
        HTuple _hv_width = new HTuple(), _hv_height = new HTuple();

        /// <summary>
        /// NoInlining keeps each accessor a separate method call that the JIT does not merge into
        /// its caller. The HTuple getter returns the stored reference itself, not a copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_glo_errorInfor() { return glo_errorInfor; }
        /// <summary>
        /// Replaces the reference without disposing the previous tuple, so afterwards the field and
        /// the caller's argument are the same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_errorInfor(HTuple val) { glo_errorInfor = val; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_glo_testInfor() { return glo_testInfor; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_testInfor(HTuple val) { glo_testInfor = val; }
        /// <summary>
        /// Returns the stored object itself. The caller must not dispose it, and must not use it
        /// after the next ExpSetGlobalVar_glo_Image call, because that call disposes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        HObject ExpGetGlobalVar_glo_Image() { return glo_Image; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_Image(HObject obj)
        {
            // Disposing before overwriting releases the old HALCON object at once. Without this
            // step the old object would become unreachable without ever being disposed.
            if (glo_Image != null)
                glo_Image.Dispose();
            // From here on the class owns obj, and disposing it elsewhere would leave this field
            // pointing to a released object. Passing the instance that is already stored disposes
            // it first and then stores that disposed instance.
            glo_Image = obj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HObject ExpGetGlobalVar_glo_ImageCorrect() { return glo_ImageCorrect; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_ImageCorrect(HObject obj)
        {
            // Passing null disposes the current object and leaves the field null. On the next call
            // the null check then skips Dispose and simply stores the new object.
            if (glo_ImageCorrect != null)
                glo_ImageCorrect.Dispose();
            glo_ImageCorrect = obj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HObject ExpGetGlobalVar_glo_SolarRegion() { return glo_SolarRegion; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_SolarRegion(HObject obj)
        {
            if (glo_SolarRegion != null)
                glo_SolarRegion.Dispose();
            glo_SolarRegion = obj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HObject ExpGetGlobalVar_glo_RegionSolarModel() { return glo_RegionSolarModel; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_RegionSolarModel(HObject obj)
        {
            if (glo_RegionSolarModel != null)
                glo_RegionSolarModel.Dispose();
            glo_RegionSolarModel = obj;
        }
        /// <summary>
        /// The four line contours are stored independently. Setting one disposes only that field's
        /// previous contour and leaves the other three untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        HObject ExpGetGlobalVar_glo_TopLineXLD() { return glo_TopLineXLD; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_TopLineXLD(HObject obj)
        {
            if (glo_TopLineXLD != null)
                glo_TopLineXLD.Dispose();
            glo_TopLineXLD = obj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HObject ExpGetGlobalVar_glo_BottomLineXLD() { return glo_BottomLineXLD; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_BottomLineXLD(HObject obj)
        {
            if (glo_BottomLineXLD != null)
                glo_BottomLineXLD.Dispose();
            glo_BottomLineXLD = obj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HObject ExpGetGlobalVar_glo_LeftLineXLD() { return glo_LeftLineXLD; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_LeftLineXLD(HObject obj)
        {
            if (glo_LeftLineXLD != null)
                glo_LeftLineXLD.Dispose();
            glo_LeftLineXLD = obj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HObject ExpGetGlobalVar_glo_RightLineXLD() { return glo_RightLineXLD; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_RightLineXLD(HObject obj)
        {
            if (glo_RightLineXLD != null)
                glo_RightLineXLD.Dispose();
            glo_RightLineXLD = obj;
        }
        /// <summary>
        /// The four corner objects follow the same rule: each setter disposes only its own previous
        /// object, so replacing all four corners takes four separate calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        HObject ExpGetGlobalVar_glo_CornerTL() { return glo_CornerTL; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_CornerTL(HObject obj)
        {
            if (glo_CornerTL != null)
                glo_CornerTL.Dispose();
            glo_CornerTL = obj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HObject ExpGetGlobalVar_glo_CornerTR() { return glo_CornerTR; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_CornerTR(HObject obj)
        {
            if (glo_CornerTR != null)
                glo_CornerTR.Dispose();
            glo_CornerTR = obj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HObject ExpGetGlobalVar_glo_CornerBL() { return glo_CornerBL; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_CornerBL(HObject obj)
        {
            if (glo_CornerBL != null)
                glo_CornerBL.Dispose();
            glo_CornerBL = obj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HObject ExpGetGlobalVar_glo_CornerBR() { return glo_CornerBR; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_CornerBR(HObject obj)
        {
            if (glo_CornerBR != null)
                glo_CornerBR.Dispose();
            glo_CornerBR = obj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HObject ExpGetGlobalVar_glo_SearchRoi() { return glo_SearchRoi; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_glo_SearchRoi(HObject obj)
        {
            // Dispose is skipped only when the field is null. An empty HObject, such as the
            // initial value, is still disposed.
            if (glo_SearchRoi != null)
                glo_SearchRoi.Dispose();
            glo_SearchRoi = obj;
        }

        /// <summary>
        /// HTuple setters replace the reference without disposing the old tuple, so a tuple that a
        /// caller still holds stays usable after a new one is stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_Correct_Thr() { return alg_Correct_Thr; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_Correct_Thr(HTuple val) { alg_Correct_Thr = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_DoubleSolor_GrayMean() { return alg_DoubleSolor_GrayMean; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_DoubleSolor_GrayMean(HTuple val) { alg_DoubleSolor_GrayMean = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_connerLenthAbs() { return alg_connerLenthAbs; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_connerLenthAbs(HTuple val) { alg_connerLenthAbs = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_EnableAdgeChip() { return alg_EnableAdgeChip; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_EnableAdgeChip(HTuple val) { alg_EnableAdgeChip = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_EdgeChiprRightLeft_Thr() { return alg_EdgeChiprRightLeft_Thr; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_EdgeChiprRightLeft_Thr(HTuple val) { alg_EdgeChiprRightLeft_Thr = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_ThredNew() { return alg_ThredNew; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_ThredNew(HTuple val) { alg_ThredNew = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_EnableBrokenNew() { return alg_EnableBrokenNew; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_EnableBrokenNew(HTuple val) { alg_EnableBrokenNew = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_ConerWith() { return alg_ConerWith; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_ConerWith(HTuple val) { alg_ConerWith = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_ConerAare() { return alg_ConerAare; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_ConerAare(HTuple val) { alg_ConerAare = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_LrWith() { return alg_LrWith; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_LrWith(HTuple val) { alg_LrWith = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_LrAare() { return alg_LrAare; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_LrAare(HTuple val) { alg_LrAare = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_UdHeght() { return alg_UdHeght; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_UdHeght(HTuple val) { alg_UdHeght = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_UdrAare() { return alg_UdrAare; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_UdrAare(HTuple val) { alg_UdrAare = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_EnableBrokenNewBig() { return alg_EnableBrokenNewBig; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_EnableBrokenNewBig(HTuple val) { alg_EnableBrokenNewBig = val; }

        /// <summary>
        /// The caller's tuple is stored by reference. Changing that tuple's contents in place later
        /// also changes what this getter returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_Base_Scale() { return alg_Base_Scale; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_Base_Scale(HTuple val) { alg_Base_Scale = val; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_Location_Thr() { return alg_Location_Thr; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_Location_Thr(HTuple val) { alg_Location_Thr = val; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_Broken_Enable() { return alg_Broken_Enable; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_Broken_Enable(HTuple val) { alg_Broken_Enable = val; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_Broken_Depth() { return alg_Broken_Depth; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_Broken_Depth(HTuple val) { alg_Broken_Depth = val; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_Broken_Width() { return alg_Broken_Width; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_Broken_Width(HTuple val) { alg_Broken_Width = val; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_Broken_CornerLenH() { return alg_Broken_CornerLenH; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_Broken_CornerLenH(HTuple val) { alg_Broken_CornerLenH = val; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_Broken_CornerLenV() { return alg_Broken_CornerLenV; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_Broken_CornerLenV(HTuple val) { alg_Broken_CornerLenV = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_Broken_GrayValue() { return alg_Broken_GrayValue; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_Broken_GrayValue(HTuple val) { alg_Broken_GrayValue = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_Broken_OffsetPix() { return alg_Broken_OffsetPix; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_Broken_OffsetPix(HTuple val) { alg_Broken_OffsetPix = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_Broken_Ero() { return alg_Broken_Ero; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_Broken_Ero(HTuple val) { alg_Broken_Ero = val; }

        /// <summary>
        /// Each Enable tuple is stored exactly as given. These accessors apply no range or type
        /// check, so the getter returns whatever value the caller passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_EdgeChip_Enable() { return alg_EdgeChip_Enable; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_EdgeChip_Enable(HTuple val) { alg_EdgeChip_Enable = val; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_EdgeChip_Thr() { return alg_EdgeChip_Thr; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_EdgeChip_Thr(HTuple val) { alg_EdgeChip_Thr = val; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_EdgeChip_RightLeftThr() { return alg_EdgeChip_RightLeftThr; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_EdgeChip_RightLeftThr(HTuple val) { alg_EdgeChip_RightLeftThr = val; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_EdgeChip_Area() { return alg_EdgeChip_Area; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ExpSetGlobalVar_alg_EdgeChip_Area(HTuple val) { alg_EdgeChip_Area = val; }
        /// <summary>
        /// Like every getter here, returns the stored field directly, and that value is null until
        /// the matching setter has run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        HTuple ExpGetGlobalVar_alg_EdgeChip_Width() { return alg_EdgeChip_Width; }
    }
}
