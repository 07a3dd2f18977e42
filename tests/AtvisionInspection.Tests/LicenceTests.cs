/*
 * Checks that without a dongle the licence check refuses keys and that the plugin then keeps out
 * of its AI detection path. The first test reads the private queue by reflection before and after
 * getKeyNum. The second runs TestMain on a drawn cell image and inspects the plugin's log text,
 * error text and NG regions.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using DALBENIA;
using Xunit;

namespace AtvisionInspection.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void Without_a_dongle_the_key_check_fails_and_queues_nothing()
        {
            var dog = new DogUtil();
            Assert.False(dog.CheckKeyStatus(9001));
            Assert.False(dog.CheckKeyStatus(9002));
            // IsInTimeQueue is private, so it is read through reflection, and the cast to
            // ICollection holds only if the field's type implements that interface.
            var queue = (ICollection)typeof(DogUtil).GetField("IsInTimeQueue", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dog);
            Assert.Empty(queue);
            Assert.Equal(1, dog.getKeyNum(9001));   // an empty queue gives 1 and takes nothing
            Assert.Empty(queue);
        }

        [Fact]
        public void With_the_dongle_refused_TestMain_never_takes_the_AI_branch()
        {
            var plugin = new SolorDetect_TALRADOR();
            plugin.InitDetectList();
            plugin.InitAlgVar(new AlgVar_TALRADOR { Enable_Ai = true });
            plugin.UpdataPare(Images.CellImage(), new List<object>());
            plugin.TestMain();

            // The AI branch would run the empty check a second time and cut the image into tiles.
            Assert.Single(Regex.Matches(plugin.testInfo, @"\[DetectEmpty\]"));
            Assert.DoesNotContain("AI", plugin.testError);
            Assert.Empty(plugin.NgRegionInfos);
        }
    }
}
