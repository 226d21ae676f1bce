/*
 * Checks that MarkLVRTParam's ==, != and Equals compare values, so two separately built parameter
 * sets with the same fields count as equal.
 */
using MelviRix.Data.Core;
using Xunit;

namespace DataCore.Tests
{
    public class MarkLVRTParamTests
    {
        private static MarkLVRTParam MakeParam()
        {
            MarkLVRTParam param = new MarkLVRTParam();
            param.ceilingPercentageBeforeDrop = 110;
            param.floorPercentageWhenDropped = 15;
            param.droppedDurationMS = 625;
            param.fillRegion = true;
            param.regionColor = new ColorValue { a = 255, r = 200, g = 40, b = 40 };
            return param;
        }

        [Fact]
        public void EqualParametersCompareEqual()
        {
            Assert.True(MakeParam() == MakeParam());
            Assert.False(MakeParam() != MakeParam());
            Assert.True(MakeParam().Equals(MakeParam()));
            // Equals returns false for null and for an object of another type, such as the
            // ColorValue.
            Assert.False(MakeParam().Equals(null));
            Assert.False(MakeParam().Equals(MakeParam().regionColor));
        }

        [Fact]
        public void RegionColourAloneMakesThemDiffer()
        {
            MarkLVRTParam other = MakeParam();
            // Changing one colour channel by one is enough, so regionColor takes part in equality.
            other.regionColor.g = 41;

            Assert.False(MakeParam() == other);
            Assert.True(MakeParam() != other);
            Assert.False(MakeParam().Equals(other));
        }
    }
}
