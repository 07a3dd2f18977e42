/*
 * Runs one solar-cell inspection pass that combines an AI stage with a traditional stage and
 * prepares the images for display. TestMain times AtAiimageDetect on a copy of the global image,
 * then TestTradion, and logs both times in its finally block. AtAiIni must run first: it builds
 * four model instances and, through IniAtAial, loads a reference image into the shared image field
 * and runs a warm-up detection. AtAiimageDetect splits the image into tiles, runs each model on
 * its own tile, and collects failing findings into the shared NG lists and results. It returns a
 * merged tile picture plus a full image that EnhanceImage produces by magnifying and sharpening
 * each flagged area.
 */
using ATAiData;
using ATvision_AI;
using ClassBase;
using HalconDotNet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DALBENIA;
using static HalconDotNet.HOperatorSet;

namespace AtvisionInspection
{
    public partial class SolorDetect_TALRADOR : ImgProcessBase
    {

        public override void TestMain()
        {
            // sw times the AI and traditional stages together, while the fields stopwatchAi and
            // stopwatch are restarted to time each stage on its own.
            Stopwatch sw = new Stopwatch();
            // The three time strings start empty so the log in finally still prints, with blanks,
            // if an exception cuts the pass short.
            string aiTime = string.Empty;
            string tradTime = string.Empty;
            string totalTime = string.Empty;
            try
            {
                sw.Start();
                stopwatchAi.Restart();
                // The detector gets its own copy of the global image because AtAiimageDetect
                // disposes the image it is given. The result is null when AI is off or not
                // initialised, when fewer than four tiles come back, or when an exception occurs
                // before the result is built.
                var img = AtAiimageDetect(new AcqImageInfo(ExpGetGlobalVar_glo_Image().CopyObj(1, -1)), algorithmVars, false); ;
                stopwatchAi.Stop();
                aiTime = stopwatchAi.ElapsedMilliseconds.ToString();
                stopwatch.Restart();
                TestTradion();
                stopwatch.Stop();
                tradTime = stopwatch.ElapsedMilliseconds.ToString();
                sw.Stop();
                totalTime = sw.ElapsedMilliseconds.ToString();
                if (algorithmVars.Enable_Ai)
                {
                    // On a successful pass AtAiimageDetect adds the AI region itself, and this
                    // check stops a second entry. Otherwise a copy of the plain global image is
                    // added under the AI region name.
                    if (HObjectList.Find(c => c.ExecMehtod == nameof(AT_AddExecRegion)) == null)
                        AT_AddExecRegion(ExpGetGlobalVar_glo_Image().CopyObj(1, -1), Resource1.SolorDetect_TALRADOR_AiRegionName, Resource1.SolorDetect_TALRADOR_AiRegionColor, Resource1.SolorDetect_TALRADOR_AiRegionColor2, Resource1.SolorDetect_TALRADOR_AiRegionDraw, 0, "");
                }
                GetTestResult(new List<ResultAnalysis>());
                GenerateDisplayImg();
                // A null result means no AI image was built, so the raw global image is shown.
                // Otherwise both objects of the AI result are appended: the merged tiles, then the
                // enhanced image.
                if (img == null)
                    ConcatObj(ho_imageDisp, ExpGetGlobalVar_glo_Image(), out ho_imageDisp);
                else
                    ConcatObj(ho_imageDisp, img.ho_Image, out ho_imageDisp);
            }
            catch (Exception ex)
            {
                // Errors are appended to testError rather than rethrown, so TestMain reaches its
                // finally block and returns normally.
                testError = testError + Resource1.SolorDetect_TALRADOR_TestMain_检测错误__ + ex.ToString();
                LogUtil.LogError(Resource1.SolorDetect_TALRADOR_TestMain_异常__ + testError);
            }
            finally
            {

                // SW is stopped but never started in this method. testTime is therefore its total
                // elapsed time up to this point, separate from the local sw.
                SW.Stop();
                testTime = SW.ElapsedMilliseconds.ToString();
                // TimeAi is only assigned at the end of a full AI pass, so a pass that stops early
                // logs the value left by an earlier pass.
                LogUtil.LogResult(TimeAi + Resource1.SolorDetect_TALRADOR_TestMain__TestMain异常__ + aiTime + "   " + timeTradSignal + Resource1.SolorDetect_TALRADOR_TestMain__TestMain传统__ + tradTime + Resource1.SolorDetect_TALRADOR_TestMain__TestMain两者耗时__ + totalTime + Resource1.SolorDetect_TALRADOR_TestMain__SolorDetect_ZPYL总耗时 + testTime);
            }
        }

