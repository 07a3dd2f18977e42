/*
 * Runs a YOLO-style model on one image tile. It keeps the detections whose label is enabled and
 * scores at or above that label's threshold, draws a box and text for each onto the image, and
 * records their centres in full-image coordinates. The constructor loads the model bytes and
 * builds four label entries. Each Predicthions call first resets those entries through iniRes and
 * reloads their thresholds from the parameter object, then fills each entry's Result, ResScore,
 * NgRegionInfos and ngPoints. Callers read ImgIsok and the entries after the call, and the next
 * call clears them.
 */
using ATAiData;
using ATvision_AI;
using ATvision_AI.Models;
using ClassBase;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using static ATvision_AI.Models.YoloCocoP5Model;

namespace AtvisionInspection
{
    /// <summary>
    /// Holds one detectable label: LableName is matched against the model's label name, DetectName
    /// is used in the drawn text and the enable checks, SetScore is the minimum rounded score, and
    /// the lists collect that label's hits from the latest call.
    /// </summary>
    class AtvisionAitype
    {
        public bool Result { get; set; }//存放检测是否ok

        public string LableName { get; set; }
        /// <summary>
        /// 缺陷名称
        /// </summary>
        public string DetectName { get; set; }
        public double SetScore { get; set; }
        /// <summary>
        /// 检测结果分数
        /// </summary>
        public List<double> ResScore { get; set; }//存放各个缺陷的结果
        public List<NgPoint> ngPoints;
        public AtvisionAitype(string LableName, string DetectName, double setScore)
        {
            Result = true;
            this.LableName = "";
            this.DetectName = "";
            SetScore = 0.2;
            ngPoints = new List<NgPoint>();
            ResScore = new List<double>();
            NgRegionInfos = new List<NgRegionInfo>();
            this.LableName = LableName;
            this.DetectName = DetectName;
            this.SetScore = setScore;
        }
        /// <summary>
        /// Same as the constructor above, but the threshold is 0.2 until iniRes replaces it for
        /// list positions 0 to 3.
        /// </summary>
        public AtvisionAitype(string LableName, string DetectName)
        {
            Result = true;
            this.LableName = "";
            this.DetectName = "";
            SetScore = 0.2;
            ngPoints = new List<NgPoint>();
            ResScore = new List<double>();
            NgRegionInfos = new List<NgRegionInfo>();
            this.LableName = LableName;
            this.DetectName = DetectName;
            this.SetScore = 0.2;
        }
        public List<NgRegionInfo> NgRegionInfos { get; set; }
    }
    /// <summary>
    /// One accepted detection: centre point in full-image coordinates, box width as Len1, box
    /// height as Len2, and the raw score. Only Score can change after construction.
    /// </summary>
    public class NgRegionInfo
    {
        private readonly string _defectName;
        public string DefectName => _defectName;

        private readonly double _pointX;
        public double Point_X => _pointX;

        private readonly double _pointY;
        public double Point_Y => _pointY;

        private readonly double _len1;
        public double Len1 => _len1;

        private readonly double _len2;
        public double Len2 => _len2;

        public double Score;
        public NgRegionInfo(string DefectName, double X, double Y, double width, double height, float score)
        {
            _defectName = DefectName;
            _len1 = width;
            _len2 = height;
            // A box no wider than half a pixel gets an X of 0, so width 0.4 with X 100 stores
            // Point_X 0. Height does the same for Y, and each axis is checked on its own.
            if (width <= 0.5)
            {
                _pointX = 0;
            }
            else
            {
                _pointX = X;
            }
            if (height <= 0.5)
            {
                _pointY = 0;
            }
            else
            {
                _pointY = Y;
            }
            Score = score;
        }
    }
    class AtvisionAiClass
    {

        /// <summary>
        /// 程序类
        /// </summary>
        public ATvision_AI.YoloScorer<ATvision_AI.Models.YoloCocoP5Model> Scorer;
        /// <summary>
        /// ai检测是否OK  可以使用
        /// </summary>
        public bool ImgIsok = true;
        public int imageIndex;

        /// <summary>
        /// 存放检测的标签
        /// </summary>
        public List<AtvisionAitype> atvisionAitypesList;

