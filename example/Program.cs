/*
 * Runs an alarm scan over a small in-memory data set and prints the result. ArrayDataProvider
 * serves one alarm byte per tag and sample, and a time for each sample. Main hands it to
 * AlarmHelper.AddAlarms for samples 0 to 7, prints each alarm found, then prints readings
 * formatted by DataHelper.
 */
using System;
using System.Collections.Generic;
using MelviRix.Data.Core;

namespace Example
{
    /// <summary>
    /// The caller's part: alarm bytes per tag and sample, recorded every 0.5 s.
    /// </summary>
    public class ArrayDataProvider : IDataProvider
    {
        /// <summary>
        /// Indexed [tag][sample]; bit n of a byte is alarm level n + 1.
        /// </summary>
        private readonly byte[][] alarms;
        private readonly DateTime start = new DateTime(2026, 12, 13, 9, 0, 0);

        public ArrayDataProvider(List<TagInfo> tags, byte[][] alarms)
        {
            this.Tags = tags;
            this.alarms = alarms;
        }

        public int TagNum { get { return Tags.Count; } }
        public List<TagInfo> Tags { get; private set; }
        public double Interval { get { return 0.5; } }

        public void GetAlarm(int tagNo, long no, out byte alarm) { alarm = alarms[tagNo][no]; }
        /// <summary>
        /// Sample 4, for example, falls two seconds after start.
        /// </summary>
        public void GetTime(long no, out DateTime time) { time = start.AddSeconds(no * Interval); }
    }

    public class Program
    {
        private static TagInfo MakeTag(short index, string tagNo, string comment, string unit, params AlarmType[] types)
        {
            TagInfo tag = new TagInfo { index = index, tagNo = tagNo, tagComment = comment };
            // Channel numbers are one more than the index, so tag 0 is channel 1.
            tag.channelInfo.no = index + 1;
            tag.channelInfo.unit = unit;
            // types[n] becomes the alarm type reported for bit n.
            for (int n = 0; n < types.Length; n++)
                tag.channelInfo.alarmTypes[n] = (short)types[n];
            return tag;
        }

        public static void Main()
        {
            List<TagInfo> tags = new List<TagInfo>
            {
                MakeTag(0, "TI-101", "Inlet temperature", "°C", AlarmType.High, AlarmType.Low),
                MakeTag(1, "PT-202", "Line pressure", "Pa", AlarmType.PvHigh),
            };
            // Tag 0 has bit 0 set at samples 1–2 and bit 1 set at samples 4–5. That gives a High
            // alarm that goes off at sample 3 and a Low alarm that goes off at 6. Tag 1 gives one
            // PvHigh alarm, on at 3 and off at 7.
            ArrayDataProvider provider = new ArrayDataProvider(tags, new byte[][]
            {
                new byte[] { 0, 1, 1, 0, 2, 2, 0, 0 },
                new byte[] { 0, 0, 0, 1, 1, 1, 1, 0 },
            });

            SortedSet<AlarmInfo> alarms = new SortedSet<AlarmInfo>(new ByAlarmTime());
            List<AlarmInfo> onGoing = new List<AlarmInfo>();
            AlarmHelper.AddAlarms(ref alarms, ref onGoing, provider, 0, 8);

            Console.WriteLine("Alarms:");
            foreach (AlarmInfo alarm in alarms)
            {
                Console.WriteLine("  {0,-28} {1,-4} level {2}  on {3:HH:mm:ss.f}  off {4:HH:mm:ss.f}",
                    TagInfoUtility.GetTagDisplayTitle(alarm.TagInfo, LabelMode.TagIndex | LabelMode.TagNo),
                    AlarmHelper.GetAlarmTypeLable(alarm.AlarmType), alarm.AlarmLevel, alarm.AlarmOnTime, alarm.AlarmOffTime);
            }

            Console.WriteLine("Readings:");
            Console.WriteLine("  {0}: {1}", tags[0].tagComment, DataHelper.FormatData(82.456, DataStatus.STATUS_None, 1, tags[0].channelInfo.unit));
            Console.WriteLine("  {0}: {1}", tags[0].tagComment, DataHelper.FormatData(0, DataStatus.STATUS_Burnout, 1, tags[0].channelInfo.unit));
            // The final 2 asks for the SI prefix and the unit after the number, so 1500 W, for
            // example, is shown as 1.5kW.
            Console.WriteLine("  {0}: {1}", tags[1].tagComment, DataHelper.ConvertValueToString(1234567, DataStatus.STATUS_None, 2, tags[1].channelInfo.unit, 2));
            Console.WriteLine("  {0}: {1}", tags[1].tagComment, DataHelper.ConvertValueToString(0.0042, DataStatus.STATUS_None, 1, tags[1].channelInfo.unit, 2));
        }
    }
}