        [Description("AtAiIni_参数平台AI初始化")]
        public void AtAiIni()
        {

            // If the key check fails, the user is told, no model is created and isAiInitialized is
            // left unchanged, so AtAiimageDetect skips its AI branch.
            if (!dogUtil.CheckKeyStatus(9002))
            {
                MessageBox.Show(Resource1.SolorDetect_TALRADOR_AtAiIni, Resource1.SolorDetect_TALRADOR_AtAiIni_Caption, MessageBoxButtons.OK);
                return;
            }
            // A call made after a successful initialisation does nothing, so the models are built
            // once per instance.
            if (!isAiInitialized)
            {

                AtvisionAiClassList.Clear();
                // Four instances are created from the same model path, one for each tile index
                // from 0 to 3. AtAiimageDetect depends on this order because instance i predicts
                // on tile i.
                for (int i = 0; i < 4; i++)
                {
                    var path = Resource1.SolorDetect_TALRADOR_AtAiIni__ + ProjectName + Resource1.SolorDetect_TALRADOR_AtAiIni__onnx;
                    AtvisionAiClassList.Add(new AtvisionAiClass(i, path,algorithmVars.Enable_AiGpu));
                }
                // The flag is set before IniAtAial because the warm-up detection there only runs
                // its AI branch when isAiInitialized is already true.
                isAiInitialized = true;
                IniAtAial();
                // Success is reported even if the warm-up fails, because IniAtAial catches its own
                // errors.
                testInfo += Resource1.SolorDetect_TALRADOR_AtAiIni__AI参数调用成功_;
                LogUtil.LogResult(Resource1.SolorDetect_TALRADOR_AtAiIni__AI参数调用成功_);
            }

        }

        private void IniAtAial()
        {
            try
            {
                HOperatorSet.GenEmptyObj(out image);
                String picture = Environment.CurrentDirectory + Resource1.SolorDetect_TALRADOR_IniAtAial__ + ProjectName + Resource1.SolorDetect_TALRADOR_IniAtAial__;

                // The reference image is read into the shared image field and stays loaded.
                // AtAiimageDetect later segments it in place of the incoming image when the empty
                // or irregular check fires.
                HOperatorSet.ReadImage(out image, picture);
                // This is a warm-up pass with isINI true, so the first timing label gets the
                // initialisation prefix. The detector disposes only the copy it is given, which
                // leaves the image field intact.
                AtAiimageDetect(new AcqImageInfo(image.CopyObj(1, -1)), algorithmVars, true);


            }
            catch (Exception ex)
            {
                // Failures here are shown in a message box and recorded in testError but not
                // rethrown.
                MessageBox.Show(Resource1.SolorDetect_TALRADOR_IniAtAial___AI初始化__ + ex.ToString());
                testError = testError + Resource1.SolorDetect_TALRADOR_IniAtAial__检测错误__ + ex.ToString();
                LogUtil.LogError(Resource1.SolorDetect_TALRADOR_TestMain_异常__ + testError);

            }
        }

        /// <summary>
        /// Bitmap to hobject
        /// </summary>
        public void Bitmap24ToHObject(Bitmap bitmap, out HObject image)
        {

            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            // LockBits with Format24bppRgb gives pixels in blue-green-red byte order, which is why
            // the HALCON image below is built with "bgr".
            BitmapData bmpData = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

            HOperatorSet.GenImageInterleaved(out image, bmpData.Scan0, "bgr", bitmap.Width, bitmap.Height, 0, "byte", 0, 0, 0, 0, -1, 0);
            // The bits stay locked until GenImageInterleaved has read from Scan0. The bitmap
            // passed in is then disposed, so callers must not use it afterwards.
            bitmap.UnlockBits(bmpData);
            //释放资源
            IDisposableUtils.Dispose(ref bitmap);
        }


