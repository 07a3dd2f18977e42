using System;
using System.Drawing;
using System.IO;
using HalconDotNet;

namespace AtvisionInspection.Tests
{
    /// <summary>Test images, drawn with System.Drawing and read back through HALCON's ReadImage.</summary>
    static class Images
    {
        public static HObject Draw(int width, int height, Action<Graphics> paint)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (var bmp = new Bitmap(width, height))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                paint(g);
                bmp.Save(path);
            }
            HOperatorSet.ReadImage(out HObject image, path);
            File.Delete(path);
            return image;
        }

        static readonly Brush Cell = new SolidBrush(Color.FromArgb(100, 100, 100));

        /// <summary>A grey cell, 240 by 160, on a white background.</summary>
        public static HObject CellImage() => Draw(400, 300, g => g.FillRectangle(Cell, 70, 70, 240, 160));

        /// <summary>A large grey cell, 400 by 400, in the middle of the image.</summary>
        public static HObject LargeCell() => Draw(600, 600, g => g.FillRectangle(Cell, 100, 100, 400, 400));

        /// <summary>A large cell with a 200 by 200 piece broken off a corner.</summary>
        public static HObject BrokenCell() => Draw(600, 600, g =>
        {
            g.FillRectangle(Cell, 100, 100, 400, 400);
            g.FillRectangle(Brushes.White, 300, 300, 200, 200);
        });

        public static HObject NoCell() => Draw(400, 300, g => { });
    }
}

namespace AtvisionInspection.Tests
{
    static class Pixels
    {
        /// <summary>An image's pixels as a bitmap, through HALCON's WriteImage.</summary>
        public static Bitmap Of(HObject image)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            HOperatorSet.WriteImage(image, "png", 0, path);
            var bmp = new Bitmap(new MemoryStream(File.ReadAllBytes(path)));
            File.Delete(path);
            return bmp;
        }
    }
}
