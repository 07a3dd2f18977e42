/*
 * Decides from an image whether inspection should go on, by measuring mid-gray area in a 10-pixel
 * band around the extreme-brightness region, and builds 2x2 preview bitmaps with pass/fail
 * letters. DetecUnreggller reads algorithmVars.Enable_BlackGroud to choose the dark or bright
 * threshold and reports through hv_IsGoon1. The two MergerImg overloads tile four images and color
 * their labels green for true and red for false. The constructor creates the fields the partial
 * class shares, and two small holder classes pair an image with a timestamp id and a name with an
 * id.
 */
using System;
using System.Collections.Generic;
using HalconDotNet;
using System.Drawing;
using ClassBase;

namespace AtvisionInspection
{
    public partial class SolorDetect_TALRADOR : ClassBase.ImgProcessBase
    {
        /// <summary>
        /// Sets hv_IsGoon1 to 1 when more than 1000 pixels of large mid-gray regions fall in the
        /// border band of the bounding box, when the image domain is empty, or when a Halcon error
        /// occurs inside the inner block, and to 0 otherwise; every local region is disposed before
        /// returning or rethrowing.
        /// </summary>
        public void DetecUnreggller(HObject ho_Image, out HTuple hv_IsGoon1)
        {
            HObject ho_RegionLight, ho_BoundingBox, ho_Rectangle;
            HObject ho_Frame, ho_ConnectedRegions, ho_SelectedRegions;
            HObject ho_RegionIntersection;
            HTuple hv_Area, hv_Row, hv_Column;
            HTuple hv_Row1, hv_Column1, hv_Row2, hv_Column2, hv_FrameArea;
            HTuple hv_NumConnected;
            // Initialize local and output iconic variables 
            HOperatorSet.GenEmptyObj(out ho_RegionLight);
            HOperatorSet.GenEmptyObj(out ho_BoundingBox);
            HOperatorSet.GenEmptyObj(out ho_Rectangle);
            HOperatorSet.GenEmptyObj(out ho_Frame);
            HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
            HOperatorSet.GenEmptyObj(out ho_SelectedRegions);
            HOperatorSet.GenEmptyObj(out ho_RegionIntersection);
            try
            {
                ho_RegionLight.Dispose();
                // With a black background the extreme region is the darkest pixels (0 to 10),
                // otherwise the brightest (240 to 255); this region only fixes the bounding box
                // used below.
                if (algorithmVars.Enable_BlackGroud)
                {
                    HOperatorSet.Threshold(ho_Image, out ho_RegionLight, 0, 10);
                }
                else
                {
                    HOperatorSet.Threshold(ho_Image, out ho_RegionLight, 240, 255);
                }
                // The area is taken from the image's domain, not from the thresholded region, so
                // this exits early only when the image itself has no pixels.
                HOperatorSet.AreaCenter(ho_Image, out hv_Area, out hv_Row,out hv_Column);
                if ((int)(new HTuple(hv_Area.TupleGreater(0)))==0)
                {
                    hv_IsGoon1 = 1;
                    return;

                }
                // The smallest axis-parallel rectangle around the extreme region becomes the outer
                // box of the border band.
                HOperatorSet.SmallestRectangle1(ho_RegionLight, out hv_Row1, out hv_Column1,
                    out hv_Row2, out hv_Column2);
                ho_Rectangle.Dispose();
                HOperatorSet.GenRectangle1(out ho_Rectangle, hv_Row1, hv_Column1, hv_Row2, hv_Column2);
                try
                {
                    ho_Rectangle.Dispose();
                    // The inner box is shrunk by 10 px on each side, and Frame is the full box
                    // minus the inner box. Example: box rows 0..1000 gives inner rows 10..990, so
                    // the frame keeps rows 0..9 and 991..1000, and likewise for columns.
                    HOperatorSet.GenRectangle1(out ho_Rectangle, hv_Row1 + 10, hv_Column1 + 10, 
                        hv_Row2 - 10, hv_Column2 - 10);
                    ho_BoundingBox.Dispose();
                    HOperatorSet.GenRectangle1(out ho_BoundingBox,hv_Row1,hv_Column1, hv_Row2,hv_Column2);
                    ho_Frame.Dispose(); 
                    HOperatorSet.Difference(ho_BoundingBox, ho_Rectangle, out ho_Frame);
                    ho_RegionLight.Dispose();
                    //Use_ExtenBar_Threshold_LightPixel
                    HOperatorSet.Threshold(ho_Image, out ho_RegionLight,20, 240);
                    //Select_ExtenBar_Pixel
                    ho_ConnectedRegions.Dispose();
                    HOperatorSet.Connection(ho_RegionLight, out ho_ConnectedRegions);
                    ho_SelectedRegions.Dispose();
                    // A region is kept only if both hold: area from 100000 to 9999999 pixels and
                    // connect_num from 200 to 10000.
                    HOperatorSet.SelectShape(ho_ConnectedRegions, out ho_SelectedRegions,
                        ((new HTuple("area")).TupleConcat("connect_num")), "and",
                        ((new HTuple(100000)).TupleConcat(200)), ((new HTuple(9999999)).TupleConcat(
                        10000)));
                    ho_RegionIntersection.Dispose();
                    // Clipping the large regions to the band leaves just the part of them that
                    // reaches into the box's outer 10 pixels.
                    HOperatorSet.Intersection(ho_SelectedRegions, ho_Frame, out ho_RegionIntersection
                        );
                    HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_FrameArea, out hv_Row,
                        out hv_Column);
                    HOperatorSet.CountObj(ho_RegionIntersection, out hv_NumConnected);
                    hv_IsGoon1 = 0;
                    // Example: 1500 band pixels gives hv_IsGoon1 = 1, 800 leaves it at 0.
                    if ((int)(new HTuple(hv_FrameArea.TupleGreater(1000))) != 0)
                    {
                        hv_IsGoon1 = 1;
                    }
                }
                catch (HalconException HDevExpDefaultException1)
                {
                    HDevExpDefaultException1.ToHTuple(out _);

                    LogUtil.LogError(HDevExpDefaultException1.ToString());
                    // A failure in the band checks is logged and treated as "go on" rather than
                    // passed to the caller.
                    hv_IsGoon1 = 1;
                }
                ho_RegionLight.Dispose();
                ho_BoundingBox.Dispose();
                ho_Rectangle.Dispose();
                ho_Frame.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_SelectedRegions.Dispose();
                ho_RegionIntersection.Dispose();
                return;
            }
            catch (HalconException ex)
            {
                // Errors outside the inner block, such as in the first threshold or the bounding
                // box, free all regions and then rethrow to the caller.
                ho_RegionLight.Dispose();
                ho_BoundingBox.Dispose();
                ho_Rectangle.Dispose();
                ho_Frame.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_SelectedRegions.Dispose();
                ho_RegionIntersection.Dispose();
                throw ex;
            }
        }
 
