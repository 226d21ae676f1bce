/*
 * Checks DataHelper's text output for readings: decimal places, SI prefixes, units, status labels
 * and the replaceable ValueFormater hook. Also checks the number GetRealValue gives for each
 * status.
 */
using System;
using MelviRix.Data.Core;
using Xunit;

namespace DataCore.Tests
{
    public class DataHelperTests
    {
        [Fact]
        public void ReadingsAreFormattedWithDecimalsPrefixAndUnit()
        {
            Assert.Equal("1.50V", DataHelper.FormatData(1.5, DataStatus.STATUS_None, 2, "V"));
            // The last argument picks the parts: 0 gives the number only, 1 adds the SI prefix,
            // and 2 adds both prefix and unit.
            Assert.Equal("1.5", DataHelper.ConvertValueToString(1500, DataStatus.STATUS_None, 1, "W", 0));
            Assert.Equal("1.5k", DataHelper.ConvertValueToString(1500, DataStatus.STATUS_None, 1, "W", 1));
            Assert.Equal("1.5kW", DataHelper.ConvertValueToString(1500, DataStatus.STATUS_None, 1, "W", 2));
            Assert.Equal("5.00%", DataHelper.ConvertValueToString(5, DataStatus.STATUS_None, 2, "%", 2));
        }

        [Fact]
        public void FormatDataClampsNegativeDecimalsAndWritesExponents()
        {
            // A negative decimal count acts as zero, so 12.7 rounds to 13.
            Assert.Equal("13A", DataHelper.FormatData(12.7, DataStatus.STATUS_None, -1, "A"));
            // With the exponent flag the number is written as 1.50E+003, and the unit still
            // follows.
            Assert.Equal("1.50E+003A", DataHelper.FormatData(1500, DataStatus.STATUS_None, 2, "A", true));
        }

        [Theory]
        [InlineData(DataStatus.STATUS_PlusOver, "+Over")]
        [InlineData(DataStatus.STATUS_Burnout, "Burnout")]
        [InlineData((DataStatus)13, "")]
        public void StatusLabelReplacesTheReading(DataStatus status, string label)
        {
            // A status label takes the place of the whole reading, unit included, and an unlisted
            // status gives an empty string.
            Assert.Equal(label, DataHelper.FormatData(1.5, status, 2, "V"));

            string newValue, preUnit;
            DataHelper.ConvertValueToString(1.5, status, 2, "V", out newValue, out preUnit);
            Assert.Equal(label, newValue);
            Assert.Equal("", preUnit);
        }

        /// <summary>
        /// Values are scaled with G, M, m, μ or n. 0.1 V and 0.05 s stay unscaled, 1e-12 falls
        /// below n and prints as 0.00, and NaN prints as ***.
        /// </summary>
        [Theory]
        [InlineData(-2.5e9, "V", "-2.50", "G")]
        [InlineData(2.5e6, "V", "2.50", "M")]
        [InlineData(0.1, "V", "0.10", "")]
        [InlineData(0.0025, "V", "2.50", "m")]
        [InlineData(2.5e-6, "V", "2.50", "μ")]
        [InlineData(2.5e-9, "V", "2.50", "n")]
        [InlineData(1e-12, "V", "0.00", "")]
        [InlineData(0.05, "s", "0.05", "")]
        [InlineData(double.NaN, "V", "***", "")]
        public void ValuesGetAnSiPrefix(double value, string unit, string expected, string prefix)
        {
            string newValue, preUnit;
            DataHelper.ConvertValueToString(value, DataStatus.STATUS_None, 2, unit, out newValue, out preUnit);

            Assert.Equal(expected, newValue);
            Assert.Equal(prefix, preUnit);
        }

        [Fact]
        public void InstalledValueFormaterWins()
        {
            // ValueFormater is static. Once set, it supplies newValue and preUnit in place of the
            // built-in scaling, and the string overload appends the unit after them.
            DataHelper.ValueFormater = (double value, DataStatus status, int deciPos, string unit, out string newValue, out string preUnit) =>
            {
                newValue = "<" + value + ">";
                preUnit = "~";
            };
            try
            {
                string newValue, preUnit;
                DataHelper.ConvertValueToString(1500, DataStatus.STATUS_None, 1, "W", out newValue, out preUnit);
                Assert.Equal("<1500>", newValue);
                Assert.Equal("~", preUnit);
                Assert.Equal("<1500>~W", DataHelper.ConvertValueToString(1500, DataStatus.STATUS_None, 1, "W", 2));
            }
            finally
            {
                // Reset so that other tests see the built-in formatting again.
                DataHelper.ValueFormater = null;
            }
        }

        [Fact]
        public void RealValueMapsStatusesToInfinityOrNaN()
        {
            // STATUS_None leaves the value as it is. The signed over statuses become signed
            // infinity, and STATUS_Error becomes NaN.
            Assert.Equal(3.5, DataHelper.GetRealValue(3.5, DataStatus.STATUS_None));
            Assert.Equal(double.PositiveInfinity, DataHelper.GetRealValue(3.5, DataStatus.STATUS_PlusOver));
            Assert.Equal(double.NegativeInfinity, DataHelper.GetRealValue(3.5, DataStatus.STATUS_MinusOver));
            Assert.True(double.IsNaN(DataHelper.GetRealValue(3.5, DataStatus.STATUS_Error)));
        }
    }
}