        /// <summary>
        /// 初始化
        /// </summary>
        private void iniRes(AlgVar_TALRADOR algVar)
        {
            ImgIsok = true;
            // The switch ties list position to a threshold field, so the order of the Add calls in
            // the constructor decides which threshold each label gets. Entries past position 3
            // keep their current SetScore. ResScore gets a new list rather than being cleared.
            for (int i = 0; i < atvisionAitypesList.Count; i++)
            {
                atvisionAitypesList[i].Result = true;
                atvisionAitypesList[i].ResScore = new List<double>();
                atvisionAitypesList[i].ngPoints.Clear();
                atvisionAitypesList[i].NgRegionInfos.Clear();
                switch (i)
                {
                    case 0:
                        atvisionAitypesList[i].SetScore = algVar.Score_AISubfissure;
                        break;
                    case 1:
                        atvisionAitypesList[i].SetScore = algVar.Score_AiBreak;
                        break;
                    case 2:
                        atvisionAitypesList[i].SetScore = algVar.Score_AIFragment;
                        break;
                    case 3:
                        atvisionAitypesList[i].SetScore = algVar.Score_AISmudgy;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 检测
        /// </summary>
        public void Predicthions(Image mapImage, int index, AlgVar_TALRADOR algVar)
        {
            int xOffset = 0, yOffset = 0;

            // The image is one tile of a 2x2 grid of 672-pixel tiles, and the offset turns tile
            // coordinates into full-image coordinates; index 3 adds 672 to both. Any other index
            // leaves both offsets at 0.
            switch (index)
            {
                case 0: xOffset = 0; yOffset = 0; break;
                case 1: xOffset = 672; yOffset = 0; break;
                case 2: xOffset = 0; yOffset = 672; break;
                case 3: xOffset = 672; yOffset = 672; break;
                default:
                    break;
            }


            // The reset must run before scoring, so hits from the previous call do not pile up.
            iniRes(algVar);
            // Boxes and text are drawn straight onto mapImage, so the caller's image is changed.
            var predictions = Scorer.Predict(mapImage);
            using Graphics draw = Graphics.FromImage(mapImage);
            foreach (var prediction in predictions)
            {
                var score = Math.Round(prediction.Score, 2);
                // at is null when the model returns a label that is not in the list. Such
                // predictions fail the at != null check below and are ignored.
                var at = atvisionAitypesList.Find(a => a.LableName == prediction.Label.Name);
                if (at?.DetectName == "碎片" && algVar.Enable_AIFragment == false)
                    continue;
                if (at?.DetectName == "划伤" && algVar.Enable_AISubfissure == false)
                    continue;
                if (at?.DetectName == "脏污" && algVar.Enable_AISmudgy == false)
                    continue;
                if (at?.DetectName == "漏电" && algVar.Enable_AiBraek == false)
                    continue;
                // The comparison uses the score rounded to two places, so a raw 0.196 becomes 0.2
                // and passes a 0.2 threshold.
                if (at != null && score >= at.SetScore)
                {
                    ImgIsok = false;
                    // The drawn box is padded. Its left edge moves 5 px left, clamped at 0, its
                    // top moves 10 px up with no clamp, and width and height grow by 20. For
                    // example, X 3, Y 50 and size 40x30 give a box at (0, 40) sized 60x50.
                    Rectangle box = new Rectangle((int)prediction.Rectangle.X - 5 <= 0 ? 0 : (int)prediction.Rectangle.X - 5, (int)prediction.Rectangle.Y - 10, (int)prediction.Rectangle.Width + 20, (int)prediction.Rectangle.Height + 20);
                    using (Pen pen = new Pen(prediction.Label.Color, 2))
                        draw.DrawRectangles(pen, new Rectangle[] { box });
                    float labelX = prediction.Rectangle.X;
                    float labelY = prediction.Rectangle.Y;
                    // Text near the left or right edge (X below 30 or above 600) is shifted inward
                    // by the box height. Text near the top or bottom is shifted by the box width.
                    // It is then drawn 10 px left of and 30 px above that point.
                    if (prediction.Rectangle.X < 30)
                    {
                        labelX = prediction.Rectangle.X + prediction.Rectangle.Height;
                    }
                    if (prediction.Rectangle.X > 600)
                    {
                        labelX = prediction.Rectangle.X - prediction.Rectangle.Height;
                    }
                    if (labelY < 30)
                    {
                        labelY = prediction.Rectangle.Y + prediction.Rectangle.Width;
                    }
                    if (labelY > 600)
                    {
                        labelY = prediction.Rectangle.Y - prediction.Rectangle.Width;
                    }
                    float textX = labelX - 10, textY = labelY - 30;
                    using (Font font = new Font("微软雅黑", 25, GraphicsUnit.Pixel))
                    using (SolidBrush brush = new SolidBrush(prediction.Label.Color))
                        draw.DrawString($"{at.DetectName}-{score}", font, brush, new PointF(textX, textY));//画小字体
                    at.ResScore.Add(score);//算法生效的标签ng

                    // Every entry with the same LableName is marked, not only at. The centre is
                    // the box midpoint plus the tile offset, so X 100 and width 40 on tile 1 give
                    // 100 + 20 + 672 = 792.
                    for (int i = 0; i < atvisionAitypesList.Count; i++)
                    {

                        if (atvisionAitypesList[i].LableName == prediction.Label.Name)
                        {
                            atvisionAitypesList[i].Result = false;//检测结果
                            double finalX = prediction.Rectangle.X + prediction.Rectangle.Width / 2d + xOffset;
                            double finalY = prediction.Rectangle.Y + prediction.Rectangle.Height / 2d + yOffset;
                            // NgRegionInfo gets the raw score, not the rounded one used for the
                            // threshold.
                            atvisionAitypesList[i].NgRegionInfos.Add(new NgRegionInfo(
                                atvisionAitypesList[i].DetectName,
                                finalX,
                                finalY,
                                prediction.Rectangle.Width,
                                prediction.Rectangle.Height,
                                prediction.Score));

                            // 672 * 2 is passed for both dimensions, matching the 2x2 tile grid.
                            atvisionAitypesList[i].ngPoints.Add(new NgPoint(atvisionAitypesList[i].DetectName, finalX, finalY, 672 * 2, 672 * 2));
                        }
                    }
                }
            }
        }
        public AtvisionAiClass(int imageIndex, string modlePath, bool isGpu)
        {

            ImgIsok = true;
            atvisionAitypesList = new List<AtvisionAitype>();
            // The file is opened before the try block, so a missing file throws to the caller
            // instead of reaching the message boxes.
            FileStream fileStream = new FileStream(modlePath, FileMode.Open);//要读取的文件位置
            try
            {
                BinaryFormatter binary = new BinaryFormatter();
                AT_Ai_Data modelFile = binary.Deserialize(fileStream) as AT_Ai_Data;
                // The first two and last two bytes of aiData are dropped. For example, 100 stored
                // bytes give a 96-byte model copied from index 2.
                byte[] modelBytes = new byte[modelFile.aiData.Length - 4];
                Array.Copy(modelFile.aiData, 2, modelBytes, 0, modelBytes.Length);

                Scorer = new ATvision_AI.YoloScorer<ATvision_AI.Models.YoloCocoP5Model>(modelBytes, null, isGpu);
                fileStream.Close();
                this.imageIndex = imageIndex;
                // The labels are added only after the scorer is built, so if loading fails the
                // list stays empty. Their order must match the switch in iniRes.
                atvisionAitypesList.Add(new AtvisionAitype("划伤", "划伤", 0.4));
                atvisionAitypesList.Add(new AtvisionAitype("漏电", "漏电", 0.2));
                atvisionAitypesList.Add(new AtvisionAitype("碎片", "碎片", 0.2));
                atvisionAitypesList.Add(new AtvisionAitype("脏污", "脏污", 0.2));
            }
            catch (Exception ex)
            {
                // Failures are reported through message boxes and the console and are not
                // rethrown, so construction completes even when Scorer was not set.
                MessageBox.Show("打开模型失败" + modlePath.ToString());
                MessageBox.Show("打开模型失败" + ex.ToString());
                Console.WriteLine(ex.Message);
            }
            finally { fileStream.Close(); }

        }
    }
}
