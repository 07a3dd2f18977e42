using System.Drawing;
using System.Linq;
using Xunit;

namespace AtvisionInspection.Tests
{
    /// <summary>AtAiIni is refused by the dongle, so these start behind it, with a model file of their own.</summary>
    public class AiTests
    {
        // One box (16,16,8,8) of the 32x32 input; class scores: 划伤 0, 漏电 0, 碎片 0, 脏污 1.
        static readonly float[] Smudge = { 16, 16, 8, 8, 1, 0, 0, 0, 1 };

        static Bitmap Tile(Color color)
        {
            var tile = new Bitmap(672, 672);
            using (var g = Graphics.FromImage(tile)) g.Clear(color);
            return tile;
        }

        [Fact]
        public void Predicthions_records_a_smudge_at_the_box_centre_offset_by_the_tile()
        {
            var ai = new AtvisionAiClass(0, TinyModel.File(Smudge), false);
            ai.Predicthions(Tile(Color.Black), 3, new AlgVar_TALRADOR());

            Assert.False(ai.ImgIsok);
            var smudge = ai.atvisionAitypesList.Single(t => t.DetectName == "脏污");
            Assert.False(smudge.Result);
            var region = Assert.Single(smudge.NgRegionInfos);
            // The box is 8 of 32 model pixels at (12,12), 168 of 672 tile pixels at (252,252);
            // tile 3 lies at (672,672).
            Assert.Equal(672 + 252 + 84, region.Point_X, 3);
            Assert.Equal(672 + 252 + 84, region.Point_Y, 3);
            Assert.Equal(168, region.Len1, 3);
            Assert.Single(smudge.ngPoints);
            Assert.All(ai.atvisionAitypesList.Where(t => t != smudge), t => Assert.True(t.Result));
        }

        [Fact]
        public void Predicthions_finds_nothing_on_a_bright_tile_or_with_the_smudge_switch_off()
        {
            var ai = new AtvisionAiClass(0, TinyModel.File(Smudge), false);
            ai.Predicthions(Tile(Color.White), 0, new AlgVar_TALRADOR());
            Assert.All(ai.atvisionAitypesList, t => Assert.True(t.Result));

            ai.Predicthions(Tile(Color.Black), 0, new AlgVar_TALRADOR { Enable_AISmudgy = false });
            Assert.All(ai.atvisionAitypesList, t => Assert.Empty(t.NgRegionInfos));
            Assert.True(ai.ImgIsok);   // the model's smudge is not an accepted defect
        }
    }
}
