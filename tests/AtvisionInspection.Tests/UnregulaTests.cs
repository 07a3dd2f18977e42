using HalconDotNet;
using Xunit;

namespace AtvisionInspection.Tests
{
    public class UnregulaTests
    {
        static int Check(HObject image)
        {
            var plugin = new SolorDetect_TALRADOR();
            plugin.InitAlgVar(new AlgVar_TALRADOR());
            plugin.DetecUnreggller(image, out HTuple flag);
            return flag.I;
        }

        [Fact]
        public void DetecUnreggller_passes_a_clean_cell_and_flags_an_image_without_domain()
        {
            Assert.Equal(0, Check(Images.CellImage()));

            // A mid-grey band (133700 pixels) crossing the frame along the background's border is
            // one connected component: it never reaches the 200 components that the selection
            // also asks for, so the check still gives 0.
            Assert.Equal(0, Check(Images.Draw(1000, 1000, g =>
            {
                g.FillRectangle(System.Drawing.Brushes.Gray, 5, 5, 990, 990);
                g.FillRectangle(System.Drawing.Brushes.White, 40, 40, 920, 920);
            })));

            HOperatorSet.GenEmptyObj(out HObject nothing);
            HOperatorSet.Union1(nothing, out HObject emptyRegion);
            HOperatorSet.ReduceDomain(Images.CellImage(), emptyRegion, out HObject noDomain);
            Assert.Equal(1, Check(noDomain));
        }
    }
}
