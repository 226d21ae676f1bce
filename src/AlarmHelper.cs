/*
 * Turns per-sample alarm bytes from an IDataProvider into AlarmInfo episodes. AddAlarms walks
 * sample indices from startNo up to endNo and every tag, and for each of the four alarm levels
 * calls GetAlarm, which tests bit level-1 of that tag's alarm byte. A set bit with no open episode
 * for the same channel and level opens a new AlarmInfo; a clear bit with an open episode closes
 * it. Open episodes live in alarmOnGoingList, which the caller keeps between calls so a later
 * index range continues alarms begun in an earlier one. GetAlarmTypeLable gives the short text
 * label for an AlarmType.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelviRix.Data.Core
{
    public class AlarmHelper
    {
        #region Define..

        /// <summary>
        /// Number of alarm levels per channel; level n is read from bit n-1 of the alarm byte and
        /// indexes ChannelInfo.alarmTypes at n-1.
        /// </summary>
        public const Int32 NUM_Alarm    = 4;

        #endregion // Define..

        #region Func.

        /// <summary>
        /// Maps each listed AlarmType to its short label; any value not listed in the switch
        /// returns an empty string.
        /// </summary>
        public static string GetAlarmTypeLable(AlarmType type)
        {
            string ret = "";

            switch (type)
            {
            case AlarmType.High:
                ret = "H";
                break;
            case AlarmType.Low:
                ret = "L";
                break;
            case AlarmType.DifferenceHigh:
                ret = "dH";
                break;
            case AlarmType.DifferenceLow:
                ret = "dL";
                break;
            case AlarmType.RateHigh:
                ret = "RH";
                break;
            case AlarmType.RateLow:
                ret = "RL";
                break;
            case AlarmType.DelayHigh:
                ret = "tH";
                break;
            case AlarmType.DelayLow:
                ret = "tL";
                break;
            case AlarmType.PvHigh:
                ret = "PVH";
                break;
            case AlarmType.PvLow:
                ret = "PVL";
                break;
            case AlarmType.DevHigh:
                ret = "DVH";
                break;
            case AlarmType.DevLow:
                ret = "DVL";
                break;
            case AlarmType.DevHighLow:
                ret = "DVO";
                break;
            case AlarmType.DevWithin:
                ret = "DVI";
                break;
            case AlarmType.SpHigh:
                ret = "SPH";
                break;
            case AlarmType.SpLow:
                ret = "SPL";
                break;
            case AlarmType.OutHigh:
                ret = "OTH";
                break;
            case AlarmType.OutLow:
                ret = "OTL";
                break;
            case AlarmType.Etc:
                ret = "ETC";
                break;
            }

            return ret;
        }

        public const UInt16 MASK_Alarm  = 0x00FF;

        /// <summary>
        /// Returns true if any alarm opened or closed in the range. Newly opened alarms go into
        /// alarmList; closed ones are updated in place. begin is the count of samples already done
        /// and total the overall count, so with begin 0 and total 5000, reaching computed 1000
        /// reports 20.
        /// </summary>
        public static bool AddAlarms(ref SortedSet<AlarmInfo> alarmList, ref List<AlarmInfo> alarmOnGoingList, IDataProvider provider, Int64 startNo, Int64 endNo, Int64 begin = 0, Int64 total = 0, Action<Int32> reportProgressFunc = null)
        {
            bool alarmChanged = false;

            Int64 computed = begin;
            for (Int64 index = startNo; index < endNo; index++)
            {
                for (Int32 tagNo = 0; tagNo < provider.TagNum; tagNo++)
                {
                    byte alarm;
                    provider.GetAlarm(tagNo, index, out alarm);
                    DateTime date;
                    provider.GetTime(index, out date);

                    for (Int32 level = 1; level <= NUM_Alarm; level++)
                    {
                        bool changed = false;
                        // GetAlarm may add to or remove from alarmOnGoingList, so every level and
                        // tag sees the episodes opened by earlier samples.
                        AlarmInfo alarmInfo = GetAlarm(index, provider.Interval, alarm, level, provider.Tags[tagNo], date, ref alarmOnGoingList, out changed);

                        // changed is set only when an episode closes; openings are caught by the
                        // null check below.
                        alarmChanged |= changed;

                        if (alarmInfo != null)
                        {
                            // The same object is also in alarmOnGoingList, so closing it later
                            // updates this entry too.
                            alarmList.Add(alarmInfo);
                            if (!alarmChanged)
                                alarmChanged = true;
                        }
                    }
                }

                computed++;
                // Progress is reported only every 1000 samples, counted from begin rather than
                // startNo.
                if (reportProgressFunc != null && computed % 1000 == 0)
                {
                    Int32 progress = (int)(computed * 1.0 / total * 100);
                    reportProgressFunc(progress);
                }
            }

            return alarmChanged;
        }

        public static AlarmInfo GetAlarm(Int64 dataNo, double interval, byte alarm, Int32 alarmLevel, TagInfo tagInfo, DateTime alarmTime, ref List<AlarmInfo> alarmOnGoingList, out bool alarmChanged)
        {
            AlarmInfo alarmInfo = null;

            alarmChanged = false;

            // Level 3 gives 1 << 2 = 0x04, so levels 1 to 4 use the low four bits.
            byte alarmMask = (byte)(1 << (alarmLevel - 1));
            AlarmInfo alarmOnGoing = GetAlarmOnGoing(alarmOnGoingList, tagInfo, alarmLevel);
            if ((alarm & alarmMask) > 0)
            {
                // A set bit on an already open episode is a continuation, so nothing new is
                // returned.
                if (alarmOnGoing == null)
                {
                    // The alarm type comes from the channel's configured type for this level.
                    alarmInfo = new AlarmInfo(tagInfo, dataNo, interval, alarmLevel, (AlarmType)tagInfo.channelInfo.alarmTypes[alarmLevel - 1], alarmTime);
                    alarmOnGoingList.Add(alarmInfo);
                }
            }
            else
            {
                if (alarmOnGoing != null)
                {
                    // Closing marks the shared object, so the caller's alarm list sees the off
                    // time and off sample number.
                    alarmOnGoing.AlarmOnGoing = false;
                    alarmOnGoing.AlarmOffTime = alarmTime;
                    alarmOnGoing.AlarmOffDataNo = dataNo;

                    alarmOnGoingList.Remove(alarmOnGoing);
                    alarmChanged = true;
                }
            }

            return alarmInfo;
        }

        /// <summary>
        /// Matches on channel number and level; if several match, the one with the latest on time
        /// wins; an empty list or no match gives null.
        /// </summary>
        public static AlarmInfo GetAlarmOnGoing(List<AlarmInfo> alarmOnGoingList, TagInfo tagInfo, int alarmLevel)
        {
            AlarmInfo ret = null;
            if (alarmOnGoingList.Count > 0)
            {
                List<AlarmInfo> foundAlarmList = alarmOnGoingList.Where(a => a.ChannelNo == tagInfo.channelInfo.no && a.AlarmLevel == alarmLevel).ToList();

                if (foundAlarmList != null && foundAlarmList.Count > 0)
                    ret = foundAlarmList.OrderByDescending(a => a.AlarmOnTime).First();
            }
            return ret;
        }

        #endregion // Func.
    }
}
