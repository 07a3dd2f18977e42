/*
 * Prepares and reports one image inspection inside the ImgProcessBase framework. Init, or
 * InitAlgVar, stores the settings object in algorithmVars, which AlgVar later copies into the
 * vision engine's global variables. UpdataPare runs before each image: it pushes the settings,
 * frees the regions, lists and images left from the previous run and takes a copy of the new
 * image. InitDetectList fills the table of defect classes. DrawDisplayImg uses that table with
 * DetectResultList to turn failed test codes into a caption, and draws the original image, the
 * coloured regions and the caption into a new image.
 */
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
        /// variables, so detection runs with the current settings. Booleans are sent as 1 or 0.
        /// </summary>
        public void AlgVar()
        {
            ExpSetGlobalVar_alg_Base_Scale(algorithmVars.Base_Scale);//基础尺寸比例
            ExpSetGlobalVar_alg_Location_Thr(algorithmVars.Location_Thr);//定位区域阈值

            ExpSetGlobalVar_alg_Broken_Enable(algorithmVars.Broken_Enable ? 1 : 0);//开启崩角

            ExpSetGlobalVar_alg_Broken_Depth(algorithmVars.Broken_Depth);  //最大崩角深度
            ExpSetGlobalVar_alg_Broken_Width(algorithmVars.Broken_Width); //最大崩角长度

            //角落崩角
            ExpSetGlobalVar_alg_Broken_CornerLenH(algorithmVars.Broken_CornerLenH);//角落有效尺寸X
            ExpSetGlobalVar_alg_Broken_CornerLenV(algorithmVars.Broken_CornerLenV); //角落有效尺寸Y

            ExpSetGlobalVar_alg_Broken_GrayValue(algorithmVars.Broken_GrayValue); //灰度差异
            ExpSetGlobalVar_alg_Broken_OffsetPix(algorithmVars.Broken_OffsetPix);//边缘保护范围
            ExpSetGlobalVar_alg_Broken_Ero(algorithmVars.Broken_Ero);//崩角腐蚀

            //外观排除
            ExpSetGlobalVar_alg_EdgeChip_Enable(algorithmVars.EdgeChip_Enable ? 1 : 0);//是否外观排除

            ExpSetGlobalVar_alg_EdgeChip_Thr(algorithmVars.EdgeChip_Thr);//灰度阈值

            ExpSetGlobalVar_alg_EdgeChip_RightLeftThr(algorithmVars.EdgeChip_RightLeftThr);//去除左右阈值与晶元的灰度差
            ExpSetGlobalVar_alg_EdgeChip_Area(algorithmVars.EdgeChip_Area);

            ExpSetGlobalVar_alg_EdgeChip_Width(algorithmVars.EdgeChip_Width);//宽度
            ExpSetGlobalVar_alg_EdgeChip_Height(algorithmVars.EdgeChip_Height);//矩形高

            //隐裂
            ExpSetGlobalVar_alg_HideCrack_Direction(algorithmVars.HideCrack_Direction);

            ExpSetGlobalVar_alg_HideCrack_Enable(algorithmVars.HideCrack_Enable ? 1 : 0);

            ExpSetGlobalVar_alg_HideCrack_Ero(algorithmVars.HideCrack_Ero);
            ExpSetGlobalVar_alg_HideCrack_Thr(algorithmVars.HideCrack_Thr);
            ExpSetGlobalVar_alg_HideCrack_Area(algorithmVars.HideCrack_Area);
            ExpSetGlobalVar_alg_HideCrack_Length(algorithmVars.HideCrack_Length);


            //崩边外观

            ExpSetGlobalVar_alg_Edge_Enable(algorithmVars.Edge_Enable ? 1 : 0);

            ExpSetGlobalVar_alg_Edge_Ero(algorithmVars.Edge_Ero);
            ExpSetGlobalVar_alg_Edge_BDDil(algorithmVars.Edge_BDDil);
            ExpSetGlobalVar_alg_Edge_LRDil(algorithmVars.Edge_LRDil);

            ExpSetGlobalVar_alg_Edge_BDCarckSize(algorithmVars.Edge_BDCarckSize);

            ExpSetGlobalVar_alg_Edge_LRCarckSize(algorithmVars.Edge_LRCarckSize);
            ExpSetGlobalVar_alg_Edge_UpDownThthreshold(algorithmVars.Edge_UpDownThthreshold);

            //内部填色
            ExpSetGlobalVar_alg_InnerHide_Enable(algorithmVars.InnerHide_Enable ? 1 : 0);
            ExpSetGlobalVar_alg_InnerHide_Dil(algorithmVars.InnerHide_Dil);
            ExpSetGlobalVar_alg_InnerHide_Ero(algorithmVars.InnerHide_Ero);
            ExpSetGlobalVar_alg_InnerHide_ThrMin(algorithmVars.InnerHide_ThrMin);
            ExpSetGlobalVar_alg_InnerHide_ThrMax(algorithmVars.InnerHide_ThrMax);
            ExpSetGlobalVar_alg_InnerHide_SizeMin(algorithmVars.InnerHide_SizeMin);



            //老化1级角落烧边
            ExpSetGlobalVar_alg_Chamfer_Enable(algorithmVars.Chamfer_Enable ? 1 : 0);
            ExpSetGlobalVar_alg_Chamfer_OldThr(algorithmVars.Chamfer_OldThr);
            ExpSetGlobalVar_alg_Chamfer_OldSize(algorithmVars.Chamfer_OldSize);
            ExpSetGlobalVar_alg_Chamfer_OldEro(algorithmVars.Chamfer_OldEro);
            ExpSetGlobalVar_alg_Chamfer_Size(algorithmVars.Chamfer_Size);
            ExpSetGlobalVar_alg_Chamfer_Ero(algorithmVars.Chamfer_Ero);
            ExpSetGlobalVar_alg_Chamfer_Ththreshold(algorithmVars.Chamfer_Ththreshold);


            //烧穿（线切等）
            ExpSetGlobalVar_alg_LineIvert_IsCrosswise(algorithmVars.LineIvert_IsCrosswise ? 1 : 0);
            ExpSetGlobalVar_alg_LineIvert_Enable(algorithmVars.LineIvert_Enable ? 1 : 0);
            ExpSetGlobalVar_alg_LineIvert_Thr(algorithmVars.LineIvert_Thr);
            ExpSetGlobalVar_alg_LIneIvert_Count(algorithmVars.LineIvert_Count);

            ExpSetGlobalVar_alg_LineIvert_Direction(algorithmVars.LineIvert_Direction);


            //矩形范围
            ExpSetGlobalVar_alg_ROI_LeftX(algorithmVars.ROI_LeftX);
            ExpSetGlobalVar_alg_ROI_LeftY(algorithmVars.ROI_LeftY);
            ExpSetGlobalVar_alg_ROI_RightX(algorithmVars.ROI_RightX);
            ExpSetGlobalVar_alg_ROI_RightY(algorithmVars.ROI_RightY);

            //白片专用
            ExpSetGlobalVar_alg_EnableBrokenNew(algorithmVars.WhriteBreak_EnableBrokenNew ? 1 : 0);
            ExpSetGlobalVar_alg_ConerAare(algorithmVars.WhriteBreak_ConerAare);
            ExpSetGlobalVar_alg_ConerWith(algorithmVars.WhriteBreak_ConerWith);







            ExpSetGlobalVar_alg_LrWith(algorithmVars.WhriteBreak_LrWith);
            ExpSetGlobalVar_alg_LrAare(algorithmVars.WhriteBreak_LrAare);
            ExpSetGlobalVar_alg_UdHeght(algorithmVars.WhriteBreak_UdHeght);
            ExpSetGlobalVar_alg_UdrAare(algorithmVars.WhriteBreak_UdrAare);
            ExpSetGlobalVar_alg_ThredNew(algorithmVars.WhriteBreak_ThredNew);
            ExpSetGlobalVar_alg_EnableBrokenNewBig(algorithmVars.WhriteBreak_EnableBrokenNewBig ? 1 : 0);



            // EdgeChip_RightLeftThr was already sent above; here the same value goes to a second
            // global, so both engine variables hold equal values.
            ExpSetGlobalVar_alg_EdgeChiprRightLeft_Thr(algorithmVars.EdgeChip_RightLeftThr);

            // EdgeChip_Enable likewise goes to a second global, so both switches match.
            ExpSetGlobalVar_alg_EnableAdgeChip(algorithmVars.EdgeChip_Enable ? 1 : 0);

            ExpSetGlobalVar_alg_connerLenthAbs(algorithmVars.Broken_connerLenthAbs);

            ExpSetGlobalVar_alg_DoubleSolor_GrayMean(algorithmVars.DoubleSolor_GrayMean);

            //矫正阈值
            ExpSetGlobalVar_alg_Correct_Thr(algorithmVars.Location_CorrectThr);

        }

        /// <summary>
        /// Only sets up logging and stores the settings; unlike Init, it skips the dongle check and
        /// AtAiIni. The hard cast throws InvalidCastException when alg is another AlgBase type.
        /// </summary>
        public override void InitAlgVar(AlgBase alg)
        {
            LogUtil.Init();//日志初始化
            algorithmVars = (AlgVar_TALRADOR)alg;
        }
        public override void Init(AlgBase alg)
        {
            LogUtil.Init();
            // When the dongle check for key 9001 fails, a message box is shown and the method
            // returns before algorithmVars is set or AtAiIni runs.
            if (!dogUtil.CheckKeyStatus(9001))
            {
                MessageBox.Show("加密狗读取失败！", "提示", MessageBoxButtons.OK);
                return;
            }
            algorithmVars = (AlgVar_TALRADOR)alg;
            AtAiIni();
        }

        /// <summary>
        /// Has no body, so calls do nothing.
        /// </summary>
        public override void LoadUserData()
        {

        }

        /// <summary>
        /// Has no body, so calls do nothing.
        /// </summary>
        public override void Reset()
        {

        }


        public override void UpdataPare(HObject imgs, List<object> vars)
        {
            SW.Restart();
            GloVar();
            // The settings are pushed at the start of every image, so changes made between images
            // take effect on the next run.
            AlgVar();
            // Frees the region objects from the previous run before clearing the lists; clearing
            // alone would not release them.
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
            AT_InitAlgorithmBase();
            testTime = string.Empty;
            testInfo = string.Empty;
            testError = string.Empty;
            // Copies every object in imgs, from index 1 to the end (-1), into glo_Image. The
            // caller's imgs is then disposed, so the caller must not use it after this call.
            HOperatorSet.CopyObj(imgs, out glo_Image, 1, -1);
            if (imgs != null)
                imgs.Dispose();
            // Turns off HALCON's clipping of regions to the image size.
            HOperatorSet.SetSystem("clip_region", "false");

        }

        public override void InitDetectList()
        {
            // Cleared first so repeated calls rebuild the table instead of appending duplicates.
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
        public override HObject DrawDisplayImg()
        {

            Stopwatch sw = new Stopwatch();
            sw.Restart();
            HObject Ho_img = null;
            // Starts as an empty object so a valid HObject is still returned if drawing fails
            // before the window is dumped.
            HOperatorSet.GenEmptyObj(out Ho_img);
            HTuple iconHWin = null;

            try
            {

                HTuple imageWidth, imageHeight;
                HOperatorSet.GetImageSize(Ho_ImageOri, out imageWidth, out imageHeight);
                // Opens an off-screen buffer window at half the image size; SetPart then maps the
                // whole image onto it. A 4000 by 3000 image is therefore dumped as 2000 by 1500.
                HOperatorSet.OpenWindow(0, 0, imageWidth / 2, imageHeight / 2, 0, "buffer", "", out iconHWin);
                HOperatorSet.SetPart(iconHWin, 0, 0, imageHeight - 1, imageWidth - 1);
                string sFont = "";
                // For a Font_Size of 20 this gives "Courier New-20".
                sFont = "Courier New-" + algorithmVars.Font_Size.ToString();
                HOperatorSet.SetFont(iconHWin, sFont);
                HOperatorSet.SetLineWidth(iconHWin, 2);
                HOperatorSet.DispObj(Ho_ImageOri, iconHWin);
                bool result = true;
                bool[] CPresult = new bool[DetectResultList.Count];
                int i = 0;
                string errorInfo = string.Empty;
                foreach (DetectResult item in DetectResultList)
                {
                    // AND-ing every TestResult means one failure makes the whole image fail; an
                    // empty DetectResultList leaves result true and the caption "OK".
                    result &= item.TestResult;
                    CPresult[i] = item.TestResult;
                    if (item.TestResult == false)
                    {
                        foreach (var item2 in item.TestItemDataList)
                        {
                            // Find returns null for a code with no matching class, so unknown
                            // codes add nothing; the Contains check keeps a display name from
                            // being added twice.
                            DetectClass detectClass = DetectClassesList.Find(x => x.TestItemCode == item2);
                            if (detectClass != null && !errorInfo.Contains(detectClass.TestItemDisName))
                                errorInfo += detectClass.TestItemDisName + "_";
                        }
                        // Drops the trailing separator after a failed result's names. Two codes
                        // naming A and B build "A_B_", which becomes "A_B".
                        if (errorInfo.Length > 0 && errorInfo[errorInfo.Length - 1] == '_')
                            errorInfo = errorInfo.Substring(0, errorInfo.Length - 1);
                    }
                    i++;
                }
                // The caption reads OK only when every item passed.
                if (result)
                    errorInfo = "OK";
                {
                    // Only regions with a real object and a colour other than "default" are drawn;
                    // regions marked "default" stay hidden.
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
                // Captures the buffer window's contents as the returned image; the window is
                // closed right after, so it must be dumped first.
                HOperatorSet.DumpWindowImage(out Ho_img, iconHWin);
                HOperatorSet.CloseWindow(iconHWin);



            }
            catch (Exception ex)
            {
                // Closes the window only if OpenWindow got far enough to return a handle. The
                // error text is appended to testError and logged, and the method still returns
                // Ho_img.
                if (iconHWin != null)
                    HOperatorSet.CloseWindow(iconHWin);
                testError += "图像处理过程出错,请联系技术人员" + ex.ToString();
                LogUtil.LogError("输出更新图像出错:" + testError);
            }
            finally
            {
                sw.Stop();
                // Runs on success and on failure, so testInfo always gets the drawing time and the
                // region count.
                testInfo += "显示图像耗时:" + sw.ElapsedMilliseconds + ",HobjList数量:" + HObjectList.Count;
            }

            return Ho_img;
        }


    }

}