        /// <summary>
        /// Exposes the ngRegions field, which AtAiimageDetect clears and refills on each AI pass
        /// and hands to EnhanceImage.
        /// </summary>
        public List<NgRegionInfo> NgRegionInfos
        {
            get { return ngRegions; }
            set { ngRegions = value; }
        }

        /// <summary>
        /// The given image is disposed on every path: in finally inside the AI branch, or in the
        /// check just before the return. The result stays null unless the AI branch gets at least
        /// four tiles and reaches the point where the result is built.
        /// </summary>
        private ImgProData AtAiimageDetect(AcqImageInfo aiBitmap, AlgVar_TALRADOR algVar, bool isINI)

        {
            ImgProData imgProData = null;
            if (algorithmVars.Enable_Ai && isAiInitialized)
            {

                try
                {
                    // Clearing first keeps findings from an earlier image out of this pass's
                    // enhancement.
                    NgRegionInfos.Clear();

                    HObject ho_model;
                    AtvisonAiBase atvisonAiBase = new AtvisonAiBase();
                    HTuple isGoon = new HTuple();
                    HTuple isIrregular = new HTuple();
                    //test Time
                    Stopwatch Sw = new Stopwatch();

                    Sw.Restart();
                    //1.检测抽测
                    DetectEmpty(out isGoon);
                    Sw.Stop();
                    // Each stage's elapsed time goes into its own labelled string, and these are
                    // joined into TimeAi only at the end of a full pass.
                    var timeAi0 = (isINI ? "初始化：[空片检测]: " : "") + "[空片检测]: " + Sw.ElapsedMilliseconds.ToString();
                    Sw.Restart();
                    //2.传统检测不规则图形
                    DetecUnreggller(aiBitmap.Ho_Image, out isIrregular
                        
                      );
                    Sw.Stop();
                    var timeAi1 = "[传统检测]: " + Sw.ElapsedMilliseconds.ToString();
                    Sw.Restart();
                    // When DetectEmpty reports 0 or the irregular check reports 1, the reference
                    // image loaded by IniAtAial is segmented in place of the incoming one.
                    if (isGoon == 0 || isIrregular == 1)
                    {

                        atvisonAiBase.ImageSegmentation(image.CopyObj(1, -1), 1344, 2, out ho_model);
                    }
                    else
                    {
                        atvisonAiBase.ImageSegmentation(aiBitmap.Ho_Image.CopyObj(1, -1), 1344, 2, out ho_model);
                    }
                    Sw.Stop();
                    var timeAi2 = "[图片裁剪]: " + Sw.ElapsedMilliseconds.ToString();
                    Sw.Restart();
                    // With fewer than four tiles nothing below runs, imgProData stays null and
                    // TimeAi keeps its previous value.
                    if (atvisonAiBase.Images.Count >= 4)
                    {
                        //2.ai 检测
                        AtvisionAiClassList.ElementAt(index: 0).Predicthions(atvisonAiBase.Images[0], 0, algVar);
                        // Together with the call above, each instance i predicts on tile i and
                        // fills its own atvisionAitypesList, which the loop below reads.
                        AtvisionAiClassList.ElementAt(index: 1).Predicthions(atvisonAiBase.Images[1], 1, algVar);
                        AtvisionAiClassList.ElementAt(index: 2).Predicthions(atvisonAiBase.Images[2], 2, algVar);
                        AtvisionAiClassList.ElementAt(index: 3).Predicthions(atvisonAiBase.Images[3], 3, algVar);
                        Sw.Stop();
                        var timeAi3 = "[AI检测推理]: " + Sw.ElapsedMilliseconds.ToString();
                        Sw.Restart();
                        // There is one entry per defect label, and a failing finding with a
                        // matching label sets that entry's Result to false.
                        List<AtvisionAitype> AiAlgWriInfos = new List<AtvisionAitype>();
                        AiAlgWriInfos.Add(new AtvisionAitype(Resource1.裂纹, Resource1.SolorDetect_TALRADOR_AtAiimageDetect_AlgWri1));
                        AiAlgWriInfos.Add(new AtvisionAitype(Resource1.缺角, Resource1.SolorDetect_TALRADOR_AtAiimageDetect_AlgWri2));
                        AiAlgWriInfos.Add(new AtvisionAitype(Resource1.断面, Resource1.SolorDetect_TALRADOR_AtAiimageDetect_AlgWri3));
                        AiAlgWriInfos.Add(new AtvisionAitype(Resource1.脏污, Resource1.SolorDetect_TALRADOR_AtAiimageDetect_AlgWri4));
                        int aiIndex = 0;
                        // info collects the names already reported, so a DetectName already
                        // present in it produces no further ExecResultBool during this pass.
                        string info = Resource1.SolorDetect_TALRADOR_AtAiimageDetect____;
                        bool aiResult1 = true;
                        bool aiResult2 = true;
                        
                        // aiIndex is the position of each model instance in the list. Findings from
                        // instances 0 and 2 clear aiResult1, and the others clear aiResult2. The
                        // merged image only gets the overall pass flag when both are still true.
                        foreach (var ai in AtvisionAiClassList)
                        {
                            foreach (var item in ai.atvisionAitypesList)
                            {
                                // Every failing finding adds its points and regions, even when its
                                // name was already reported or its label is switched off.
                                if (!item.Result)
                                {
                                    AddNgPoint(item.ngPoints);
                                    NgRegionInfos.AddRange(item.NgRegionInfos);
                                    if (!info.Contains(item.DetectName))
                                    {
                                        // The four nested checks let a finding through unless its
                                        // label is one whose Enable flag is false, and any other
                                        // label always passes. For example, a smudge finding with
                                        // Enable_AISmudgy false is still drawn and enhanced, but
                                        // it creates no result entry and leaves both pass flags
                                        // true.
                                        if (item.LableName != Resource1.脏污 || algorithmVars.Enable_AISmudgy)
                                        {
                                            if (item.LableName != Resource1.裂纹 || algorithmVars.Enable_AISubfissure)
                                            {
                                                if (item.LableName != Resource1.缺角 || algorithmVars.Enable_AiBraek)
                                                {
                                                    if (item.LableName != Resource1.断面 || algorithmVars.Enable_AIFragment)
                                                    {
                                                        execResultBoolList.Add(new ExecResultBool(item.LableName, item.DetectName, false, aiIndex.ToString()));
                                                        info = info + item.DetectName + " ";
                                                        if (aiIndex == 0 || aiIndex == 2)
                                                            aiResult1 = false;
                                                        else
                                                            aiResult2 = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    var aiAlgWri = AiAlgWriInfos.Find(p => p.LableName == item.LableName);
                                    if (aiAlgWri != null)
                                        aiAlgWri.Result = false;
                                }
                            }
                            aiIndex++;
                        }
                        // The four tiles are combined into one bitmap, which is marked with the
                        // overall pass flag.
                        var mergedTiles = MergerImg(new Image[]{
                            atvisonAiBase.Images[0],
                            atvisonAiBase.Images[1],
                            atvisonAiBase.Images[2],
                            atvisonAiBase.Images[3]}, aiResult1 && aiResult2);
                        HOperatorSet.GenEmptyObj(out HObject aiImages);
                        aiImages.Dispose();
                        // The empty object made just above is disposed before this call fills
                        // aiImages. Bitmap24ToHObject also disposes the merged bitmap.
                        Bitmap24ToHObject((Bitmap)mergedTiles, out aiImages);
                        HObject EnhancedImage;
                        // With no NG regions, the segmentation output is copied unchanged.
                        // Otherwise EnhanceImage paints the magnified, sharpened areas into
                        // ho_model itself.
                        if(NgRegionInfos.Count==0)
                        {
                            EnhancedImage = ho_model.CopyObj(1, -1);
                        }
                        else
                        {
                            
                            EnhanceImage(ho_model, NgRegionInfos, out EnhancedImage);
                        }
                       
                        // aiImages ends up holding two objects: the merged tile bitmap first,
                        // then the enhanced full image.
                        ConcatObj(aiImages, EnhancedImage, out aiImages);
                        EnhancedImage?.Dispose();
                        ho_model?.Dispose();
                        // Copies are handed to ImgProData and AT_AddExecRegion because aiImages
                        // is disposed right after.
                        imgProData = new ImgProData(aiImages.CopyObj(1, -1), aiBitmap.WaferId);
                        AT_AddExecRegion(aiImages.CopyObj(1, -1), Resource1.SolorDetect_TALRADOR_AiRegionName, Resource1.SolorDetect_TALRADOR_AiRegionColor, Resource1.SolorDetect_TALRADOR_AiRegionColor2, Resource1.SolorDetect_TALRADOR_AiRegionDraw, 0, "");
                        aiImages?.Dispose();
                        //释放Image
                        foreach (var image1 in atvisonAiBase.Images)
                            image1?.Dispose();
                        Sw.Stop();

                        var timeAi4 = "[AI分类]: " + Sw.ElapsedMilliseconds.ToString();
                        // The five stage times are joined into TimeAi, which TestMain's final log
                        // reads.
                        TimeAi = timeAi0 + "   " + timeAi1 + "   " + timeAi2 + "   " + timeAi3 + "   " + timeAi4;

                    }

                }
                catch (Exception ex)
                {
                    // The exception is logged instead of thrown, and if it happens before the
                    // result is built, imgProData stays null.
                    testError = testError + "AI检测错误" + ex.ToString();
                    LogUtil.LogError(Resource1.SolorDetect_TALRADOR_TestMain_异常__ + testError);
                }
                finally
                {

                    // The caller's image is released whether or not the pass succeeded.
                    IDisposableUtils.Dispose(aiBitmap.Ho_Image);
                }

            }

            // Without the AI branch (switched off or not initialised) the image is released here.
            if (!algorithmVars.Enable_Ai || !isAiInitialized)
                IDisposableUtils.Dispose(aiBitmap.Ho_Image);
            return imgProData;
           

        }






        #region
        /// <summary>
        /// oriImg and the NG regions must share one coordinate system. With an empty list, oriImg
        /// itself is returned rather than a copy.
        /// </summary>
        public void EnhanceImage(HObject oriImg, List<NgRegionInfo> ngRegionInfos, out HObject enhancedImg)
        {
            if (ngRegionInfos.Count <= 0)
            {
                enhancedImg = oriImg;
                return;
            }
            enhancedImg = null;
            // Each merged defect area is magnified three times about its own centre. For example,
            // a pixel 10 pixels from the centre ends up 30 pixels away, so the enlarged area
            // covers part of its surroundings.
            HTuple scale = 3;
            HObject reducedImg = null, scaledImg = null, scaledRegion = null, scaledReducedImg = null, emphasizedImg = null;

            try
            {
                HObject ngRegions = null, union_NgRegion= null, connectedNgRegion = null;
                HOperatorSet.GenEmptyObj(out ngRegions);
                HOperatorSet.GenEmptyObj(out union_NgRegion);
                HOperatorSet.GenEmptyObj(out connectedNgRegion);

                List<string> ngFlawInfosEhance = new List<string>();
                foreach (var item in ngRegionInfos)
                {

                    // Each rectangle sits at (Point_Y, Point_X) with half-lengths Len1 and Len2
                    // and is axis-aligned because phi is 0. It is then grown with a 5 by 5
                    // rectangle so that boxes that nearly touch can join.
                    HOperatorSet.GenRectangle2(out HObject tempRegion, item.Point_Y, item.Point_X, 0, item.Len1, item.Len2);
                    HOperatorSet.DilationRectangle1(tempRegion, out tempRegion, 5, 5);
                    HOperatorSet.ConcatObj(ngRegions, tempRegion, out ngRegions);
                    // Names are kept in input order and are later read by component number.
                    ngFlawInfosEhance.Add(item.DefectName);
                }
                // Union followed by Connection merges overlapping or touching boxes, so number can
                // be smaller than the list count. For example, two overlapping boxes become one
                // component.
                HOperatorSet.Union1(ngRegions, out union_NgRegion);
                HOperatorSet.Connection(union_NgRegion, out connectedNgRegion);
                union_NgRegion.Dispose();
                HOperatorSet.CountObj(connectedNgRegion, out HTuple number);
                for (int i = 1; i <= number; i++)
                {
                    HObject connectedRegion = null;
                    HOperatorSet.GenEmptyObj(out connectedRegion);
                    HOperatorSet.SelectObj(connectedNgRegion, out connectedRegion, i);
                    // length1 and length2 are the half-lengths of the component's enclosing
                    // rotated rectangle, and they set the mask size for Emphasize below.
                    HOperatorSet.SmallestRectangle2(connectedRegion, out HTuple row, out HTuple column, out HTuple phi, out HTuple length1, out HTuple length2);
                    // Each temporary of the previous pass is released before it is made again.
                    reducedImg?.Dispose();
                    HOperatorSet.ReduceDomain(oriImg, connectedRegion, out reducedImg);
                    HOperatorSet.HomMat2dIdentity(out HTuple hv_HomMat2DIdentity);
                    // The scaling is centred on the component's own centre (row, column), so the
                    // magnified area stays over the defect.
                    HOperatorSet.HomMat2dScale(hv_HomMat2DIdentity, scale, scale, row, column, out HTuple hv_HomMat2DScale);
                    scaledImg?.Dispose();
                    // "false" leaves the output domain unadapted, and the domain is cut back to
                    // the scaled region right after.
                    HOperatorSet.AffineTransImage(reducedImg, out scaledImg, hv_HomMat2DScale, "constant", "false");
                    scaledRegion?.Dispose();
                    HOperatorSet.AffineTransRegion(connectedRegion, out scaledRegion, hv_HomMat2DScale, "nearest_neighbor");
                    scaledReducedImg?.Dispose();
                    HOperatorSet.ReduceDomain(scaledImg, scaledRegion, out scaledReducedImg);
                    emphasizedImg?.Dispose();
                    HOperatorSet.Emphasize(scaledReducedImg, out emphasizedImg, length1, length2, 1);

                    // OverpaintGray writes the emphasized gray values into oriImg in place, only
                    // within the scaled domain, so the caller's image is changed.
                    HOperatorSet.OverpaintGray(oriImg, emphasizedImg);
                    connectedRegion.Dispose();
                    //test print
                    if (_halHandle == null)
                    {


                        // The display window is opened only once, sized to the first image, and
                        // kept in _halHandle across calls.
                        HOperatorSet.GetImageSize(oriImg, out _hv_width, out _hv_height);
                        HOperatorSet.OpenWindow(0, 0, _hv_width, _hv_height, 0, "", "", out _halHandle);
                        HOperatorSet.SetFont(_halHandle, "-SimSun-15--ANSI-#-16-0-");

                        HOperatorSet.SetLineWidth(_halHandle, 3);
                    }

                    #region 中直图显示

                    //显示小图
                    HOperatorSet.GetImageSize(oriImg, out _hv_width, out _hv_height);
                    // SetPart is reset on each pass so the whole current image maps onto the
                    // window.
                    HOperatorSet.SetPart(_halHandle, 0, 0, _hv_height - 1, _hv_width - 1);
                    HOperatorSet.DispObj(oriImg, _halHandle);
                    HOperatorSet.SetDraw(_halHandle, "margin");
                    HOperatorSet.SetColor(_halHandle, "red");
                    HOperatorSet.DispObj(scaledRegion, _halHandle);

                    HOperatorSet.SmallestRectangle1(scaledRegion, out HTuple row1, out HTuple column1, out HTuple row2, out HTuple column2);
                    // The label is the name at position i - 1 of the input list, placed at the
                    // top-right corner of the scaled region.
                    HalconUtil.disp_message(_halHandle, ngFlawInfosEhance[i - 1], "window", row1, column2, "red", "false");
                }

                // The result is a capture of the window, so the red outlines and text are part of
                // the returned image. If the window has never been opened, oriImg itself is
                // returned.
                if (_halHandle != null)
                    HOperatorSet.DumpWindowImage(out enhancedImg, _halHandle);
                else
                    enhancedImg = oriImg;
                return;
                #endregion
            }
            catch (Exception)
            {

                // The exception is rethrown so that AtAiimageDetect's handler records it, and the
                // temporaries are still released in finally.
                throw;
            }
            finally
            {
                // Only the per-pass temporaries are released here, because enhancedImg and oriImg
                // are left to the caller.
                ClassBase.IDisposableUtils.Dispose(reducedImg);
                ClassBase.IDisposableUtils.Dispose(scaledImg);
                ClassBase.IDisposableUtils.Dispose(scaledReducedImg);
                ClassBase.IDisposableUtils.Dispose(scaledRegion);
                ClassBase.IDisposableUtils.Dispose(emphasizedImg);

            }


        }


        #endregion





    }

}
