/*
 * These tests run the plug-in through whole inspection cycles on synthetic images and check what
 * each cycle leaves behind: execResultBoolList, the single verdict in DetectResultList, testError
 * and the testInfo log. Plugin() registers the detect list and sets default parameters. Inspect
 * then hands an image over with UpdataPare and runs TestMain. Which checks ran is read from the
 * tags that the cycle writes into testInfo. How far the chain got is read from testError and from
 * which report ids were recorded.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using HalconDotNet;
using Xunit;

namespace AtvisionInspection.Tests
{
    public class CycleTests
    {
        /// <summary>
        /// Builds a plug-in that is ready for a cycle: categories first, then the defaults from a
        /// fresh AlgVar_TALRADOR.
        /// </summary>
        static SolorDetect_TALRADOR Plugin()
        {
            var plugin = new SolorDetect_TALRADOR();
            plugin.InitDetectList();
            plugin.InitAlgVar(new AlgVar_TALRADOR());
            return plugin;
        }

        /// <summary>
        /// Runs one complete cycle with an empty list as UpdataPare's second argument. The plug-in
        /// is returned so that tests can read its result lists.
        /// </summary>
        static SolorDetect_TALRADOR Inspect(HObject image)
        {
            var plugin = Plugin();
            plugin.UpdataPare(image, new List<object>());
            plugin.TestMain();
            return plugin;
        }

        [Fact]
        public void InitDetectList_registers_the_sixteen_categories_once()
        {
            var plugin = Plugin();
            // This is a second registration after Plugin() already made one, yet the count must
            // stay at 16, so repeated calls add no duplicates.
            plugin.InitDetectList();
            Assert.Equal(16, plugin.DetectClassesList.Count);
            Assert.Contains(plugin.DetectClassesList, c => c.TestItemCode == "Position");
        }

        [Fact]
        public void UpdataPare_takes_a_copy_of_the_image_and_clears_the_previous_results()
        {
            // A first cycle fills execResultBoolList, so that the clearing done by the next
            // UpdataPare can be seen.
            var plugin = Inspect(Images.CellImage());
            Assert.NotEmpty(plugin.execResultBoolList);
            var image = Images.NoCell();
            plugin.UpdataPare(image, new List<object>());

            Assert.Empty(plugin.execResultBoolList);
            Assert.Empty(plugin.hObjList);
            Assert.Equal("", plugin.testError);
            Assert.False(image.IsInitialized());   // the caller's image is handed over
            // glo_Image is private, so reflection reads it. Its 400 by 300 size shows that the
            // plug-in still holds pixels although the caller's object is no longer initialized.
            var held = (HObject)typeof(SolorDetect_TALRADOR).GetField("glo_Image", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(plugin);
            HOperatorSet.GetImageSize(held, out HTuple width, out HTuple height);
            Assert.Equal(400, width.I);
            Assert.Equal(300, height.I);
        }

        [Fact]
        public void A_cell_passes_the_region_checks_and_stops_at_the_hidden_boundary_value()
        {
            var plugin = Inspect(Images.LargeCell());

            // The cycle ends with an error at the step that needs the boundary value. The
            // string-table stub gives that value as an empty string.
            Assert.Contains("boundary", plugin.testError);
            var verdict = Assert.Single(plugin.DetectResultList);
            Assert.False(verdict.TestResult);
            // Every large-break result recorded for this cell passed, and none failed.
            Assert.Contains(plugin.execResultBoolList, r => r.RegionId == "LargeBroken大破片检测" && r.Result);
            Assert.DoesNotContain(plugin.execResultBoolList, r => r.RegionId == "LargeBroken大破片检测" && !r.Result);
            Assert.Contains(plugin.execResultBoolList, r => r.ReportId == "非空片" && r.Result);
            Assert.DoesNotContain(plugin.execResultBoolList, r => r.ReportId == "空片");
            // The position check still ran, as its log tag shows below, but it recorded no 轮廓检测
            // result when it passed.
            Assert.DoesNotContain(plugin.execResultBoolList, r => r.ReportId == "轮廓检测");
            // The large-break check ran three times (first, again after the position check, and
            // as DetectBrokenBig), and the empty and position checks ran.
            Assert.Equal(3, Regex.Matches(plugin.testInfo, @"\[大破片检测\]").Count);
            Assert.Contains("[DetectEmpty]", plugin.testInfo);
            Assert.Contains("[#开始DetectPostion=]", plugin.testInfo);
        }

        [Fact]
        public void A_large_broken_piece_fails_the_image_under_its_item_name()
        {
            var plugin = Inspect(Images.BrokenCell());

            Assert.Contains(plugin.execResultBoolList, r => r.RegionId == "LargeBroken大破片检测" && !r.Result);
            Assert.DoesNotContain(plugin.execResultBoolList, r => r.RegionId == "LargeBroken大破片检测" && r.Result);
            var verdict = Assert.Single(plugin.DetectResultList);
            Assert.False(verdict.TestResult);
            // The failed verdict carries exactly one item name.
            Assert.Equal(new[] { "检测结果" }, verdict.TestItemDataList);
            // testError stays empty, unlike with the passing cell, so this cycle ended before the
            // step that raised the boundary error.
            Assert.Equal("", plugin.testError);
        }

        [Fact]
        public void A_cell_reaching_into_the_ROI_border_fails_the_position_check_and_stops_there()
        {
            // Two cells: the first reaches 400 pixels into the 10-pixel border band, the second 3000.
            var plugin = Inspect(Images.Draw(1000, 700, g =>
            {
                var cell = new SolidBrush(Color.FromArgb(100, 100, 100));
                g.FillRectangle(cell, 100, 100, 400, 300);
                // This 100 by 40 strip joins the first cell and runs to column 0. Its 10 by 40 =
                // 400 pixels in columns 0..9 lie in the band.
                g.FillRectangle(cell, 0, 200, 100, 40);
                // This cell ends at column 999, the image's last, so its 10 by 300 = 3000 pixels
                // in columns 990..999 lie in the band.
                g.FillRectangle(cell, 600, 100, 400, 300);
            }));

            Assert.Contains(plugin.execResultBoolList, r => r.ReportId == "轮廓检测" && !r.Result);
            Assert.False(Assert.Single(plugin.DetectResultList).TestResult);
            Assert.Equal("", plugin.testError);   // the chain stopped before the correction
        }

        [Fact]
        public void An_image_without_a_cell_is_found_empty_and_passes()
        {
            var plugin = Inspect(Images.NoCell());

            // An empty image records 空片 and no 非空片, every result passes, and so the verdict
            // passes.
            Assert.Contains(plugin.execResultBoolList, r => r.ReportId == "空片" && r.Result);
            Assert.DoesNotContain(plugin.execResultBoolList, r => r.ReportId == "非空片");
            Assert.All(plugin.execResultBoolList, r => Assert.True(r.Result));
            Assert.True(Assert.Single(plugin.DetectResultList).TestResult);
        }
    }
}
