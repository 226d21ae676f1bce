/*
 * Converts channel readings that carry a DataStatus into numbers and display strings. GetRealValue
 * turns a status into a finite value, an infinity or NaN. FormatData formats in fixed or exponent
 * notation with the unit appended. Both ConvertValueToString overloads use ValueFormater when it
 * is set, otherwise ConvertDoubleToString, which scales by an SI prefix. Any status other than
 * STATUS_None is shown as the label from DataStatusHelper instead of a number.
 */
using System;

namespace MelviRix.Data.Core
{
    public class DataHelper
    {
        // Name Plate.------------------------
        public const Int32 NUM_Trip = 4;
        
        // Xaxis Scale.-----------------------
        public static Int32 NUM_WavePerGroup = 50;
        public const Int32 NUM_Group    = 50;

        /// <summary>
        /// 0x8000 is the top bit of a 16-bit word; 0x0F00 covers bits 8 to 11.
        /// </summary>
        public const UInt16 MASK_NoData     = 0x8000;
        public const UInt16 MASK_DataStatus = 0x0F00;

        // Channel Value Decimal.
        public static Formater ValueFormater { get; set; }
        public static Formater MeasValueFormater { get; set; }

        public static double GetRealValue(double value, DataStatus status)
        {
            double retValue = 0.0;

            // STATUS_None counts as a valid reading; any other status replaces the value.
            if (status == DataStatus.STATUS_None)
                retValue = value;
            else
            {
                // PlusOver maps to +Infinity, MinusOver to -Infinity, and every other non-None
                // status to NaN, so callers can tell over-range from missing data.
                if (status == DataStatus.STATUS_PlusOver)
                    retValue = Double.PositiveInfinity;
                else if (status == DataStatus.STATUS_MinusOver)
                    retValue = Double.NegativeInfinity;
                else
                    retValue = Double.NaN;
            }

            return retValue;
        }

        /// <summary>
        /// With value 1234.5, deciPos 2 and unit "V", this gives "1234.50V", or "1.23E+003V" when
        /// exponent is true; the decimal separator follows the current culture.
        /// </summary>
        public static string FormatData(double value, DataStatus status, int deciPos, string unit, bool exponent = false)
        {
            string retValue;
            if (status == DataStatus.STATUS_None)
            {
                // A negative precision is clamped to 0 so the format string stays valid.
                if (deciPos < 0)
                {
                    deciPos = 0;
                }

                string deciLabel;
                if (!exponent)
                {
                    deciLabel = string.Format("F{0}", deciPos);
                    retValue = value.ToString(deciLabel) + unit;
                }
                else
                {
                    deciLabel = string.Format("E{0}", deciPos);
                    retValue = value.ToString(deciLabel) + unit;
                }
            }
            else
            {
                retValue = DataStatusHelper.GetStatusLabel(status);
            }

            return retValue;
        }

        public static void ConvertValueToString(double value, DataStatus status, int deciPos, string unit, out string newValue, out string preUnit)
        {
            // A caller-installed ValueFormater replaces the built-in prefix scaling entirely.
            if (ValueFormater != null)
                ValueFormater(value, status, deciPos, unit, out newValue, out preUnit);
            else
                ConvertDoubleToString(value, status, deciPos, unit, out newValue, out preUnit);
        }

        /// <summary>
        /// formatType 0 returns the number only, 1 adds the prefix, and any other value adds prefix
        /// and unit; 2500 with deciPos 1, unit "V" and type 2 gives "2.5kV".
        /// </summary>
        public static string ConvertValueToString(double value, DataStatus status, int deciPos, string unit, int formatType)
        {
            string retValue = "";
            string newValue;
            string preUnit;
            if (ValueFormater != null)
                ValueFormater(value, status, deciPos, unit, out newValue, out preUnit);
            else
                ConvertDoubleToString(value, status, deciPos, unit, out newValue, out preUnit);

            if (formatType == 0)
                retValue = newValue;
            else if (formatType == 1)
                retValue = newValue + preUnit;
            else
                retValue = newValue + preUnit + unit;

            return retValue;
        }

        /// <summary>
        /// Splits a reading into a scaled number and an SI prefix. The unit itself is not appended.
        /// </summary>
        private static void ConvertDoubleToString(double value, DataStatus status, int deciPos, string unit, out string newValue, out string preUnit)
        {
            newValue = "";
            preUnit = "";

            if (status == DataStatus.STATUS_None)
            {
                // Unlike FormatData, deciPos is not clamped here.
                string valueFormat = string.Format("F{0}", deciPos);

                // The prefix is chosen by magnitude, so -0.005 V becomes "-5" with prefix "m",
                // keeping the sign.
                double absValue = Math.Abs(value);
                // NaN Value
                if (!Double.IsNaN(value))
                {
                    // Empty, percent and second units are never scaled, so 0.05 s stays "0.05"
                    // with no prefix rather than becoming "50 m".
                    if (string.IsNullOrEmpty(unit) || unit == "%" || unit == "s")
                    {
                        newValue = value.ToString(valueFormat);
                        preUnit = "";
                        return;
                    }
                    // G-Scale
                    if (absValue >= 1.0E9)
                    {
                        newValue = (value / 1.0E9).ToString(valueFormat);
                        preUnit = "G";
                    }
                    // M-Scale
                    else if (absValue >= 1.0E6)
                    {
                        newValue = (value / 1.0E6).ToString(valueFormat);
                        preUnit = "M";
                    }
                    // K-Scale
                    else if (absValue >= 1000)
                    {
                        newValue = (value / 1000).ToString(valueFormat);
                        preUnit = "k";
                    }
                    // Origin
                    else if (absValue >= 0.1)
                    {
                        newValue = value.ToString(valueFormat);
                        preUnit = "";
                    }
                    // m-Scale
                    else if (absValue >= 0.0001)
                    {
                        newValue = (value * 1000).ToString(valueFormat);
                        preUnit = "m";
                    }
                    // u-Scale
                    else if (absValue >= 0.0000001)
                    {
                        newValue = (value * 1000000).ToString(valueFormat);
                        preUnit = "μ";
                    }
                    // n-Scale
                    else if (absValue >= 0.0000000001)
                    {
                        newValue = (value * 1000000000).ToString(valueFormat);
                        preUnit = "n";
                    }
                    else
                    {
                        // Magnitudes below 1e-10, including zero, are shown unscaled with no
                        // prefix, so 1e-12 with deciPos 3 prints "0.000".
                        newValue = value.ToString(valueFormat);
                    }
                }
                // NaN is shown as "***"
                else
                {
                    newValue = "***";
                }
            }
            else
            {
                // Status labels leave preUnit empty, so the callers add no prefix to them.
                newValue = DataStatusHelper.GetStatusLabel(status);
            }
        }
    }
}
