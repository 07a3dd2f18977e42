/*
 * These tests check the plug-in's image outputs: the display picture built after a cycle, the
 * enlargement of NG boxes, the conversion of a 24-bit bitmap, and the files written by
 * halconDataSmallRegion. Pixels.Of turns a HALCON object into a bitmap so that single pixels can
 * be compared. DrawDisplayImg needs a finished cycle; without one it reports an error instead of a
 * picture.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using HalconDotNet;
using Xunit;

namespace AtvisionInspection.Tests
{
    public class DisplayTests
    {
        /// <summary>
        /// Pure red is the colour in which EnhanceImage outlines the enlarged boxes.
        /// </summary>
        static readonly Color Red = Color.FromArgb(255, 0, 0);

        [Fact]
        public void DrawDisplayImg_shows_the_image_at_half_size_with_the_recorded_regions()
        {
            var plugin = new SolorDetect_TALRADOR();
            plugin.InitDetectList();
            plugin.InitAlgVar(new AlgVar_TALRADOR());
            plugin.UpdataPare(Images.CellImage(), new List<object>());
            plugin.TestMain();

            var picture = Pixels.Of(plugin.DrawDisplayImg());
            // Half of the 400 by 300 cell image gives 200 by 150.
            Assert.Equal(new Size(200, 150), picture.Size);
            // The empty check's bright region (the background) is drawn in its colour, lime.
            Assert.Equal(Color.FromArgb(0, 255, 0), picture.GetPixel(5, 5));
            // The centre of the halved picture shows the cell's own grey rather than a region
            // colour.
            Assert.Equal(Color.FromArgb(100, 100, 100), picture.GetPixel(100, 75));

            // The next cycle releases this cycle's original image and shows its own.
            HObject first = plugin.ho_ImageOri;
            plugin.UpdataPare(Images.CellImage(), new List<object>());
            // The first cycle's ho_ImageOri is released as soon as the next UpdataPare runs, even
            // before TestMain.
            Assert.False(first.IsInitialized());
            plugin.TestMain();
            // After the second cycle, the display shows the second image's cell.
            Assert.Equal(Color.FromArgb(100, 100, 100), Pixels.Of(plugin.DrawDisplayImg()).GetPixel(100, 75));
        }

        [Fact]
        public void DrawDisplayImg_without_an_inspected_image_gives_an_empty_object_and_the_error()
        {
            // No categories are registered and no cycle has run: only the parameters are set.
            var plugin = new SolorDetect_TALRADOR();
            plugin.InitAlgVar(new AlgVar_TALRADOR());
            var picture = plugin.DrawDisplayImg();
            Assert.Equal(0, picture.CountObj());
            // The error text goes to testError instead of being thrown.
            Assert.Contains("图像处理过程出错", plugin.testError);
        }

        [Fact]
        public void EnhanceImage_enlarges_each_box_threefold_and_outlines_the_last_in_red()
        {
            // A grey field with a 4 by 4 black spot at the centre of each box.
            var image = Images.Draw(200, 200, g =>
            {
                g.FillRectangle(Brushes.Gray, 0, 0, 200, 200);
                // The spot covers columns and rows 48..51 around the first box's centre (50, 50).
                g.FillRectangle(Brushes.Black, 48, 48, 4, 4);
                // The spot covers columns 138..141 and rows 118..121 around the second box's
                // centre (column 140, row 120).
                g.FillRectangle(Brushes.Black, 138, 118, 4, 4);
            });
            var boxes = new List<NgRegionInfo>
            {
                new NgRegionInfo("脏污", 50, 50, 5, 5, 0.9f),
                new NgRegionInfo("划伤", 140, 120, 5, 5, 0.8f),
            };
            new SolorDetect_TALRADOR().EnhanceImage(image, boxes, out HObject enhanced);

            var picture = Pixels.Of(enhanced);
            Assert.Equal(new Size(200, 200), picture.Size);
            // Each box's content grows threefold about its centre: the spot (48..51) now spans 44..53.
            Assert.Equal(Color.FromArgb(0, 0, 0), picture.GetPixel(45, 53));
            Assert.Equal(Color.FromArgb(0, 0, 0), picture.GetPixel(135, 123));
            // The 15 by 15 box (11 by 11, dilated by 5 by 5) grows to 45 by 45; its margin is
            // drawn in red. Each pass shows the image again, so the last box's margin remains.
            Assert.Equal(Red, picture.GetPixel(140, 120 - 21));
            Assert.Equal(Red, picture.GetPixel(140 - 21, 120));
            Assert.NotEqual(Red, picture.GetPixel(140, 120 - 30));
        }

        [Fact]
        public void EnhanceImage_with_no_boxes_returns_the_same_object()
        {
            var image = Images.NoCell();
            new SolorDetect_TALRADOR().EnhanceImage(image, new List<NgRegionInfo>(), out HObject enhanced);
            // With an empty box list, no new object is made; the input itself comes back.
            Assert.Same(image, enhanced);
        }

        [Fact]
        public void Bitmap24ToHObject_keeps_the_size_and_the_pixels()
        {
            var bitmap = new Bitmap(8, 4, PixelFormat.Format24bppRgb);
            for (int x = 0; x < 8; x++)
                for (int y = 0; y < 4; y++)
                    bitmap.SetPixel(x, y, Color.FromArgb(30 * x, 60 * y, 200));
            new SolorDetect_TALRADOR().Bitmap24ToHObject(bitmap, out HObject image);

            var back = Pixels.Of(image);
            Assert.Equal(new Size(8, 4), back.Size);
            Assert.Equal(Color.FromArgb(210, 180, 200), back.GetPixel(7, 3));
            Assert.Equal(Color.FromArgb(0, 60, 200), back.GetPixel(0, 1));
        }

        [Fact]
        public void halconDataSmallRegion_saves_the_region_and_the_data_rows()
        {
            // The rectangle covers rows 2..4 and columns 3..5.
            HOperatorSet.GenRectangle1(out HObject region, 2, 3, 4, 5);
            // The number 4711 names both output files, 4711_t.hobj and 4711_d, in the working
            // directory.
            var data = new halconDataSmallRegion(region, 4711);
            data.AddData("edge", "chip", "rect", 2, 3, 3, 3, "first");
            data.AddData("edge", "chip", "rect", 7, 8, 1, 1, "second");
            data.saveData();

            // The region file lists one run per row, as row, first column and last column.
            Assert.Equal("region 2,3,5 3,3,5 4,3,5", File.ReadAllText("4711_t.hobj").Trim());
            var rows = File.ReadAllLines("4711_d");
            // Two AddData calls of 8 values each give 16 lines. Each line is a type letter (s for
            // string, i for integer) followed by the value.
            Assert.Equal(16, rows.Length);
            Assert.Equal(new[] { "s edge", "s chip", "s rect", "i 2" }, rows.Take(4));
            Assert.Equal("s second", rows[15]);
            File.Delete("4711_t.hobj");
            File.Delete("4711_d");
        }
    }
}