        /// <summary>
        /// Draws four images as 704x384 tiles on a 1408x768 white canvas, with 0 and 1 on top and 2
        /// and 3 below; arrMap needs at least four entries.
        /// </summary>
        private Image MergerImg(Image[] arrMap, bool Left,bool Right)
        {
            int width = 704 * 2;
            int height = 384 * 2;
            Bitmap bmp = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.White);
            g.DrawImage(arrMap[0], 0, 0, 704, 384);
            g.DrawImage(arrMap[1], 704, 0, 704, 384);
            g.DrawImage(arrMap[2], 0, 384, 704, 384);
            g.DrawImage(arrMap[3], 704, 384, 704, 384);
            using (Font font = new Font("Tahoma", 50, GraphicsUnit.Pixel))
            using (SolidBrush left = new SolidBrush(Left ? Color.LightGreen : Color.Red), right = new SolidBrush(Right ? Color.LightGreen : Color.Red))
            {
                // Both letters sit on the horizontal midline at y = 337: "L" at x = 336 just left
                // of center and "R" at x = 1009 in the right half.
                g.DrawString("L", font, left, new PointF(336, height / 2 - 47));
                g.DrawString("R", font, right, new PointF(width/2 + 305, height / 2 - 47));
            }
            g.Dispose();
            return bmp;
        }
        private Image MergerImg(Image[] arrMap, bool Res)
        {
            // The bitmap is 2x tile width wide and 2x tile height high. Every tile is drawn at
            // tile 0's size.
            int width = arrMap[0].Width*2;
            int height = arrMap[0].Height*2 ;
            Bitmap bmp = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.White);
            g.DrawImage(arrMap[0], 0, 0, arrMap[0].Width, arrMap[0].Height);
           
            // Tiles go in the same 2x2 order as the other overload: 0 top-left, 1 top-right, 2
            // bottom-left, 3 bottom-right.
            g.DrawImage(arrMap[2], 0, arrMap[0].Height, arrMap[0].Width, arrMap[0].Height);
            g.DrawImage(arrMap[1], arrMap[0].Width, 0, arrMap[0].Width, arrMap[0].Height);
            g.DrawImage(arrMap[3], arrMap[0].Width, arrMap[0].Height, arrMap[0].Width, arrMap[0].Height);
            using (Font font = new Font("Tahoma", 150, GraphicsUnit.Pixel))
            using (SolidBrush brush = new SolidBrush(Res ? Color.LightGreen : Color.Red))
                g.DrawString("D", font, brush, new PointF(arrMap[0].Width-75, arrMap[0].Height -75));
            g.Dispose();
            return bmp;
        }

        /// <summary>
        /// Each Halcon vector is created with dimension 1, and the timing strings start empty
        /// rather than null.
        /// </summary>
        public SolorDetect_TALRADOR()
        {
            AtvisionAiClassList = new List<AtvisionAiClass>();
            algorithmVars = new AlgVar_TALRADOR();
            dogUtil = new DALBENIA.DogUtil();
            glo_execRegion = new HalconDotNet.HObjectVector(1);
            glo_execDataValueList = new HalconDotNet.HTupleVector(1);
            glo_execResultBoolList = new HalconDotNet.HTupleVector(1);
            glo_execRegionInfor = new HalconDotNet.HTupleVector(1);
            glo_CountSeconds = new HalconDotNet.HTupleVector(1);
            TimeAi = "";
            timeTradSignal = "";
            stopwatch = new System.Diagnostics.Stopwatch();
            stopwatchAi = new System.Diagnostics.Stopwatch();
            ngRegions = new List<NgRegionInfo>();
        }

    }


    #region  内部类
    /// <summary>
    /// 获取图像信息类
    /// </summary>
    class AcqImageInfo
    {
        public HalconDotNet.HObject Ho_Image { get; private set; }
        public string WaferId { get; private set; }
        public AcqImageInfo(HalconDotNet.HObject ho_Image)
        {
            Ho_Image = ho_Image;
            // The id is the creation time to the millisecond as 17 digits, so two captures in the
            // same millisecond get the same id.
            WaferId = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }
    }
    public class resueltData
    {
        public string DetectName { get; set; }
        public int id { get; set; }

        public resueltData(string DetectName, int id)
        {
            this.DetectName = DetectName;
            this.id = id;
        }
    }
    #endregion
}
