/*
 * Holds one alarm episode of a channel at one level, from the sample and time it went on to those
 * when it went off; GetAlarm creates it open and later closes it by setting AlarmOnGoing false and
 * filling the off fields.
 */
using System;

namespace MelviRix.Data.Core
{
    public class AlarmInfo
    {
        #region Property

        public TagInfo TagInfo { get; set; }
        /// <summary>
        /// Derived on each read, so TagInfo and its channelInfo must be set first; the
        /// parameterless constructor leaves TagInfo null.
        /// </summary>
        public Int32 ChannelNo { get { return TagInfo.channelInfo.no; } }
        public Int64 AlarmOnDataNo { get; set; }
        public Int64 AlarmOffDataNo { get; set; }

        public Double Interval { get; set; }
        public Int32 AlarmLevel { get; set; }
        public AlarmType AlarmType { get; set; }

        public DateTime AlarmOnTime { get; set; }
        public DateTime AlarmOffTime { get; set; }

        public Boolean AlarmOnGoing { get; set; }

        #endregion // Property

        #region Func.

        /// <summary>
        /// 생성자 1
        /// </summary>
        public AlarmInfo(TagInfo tagInfo, Int64 dataNo, double interval, Int32 alarmLevel, AlarmType alarmType, DateTime alarmOnTime)
        {
            this.TagInfo = tagInfo;
            this.AlarmOnDataNo = dataNo;
            // Stays equal to the on sample number until the episode is closed.
            this.AlarmOffDataNo = dataNo;

            this.AlarmLevel = alarmLevel; // 1 ~ 4
            this.AlarmType = alarmType;
            this.AlarmOnTime = alarmOnTime;
            // DateTime.MinValue marks an episode that has not gone off yet.
            this.AlarmOffTime = DateTime.MinValue;
            this.AlarmOnGoing = true;
            this.Interval = interval;
        }

        /// <summary>
        /// 생성자
        /// </summary>
        public AlarmInfo()
        {
        }

        #endregion // Func.
    }
}
