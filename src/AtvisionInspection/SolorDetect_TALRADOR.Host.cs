using ClassBase;
using HalconDotNet;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace AtvisionInspection
{
    public partial class SolorDetect_TALRADOR : ImgProcessBase
    {
        /// <summary>
        /// Pushes every operator threshold from algorithmVars into the vision engine's global
        /// variables, so detection runs with the current settings. Booleans are sent as 1 or 0, and
        /// every value is wrapped as an HTuple first.
        /// </summary>
        public void AlgVar()
        {
          HTuple SCALE = null, LOCATIONTHR = null, BDTHICK = null;
            HTuple BDWIDTH = null, BDXQX = null, BDXQY = null, BDGRAY = null, BDSX = null, BDSSIZE = null;
            HTuple EDDEL = null, EDGRAY = null, EDLRCHA = null, EDSIZE = null, EDRECTX = null;
            HTuple EDRECTY = null, GJX = null;
            HTuple HIBDIR = null, HIENABLE = null, HIERO = null, HITHR = null;
            HTuple HISIZE = null, HIGRAY = null;
            HTuple EOENABLE = null, EODIL = null, EORECT = null;
            HTuple ODENABLE = null, ODDIL = null, ODCARCKSIZE = null;
            HTuple IHENABLE = null, IHDIL = null, IHERO = null, IHTHRMIN = null;
            HTuple IHTHRMAX = null, IHSIZEMIN = null;
            HTuple CEENABLE = null, CEOLDTHRESHOLD = null, CEOLDSIZE = null, CEOLDERO = null;
            HTuple CTHRESHOLD = null, CTHRESHOLDERO = null, CTHTHRESHOLD = null;
            HTuple LIISCROSSWISE = null, LIENABLE = null, LITHR = null, LIWIDTH = null, LIDIRECTION = null;
            HTuple WXDW = null, WYDW = null, HXDW = null, HYDW = null;

            HTuple EnableBrokenNew = null, ConerAare = null, ConerWith = null;
            HTuple LrWith = null, LrAare = null, UdHeght = null, UdrAare = null, ThredNew = null, EnableBrokenNewBig = null;

            SCALE = (HTuple)algorithmVars.Base_Scale;
            ExpSetGlobalVar_alg_Base_Scale(SCALE);//基础尺寸比例
            LOCATIONTHR = (HTuple)algorithmVars.Location_Thr;
            ExpSetGlobalVar_alg_Location_Thr(LOCATIONTHR);//定位区域阈值

            // Pattern for every enable switch in this method: true becomes 1 and false becomes 0.
            BDXQX = (HTuple)(algorithmVars.Broken_Enable ? 1 : 0);
            ExpSetGlobalVar_alg_Broken_Enable(BDXQX);//开启崩角

            BDXQY = (HTuple)algorithmVars.Broken_Depth;
            ExpSetGlobalVar_alg_Broken_Depth(BDXQY);  //最大崩角深度
            BDWIDTH =(HTuple) algorithmVars.Broken_Width;
            ExpSetGlobalVar_alg_Broken_Width(BDWIDTH); //最大崩角长度 

            //角落崩角
            BDTHICK = (HTuple)algorithmVars.Broken_CornerLenH;
            ExpSetGlobalVar_alg_Broken_CornerLenH(BDTHICK);//角落有效尺寸X
            BDGRAY = (HTuple)algorithmVars.Broken_CornerLenV;
            ExpSetGlobalVar_alg_Broken_CornerLenV(BDGRAY); //角落有效尺寸Y

            BDSX = (HTuple)algorithmVars.Broken_GrayValue;
            ExpSetGlobalVar_alg_Broken_GrayValue(BDSX); //灰度差异
            BDSSIZE = (HTuple)algorithmVars.Broken_OffsetPix;
            ExpSetGlobalVar_alg_Broken_OffsetPix(BDSSIZE);//边缘保护范围
            BDSSIZE = (HTuple)algorithmVars.Broken_Ero;
            ExpSetGlobalVar_alg_Broken_Ero(BDSSIZE);//崩角腐蚀

            //外观排除
            EDDEL = (HTuple)(algorithmVars.EdgeChip_Enable ? 1 : 0);
            ExpSetGlobalVar_alg_EdgeChip_Enable(EDDEL);//是否外观排除

            EDGRAY = (HTuple)algorithmVars.EdgeChip_Thr;
            ExpSetGlobalVar_alg_EdgeChip_Thr(EDGRAY);//灰度阈值

            EDLRCHA = (HTuple)algorithmVars.EdgeChip_RightLeftThr;
            ExpSetGlobalVar_alg_EdgeChip_RightLeftThr(EDLRCHA);//去除左右阈值与晶元的灰度差
            EDSIZE = (HTuple)algorithmVars.EdgeChip_Area;
            ExpSetGlobalVar_alg_EdgeChip_Area(EDSIZE);

            EDRECTX = (HTuple)algorithmVars.EdgeChip_Width;
            ExpSetGlobalVar_alg_EdgeChip_Width(EDRECTX);//宽度
            EDRECTY = (HTuple)algorithmVars.EdgeChip_Height;
            ExpSetGlobalVar_alg_EdgeChip_Height(EDRECTY);//矩形高

            //隐裂
            HIBDIR = (HTuple)algorithmVars.HideCrack_Direction;
            ExpSetGlobalVar_alg_HideCrack_Direction(HIBDIR);

            HIENABLE = (HTuple)(algorithmVars.HideCrack_Enable ? 1 : 0);
            ExpSetGlobalVar_alg_HideCrack_Enable(HIENABLE);

            HIERO = (HTuple)algorithmVars.HideCrack_Ero;
            ExpSetGlobalVar_alg_HideCrack_Ero(HIERO);
            HITHR = (HTuple)algorithmVars.HideCrack_Thr;
            ExpSetGlobalVar_alg_HideCrack_Thr(HITHR);
            HISIZE = (HTuple)algorithmVars.HideCrack_Area;
            ExpSetGlobalVar_alg_HideCrack_Area(HISIZE);
            HIGRAY = (HTuple)algorithmVars.HideCrack_Length;
            ExpSetGlobalVar_alg_HideCrack_Length(HIGRAY);


            //崩边外观

            EOENABLE = (HTuple)(algorithmVars.Edge_Enable ? 1 : 0);
            ExpSetGlobalVar_alg_Edge_Enable(EOENABLE);

            EODIL = (HTuple)algorithmVars.Edge_Ero;
            ExpSetGlobalVar_alg_Edge_Ero(EODIL);
            EORECT = (HTuple)algorithmVars.Edge_BDDil;
            ExpSetGlobalVar_alg_Edge_BDDil(EORECT);
           GJX = (HTuple)algorithmVars.Edge_LRDil;
            ExpSetGlobalVar_alg_Edge_LRDil(GJX);

            ODENABLE = (HTuple)algorithmVars.Edge_BDCarckSize;
            ExpSetGlobalVar_alg_Edge_BDCarckSize(ODENABLE);

            ODDIL = (HTuple)algorithmVars.Edge_LRCarckSize;
            ExpSetGlobalVar_alg_Edge_LRCarckSize(ODDIL);
            ODCARCKSIZE = (HTuple)algorithmVars.Edge_UpDownThthreshold;
            ExpSetGlobalVar_alg_Edge_UpDownThthreshold(ODCARCKSIZE);

            //内部填色
            IHENABLE = (HTuple)(algorithmVars.InnerHide_Enable ? 1 : 0);
            ExpSetGlobalVar_alg_InnerHide_Enable(IHENABLE);
            IHDIL = (HTuple)algorithmVars.InnerHide_Dil;
            ExpSetGlobalVar_alg_InnerHide_Dil(IHDIL);
            IHERO = (HTuple)algorithmVars.InnerHide_Ero;
            ExpSetGlobalVar_alg_InnerHide_Ero(IHERO);
            IHTHRMIN = (HTuple)algorithmVars.InnerHide_ThrMin;
            ExpSetGlobalVar_alg_InnerHide_ThrMin(IHTHRMIN);
            IHTHRMAX = (HTuple)algorithmVars.InnerHide_ThrMax;
            ExpSetGlobalVar_alg_InnerHide_ThrMax(IHTHRMAX);
            IHSIZEMIN = (HTuple)algorithmVars.InnerHide_SizeMin;
            ExpSetGlobalVar_alg_InnerHide_SizeMin(IHSIZEMIN);



            //老化1级角落烧边
            CEENABLE =(HTuple)( algorithmVars.Chamfer_Enable ? 1 : 0);
            ExpSetGlobalVar_alg_Chamfer_Enable(CEENABLE);
            CEOLDTHRESHOLD = (HTuple)algorithmVars.Chamfer_OldThr;
            ExpSetGlobalVar_alg_Chamfer_OldThr(CEOLDTHRESHOLD);
            CEOLDSIZE = (HTuple)algorithmVars.Chamfer_OldSize;
            ExpSetGlobalVar_alg_Chamfer_OldSize(CEOLDSIZE);
            CEOLDERO = (HTuple)algorithmVars.Chamfer_OldEro;
            ExpSetGlobalVar_alg_Chamfer_OldEro(CEOLDERO);
            CTHRESHOLD = (HTuple)algorithmVars.Chamfer_Size;
            ExpSetGlobalVar_alg_Chamfer_Size(CTHRESHOLD);
            CTHRESHOLDERO = (HTuple)algorithmVars.Chamfer_Ero;
            ExpSetGlobalVar_alg_Chamfer_Ero(CTHRESHOLDERO);
            CTHTHRESHOLD = (HTuple)algorithmVars.Chamfer_Ththreshold;
            ExpSetGlobalVar_alg_Chamfer_Ththreshold(CTHTHRESHOLD);


            //烧穿（线切等）
            LIISCROSSWISE = (HTuple)(algorithmVars.LineIvert_IsCrosswise ? 1 : 0);
            ExpSetGlobalVar_alg_LineIvert_IsCrosswise(LIISCROSSWISE);
            LIENABLE = (HTuple)(algorithmVars.LineIvert_Enable ? 1 : 0);
            ExpSetGlobalVar_alg_LineIvert_Enable(LIENABLE);
            LITHR = (HTuple)algorithmVars.LineIvert_Thr;
            ExpSetGlobalVar_alg_LineIvert_Thr(LITHR);
            LIWIDTH = (HTuple)algorithmVars.LineIvert_Count;
            ExpSetGlobalVar_alg_LIneIvert_Count(LIWIDTH);

            LIDIRECTION = (HTuple)algorithmVars.LineIvert_Direction;                
            ExpSetGlobalVar_alg_LineIvert_Direction(LIDIRECTION);


            //矩形范围
            WXDW = (HTuple)algorithmVars.ROI_LeftX;
            ExpSetGlobalVar_alg_ROI_LeftX(WXDW);
            WYDW = (HTuple)algorithmVars.ROI_LeftY;
            ExpSetGlobalVar_alg_ROI_LeftY(WYDW);
            HXDW = (HTuple)algorithmVars.ROI_RightX;
            ExpSetGlobalVar_alg_ROI_RightX(HXDW);
            HYDW = (HTuple)algorithmVars.ROI_RightY;
            ExpSetGlobalVar_alg_ROI_RightY(HYDW);

            //白片专用
            EnableBrokenNew = (HTuple)(algorithmVars.WhriteBreak_EnableBrokenNew ? 1 : 0);
            ExpSetGlobalVar_alg_EnableBrokenNew(EnableBrokenNew);
            ConerAare = (HTuple)algorithmVars.WhriteBreak_ConerAare;
            ExpSetGlobalVar_alg_ConerAare(ConerAare);
            ConerWith = (HTuple)algorithmVars.WhriteBreak_ConerWith;
            ExpSetGlobalVar_alg_ConerWith(ConerWith);







            LrWith = (HTuple)algorithmVars.WhriteBreak_LrWith;
            ExpSetGlobalVar_alg_LrWith(LrWith);
            LrAare = (HTuple)algorithmVars.WhriteBreak_LrAare;
            ExpSetGlobalVar_alg_LrAare(LrAare);
            UdHeght = (HTuple)algorithmVars.WhriteBreak_UdHeght;
            ExpSetGlobalVar_alg_UdHeght(UdHeght);
            UdrAare = (HTuple)algorithmVars.WhriteBreak_UdrAare;
            ExpSetGlobalVar_alg_UdrAare(UdrAare);
            ThredNew = (HTuple)algorithmVars.WhriteBreak_ThredNew;
            ExpSetGlobalVar_alg_ThredNew(ThredNew);
            EnableBrokenNewBig = (HTuple)(algorithmVars.WhriteBreak_EnableBrokenNewBig ? 1 : 0);
            ExpSetGlobalVar_alg_EnableBrokenNewBig(EnableBrokenNewBig);



            // EdgeChip_RightLeftThr was already sent above. This writes the same value to a second
            // global, so both engine variables always carry one setting.
            HTuple Thr_RightLeft = null;
            Thr_RightLeft = (HTuple)algorithmVars.EdgeChip_RightLeftThr;
            ExpSetGlobalVar_alg_EdgeChiprRightLeft_Thr(Thr_RightLeft);

            // EdgeChip_Enable also drives this second switch, so the edge-chip option turns both
            // globals on or off together.
            HTuple EAdgeChip_HuiNei = null;
            EAdgeChip_HuiNei = (HTuple)(algorithmVars.EdgeChip_Enable ? 1 : 0);           
            ExpSetGlobalVar_alg_EnableAdgeChip(EAdgeChip_HuiNei);

            HTuple EDGETHICK = null;
            EDGETHICK = (HTuple)algorithmVars.Broken_connerLenthAbs;
            ExpSetGlobalVar_alg_connerLenthAbs(EDGETHICK);

            HTuple DoubleSolor_GrayMean = (HTuple)algorithmVars.DoubleSolor_GrayMean;
            ExpSetGlobalVar_alg_DoubleSolor_GrayMean(DoubleSolor_GrayMean);

            //矫正阈值
            HTuple Location_CorrectThr = (HTuple)algorithmVars.Location_CorrectThr;
            ExpSetGlobalVar_alg_Correct_Thr(Location_CorrectThr);

        }

        /// <summary>
        /// Loads the parameters without the licence key check or the AtAiIni call that Init
        /// performs.
        /// </summary>
        public override void InitAlgVar(AlgBase alg)
        {
            LogUtil.Init();//日志初始化
            algorithmVars = (AlgVar_TALRADOR)alg;
        }
        public override void Init(AlgBase alg)
        {
            LogUtil.Init();
            // When the key check fails, the method returns after the message box. algorithmVars
            // keeps its previous value and AtAiIni never runs, so detection in that state works
            // without the operator's new settings.
            if (!dogUtil.CheckKeyStatus(9001))
            {
                MessageBox.Show("加密狗读取失败！", "提示", MessageBoxButtons.OK);
                return;
            }
            algorithmVars = (AlgVar_TALRADOR)alg;
            AtAiIni();
        }

        public override void LoadUserData()
        {

        }

        public override void Reset()
        {

        }


        /// <summary>
        /// Prepares one new inspection cycle. Globals and algorithm parameters go to the engine
        /// first. Then the results of the previous image are released and cleared, and only after
        /// that is the new image taken in.
        /// </summary>
        public override void UpdataPare(HObject imgs, List<object> vars)
        {
            SW.Restart();
            GloVar();
            AlgVar();
            // Each region is disposed before the list is cleared. Clearing alone would drop the
            // references but leave the HALCON objects allocated.
            foreach (ExecRegion item in hObjList)
            {
                item.regionHobj?.Dispose();
            }
            hObjList.Clear();
            execDataValueList.Clear();
            execResultBoolList.Clear();
            if (ho_imageDisp != null)
                ho_imageDisp.Dispose();
            if (ho_ImageOri != null)
                ho_ImageOri.Dispose();
            // Runs after the previous results are cleared and before the new image is copied in.
            AT_InitAlgorithmBase();
            testTime = string.Empty;
            testInfo = string.Empty;
            testError = string.Empty;
            // glo_Image gets its own copy of the input. The caller's image is disposed just below,
            // so the caller must not use imgs after this call.
            HOperatorSet.CopyObj(imgs, out glo_Image, 1, -1);
            if (imgs != null)
                imgs.Dispose();
            // Turns off HALCON's system-wide clipping of regions to the image size for the regions
            // created from here on.
            HOperatorSet.SetSystem("clip_region", "false");

        }

        /// <summary>
        /// Clearing first keeps repeated calls from registering the same defect category twice.
        /// </summary>
        public override void InitDetectList()
        {
            detectClassesList.Clear();
            detectClassesList.Add(new DetectClass(1, "OverLap_F", "重片检测", "照片正面检测到太子重片", Grade._0, ""));
            detectClassesList.Add(new DetectClass(6, "OverLap_B", "重片检测_B", "照片反面检测到太子重片", Grade._0, ""));
            detectClassesList.Add(new DetectClass(4, "Position", "定位", "照片定位失败or漏检照片", Grade._0, ""));
            detectClassesList.Add(new DetectClass(8, "BigBreak", "崩边", "照片边缘出现轻微崩边(Ng1)", Grade._2, ""));
            detectClassesList.Add(new DetectClass(1, "崩边", "照片边缘出现严重崩边(Ng1,很严重的那种)", "BigBreak2Class", Grade._0, "BigBreak2Class"));
            detectClassesList.Add(new DetectClass(1, "崩边", "照片边缘出现严重崩边(Ng1,超级严重的那种)", "BigBreak4Class", Grade._0, "BigBreak4Class"));
            detectClassesList.Add(new DetectClass(1, "崩边", "照片边缘出现严重崩边(Ng1,超超级严重的那种)", "BigBreak8Class", Grade._0, "BigBreak8Class"));
            detectClassesList.Add(new DetectClass(1, "崩边", "照片出现Ng-1，边缘出现神秘崩边", "Gray_Mcor_J", Grade._0, "Gray_Mcor_J"));
            detectClassesList.Add(new DetectClass(1, "崩边", "照片出现Ng-1，边缘出现神秘崩边", "Gray_R_J", Grade._0, "Gray_R_J"));
            detectClassesList.Add(new DetectClass(1, "崩边", "照片出现Ng-1，边缘出现神秘崩边", "Gray_b_jcol_t", Grade._0, "Gray_b_jcol_t"));
            detectClassesList.Add(new DetectClass(1, "崩边", "照片出现Ng-1，边缘出现神秘崩边", "Gray_alg_jcol_t", Grade._0, "Gray_alg_jcol_t"));
            detectClassesList.Add(new DetectClass(1, "崩边", "照片出现Ng-1，边缘出现神秘崩边", "Chip_t", Grade._0, "Chip_t"));
            detectClassesList.Add(new DetectClass(1, "崩边", "照片出现Ng-1，边缘出现神秘崩边", "Gray_Mcor_Open_t", Grade._0, "Gray_Mcor_Open_t"));
            detectClassesList.Add(new DetectClass(1, "崩边", "照片出现Ng-1，边缘出现神秘崩边", "Gray_Mcor_Open_Inner_t", Grade._10, "Gray_Mcor_Open_Inner_t"));
            detectClassesList.Add(new DetectClass(1, "崩边", "照片出现Ng-1，边缘出现神秘崩边:角落裂痕", "CornerChippingl_t", Grade._0, "CornerChippingl_t"));
            detectClassesList.Add(new DetectClass(1, "崩边", "照片出现Ng-1，边缘出现神秘崩边:边缘缺角", "MarginalSever_w", Grade._0, "MarginalSever_w"));
        }
        /// <summary>
        /// Draws the original image, the coloured defect regions and a pass/fail caption into an
        /// off-screen buffer window, and returns a snapshot of it. On any error it returns the
        /// empty object created at the start.
        /// </summary>
        public override HObject DrawDisplayImg()
        {

            Stopwatch sw = new Stopwatch();
            sw.Restart();
            HObject Ho_img = null;
            HOperatorSet.GenEmptyObj(out Ho_img);
            HTuple iconHWin = null;

            try
            {

                HTuple christOfImageWeight, christOfImageHeight;
                HOperatorSet.GetImageSize(Ho_ImageOri, out christOfImageWeight, out christOfImageHeight);
                // The buffer window is half the image size in each direction, so the returned
                // picture is scaled down. For example, a 4000x3000 image gives a 2000x1500 result.
                HOperatorSet.OpenWindow(0, 0, christOfImageWeight / 2, christOfImageHeight / 2, 0, "buffer", "", out iconHWin);
                // Maps the whole image into the smaller window, so no part of the image is
                // cropped.
                HOperatorSet.SetPart(iconHWin, 0, 0, christOfImageHeight - 1, christOfImageWeight - 1);
                string sFont = "";
                // The font size comes from the operator settings, for example "Courier New-20"
                // when Font_Size is 20.
                sFont = "Courier New-" + algorithmVars.Font_Size.ToString();
                HOperatorSet.SetFont(iconHWin, sFont);
                HOperatorSet.SetLineWidth(iconHWin, 2);
                HOperatorSet.DispObj(Ho_ImageOri, iconHWin);
                // result ANDs every item's outcome, so one failed item makes it false. CPresult
                // keeps each item's own outcome for the captions.
                bool result = true;
                bool[] CPresult = new bool[DetectResultList.Count];
                int i = 0;
                string errorInfo = string.Empty;
                foreach (DetectResult item in DetectResultList)
                {
                    result &= item.TestResult;
                    CPresult[i] = item.TestResult;
                    if (item.TestResult == false)
                    {
                        foreach (var item2 in item.TestItemDataList)
                        {
                            // A failed item's codes are turned into display names. Codes with no
                            // registered category are skipped, and a name is added only once.
                            DetectClass detectClass = DetectClassesList.Find(x => x.TestItemCode == item2);
                            if (detectClass != null && !errorInfo.Contains(detectClass.TestItemDisName))
                                errorInfo += detectClass.TestItemDisName + "_";
                        }
                        // Removes the trailing separator, for example "BigBreak_Position_" becomes
                        // "BigBreak_Position".
                        if (errorInfo.Length > 0 && errorInfo[errorInfo.Length - 1] == '_')
                            errorInfo = errorInfo.Substring(0, errorInfo.Length - 1);
                    }
                    i++;
                }
                // The caption reads OK only when every item passed.
                if (result)
                    errorInfo = "OK";
                {
                    // Regions whose colour is "default" are not drawn, and neither are null
                    // entries.
                    List<ExecRegion> RegionList = this.HObjectList.FindAll(x => { return x != null && x.regionHobj != null && x.regionColor != "default"; });
                    foreach (var regionDate in RegionList)
                    {
                        HalconUtil.DispObj(iconHWin, regionDate.regionHobj, regionDate.regionColor);
                    }
                }
                i = 0;
                // Draws one caption per result at the same position with the same text, green when
                // every item passed and red otherwise.
                foreach (var checkResult in CPresult)
                {
                    HalconUtil.disp_message(iconHWin, errorInfo, "window", 0, 50, result ? "green" : "red", "false");
                    i++;
                }
                // The snapshot must be taken before the window is closed, because the buffer
                // contents are lost when it closes.
                HOperatorSet.DumpWindowImage(out Ho_img, iconHWin);
                HOperatorSet.CloseWindow(iconHWin);



            }
            catch (Exception ex)
            {
                if (iconHWin != null)
                    HOperatorSet.CloseWindow(iconHWin);
                testError += "图像处理过程出错,请联系技术人员" + ex.ToString();
                LogUtil.LogError("输出更新图像出错:" + testError);
            }
            finally
            {
                sw.Stop();
                testInfo += "显示图像耗时:" + sw.ElapsedMilliseconds + ",HobjList数量:" + HObjectList.Count;
            }

            return Ho_img;
        }


    }

}
