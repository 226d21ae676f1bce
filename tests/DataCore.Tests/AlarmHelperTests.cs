/*
 * Checks AlarmHelper.AddAlarms, which reads alarm bytes over a range of samples and records each
 * level that switches on as an AlarmInfo in a set ordered by ByAlarmTime. Alarms still active at
 * the end of a call are also kept in onGoing, so a later call can close them. Both collections are
 * fields passed by ref, so calls within one test carry on from each other. xUnit builds a new
 * instance per test, so every test starts with empty collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelviRix.Data.Core;
using Xunit;

namespace DataCore.Tests
{
    /// <summary>
    /// The caller's part: alarm bytes per tag and sample, one second apart.
    /// </summary>
    internal class ArrayDataProvider : IDataProvider
    {
        /// <summary>
        /// Fixed so that expected times can be written as Start plus the sample number in seconds,
        /// which matches GetTime.
        /// </summary>
        public static readonly DateTime Start = new DateTime(2026, 1, 1, 8, 0, 0);
        private readonly byte[][] alarms;

        public ArrayDataProvider(List<TagInfo> tags, params byte[][] alarms)
        {
            this.Tags = tags;
            this.alarms = alarms;
        }

        public int TagNum { get { return Tags.Count; } }
        public List<TagInfo> Tags { get; private set; }
        public double Interval { get { return 1.0; } }

        public void GetAlarm(int tagNo, long no, out byte alarm) { alarm = alarms[tagNo][no]; }
        public void GetTime(long no, out DateTime time) { time = Start.AddSeconds(no); }

        public static TagInfo MakeTag(int channelNo, params AlarmType[] types)
        {
            TagInfo tag = new TagInfo();
            tag.channelInfo.no = channelNo;
            for (int n = 0; n < types.Length; n++)
                tag.channelInfo.alarmTypes[n] = (short)types[n];
            return tag;
        }
    }

    public class AlarmHelperTests
    {
        private SortedSet<AlarmInfo> alarms = new SortedSet<AlarmInfo>(new ByAlarmTime());
        private List<AlarmInfo> onGoing = new List<AlarmInfo>();

        /// <summary>
        /// endNo is exclusive: Scan(provider, 0, 1) reads only sample 0.
        /// </summary>
        private bool Scan(IDataProvider provider, long startNo, long endNo)
        {
            return AlarmHelper.AddAlarms(ref alarms, ref onGoing, provider, startNo, endNo);
        }

        [Fact]
        public void HeldBitGivesOneAlarmClosedByTheClearBit()
        {
            TagInfo tag = ArrayDataProvider.MakeTag(1, AlarmType.High);
            ArrayDataProvider provider = new ArrayDataProvider(new List<TagInfo> { tag }, new byte[] { 0, 1, 1, 1, 0, 0 });

            // Bit 0 is set at samples 1–3 and clear at 4. So one High alarm opens at 1 and closes
            // at 4, and the call returns true.
            Assert.True(Scan(provider, 0, 6));

            AlarmInfo alarm = Assert.Single(alarms);
            Assert.Same(tag, alarm.TagInfo);
            Assert.Equal(1, alarm.AlarmLevel);
            Assert.Equal(AlarmType.High, alarm.AlarmType);
            Assert.Equal(1, alarm.AlarmOnDataNo);
            Assert.Equal(ArrayDataProvider.Start.AddSeconds(1), alarm.AlarmOnTime);
            Assert.False(alarm.AlarmOnGoing);
            Assert.Equal(4, alarm.AlarmOffDataNo);
            Assert.Equal(ArrayDataProvider.Start.AddSeconds(4), alarm.AlarmOffTime);
            Assert.Empty(onGoing);
        }

        [Fact]
        public void LevelsAndTagsAreTrackedApartAndOrderedByTime()
        {
            TagInfo tag1 = ArrayDataProvider.MakeTag(1, AlarmType.High, AlarmType.Low, AlarmType.RateHigh, AlarmType.Etc);
            TagInfo tag2 = ArrayDataProvider.MakeTag(2, AlarmType.PvHigh);
            // tag1: level 3 from sample 0, level 1 from sample 1 and level 4 (bit 3) at sample 2 only;
            // tag2: level 1 from sample 1, on through the end of the scan.
            ArrayDataProvider provider = new ArrayDataProvider(new List<TagInfo> { tag1, tag2 },
                new byte[] { 0x04, 0x05, 0x0D, 0x01 },
                new byte[] { 0x00, 0x01, 0x01, 0x01 });

            Assert.True(Scan(provider, 0, 4));

            // Alarms come out in order of switch-on sample. At the tied sample 1, channel 1's
            // alarm comes before channel 2's.
            var order = alarms.Select(a => Tuple.Create(a.ChannelNo, a.AlarmLevel, a.AlarmType, a.AlarmOnGoing)).ToList();
            Assert.Equal(new[] {
                Tuple.Create(1, 3, AlarmType.RateHigh, false),
                Tuple.Create(1, 1, AlarmType.High, true),
                Tuple.Create(2, 1, AlarmType.PvHigh, true),
                Tuple.Create(1, 4, AlarmType.Etc, false),
            }, order);
            // The two alarms still set at sample 3 stay in onGoing and are marked AlarmOnGoing in
            // the set.
            Assert.Equal(2, onGoing.Count);
        }

        [Fact]
        public void LaterScansCloseAnAlarmAndReportOnlyChanges()
        {
            ArrayDataProvider provider = new ArrayDataProvider(new List<TagInfo> { ArrayDataProvider.MakeTag(5, AlarmType.Low) },
                new byte[] { 0, 1, 1, 1, 0, 0 });

            // Here a call returns true only when it opens or closes an alarm: at sample 1 and at
            // sample 4.
            Assert.False(Scan(provider, 0, 1));
            Assert.True(Scan(provider, 1, 2));
            Assert.False(Scan(provider, 2, 4));
            // Between calls the open alarm lives in onGoing; the scan of 4 to 5 finds it there and
            // closes it.
            Assert.Single(onGoing);
            Assert.True(Scan(provider, 4, 5));
            Assert.False(Scan(provider, 5, 6));

            AlarmInfo alarm = Assert.Single(alarms);
            Assert.Equal(4, alarm.AlarmOffDataNo);
            Assert.Empty(onGoing);
        }

        [Fact]
        public void ProgressIsReportedEveryThousandSamplesFromBegin()
        {
            ArrayDataProvider provider = new ArrayDataProvider(new List<TagInfo> { ArrayDataProvider.MakeTag(1) }, new byte[2000]);
            List<int> progress = new List<int>();

            // All bytes are zero, so nothing changes and the result is false. The expected 50 and
            // 75 equal (1000 + 1000) / 4000 and (1000 + 2000) / 4000 as percentages, with one
            // report per thousand samples.
            Assert.False(AlarmHelper.AddAlarms(ref alarms, ref onGoing, provider, 0, 2000, 1000, 4000, progress.Add));

            Assert.Equal(new[] { 50, 75 }, progress);
        }

        /// <summary>
        /// An alarm type with no label gives an empty string.
        /// </summary>
        [Theory]
        [InlineData(AlarmType.High, "H")]
        [InlineData(AlarmType.Etc, "ETC")]
        [InlineData((AlarmType)9, "")]
        public void AlarmTypeLabels(AlarmType type, string label)
        {
            Assert.Equal(label, AlarmHelper.GetAlarmTypeLable(type));
        }
    }
}
