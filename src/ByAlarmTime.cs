/*
 * Orders alarm episodes for sorting, earliest on first.
 */
using System.Collections.Generic;

namespace MelviRix.Data.Core
{
    public class ByAlarmTime : IComparer<AlarmInfo>
    {
        #region IComparer Members

        /// <summary>
        /// Compares on time, then off time, then level. Ties on all three give 1, so the method
        /// never returns 0. An open episode has off time MinValue, so it sorts before a closed one
        /// with the same on time.
        /// </summary>
        public int Compare(AlarmInfo x, AlarmInfo y)
        {
            int ret = 0;
            if (x.AlarmOnTime < y.AlarmOnTime)
            {
                ret = -1;
            }
            else if (x.AlarmOnTime == y.AlarmOnTime)
            {
                if (x.AlarmOffTime < y.AlarmOffTime)
                {
                    ret = -1;
                }
                else if (x.AlarmOffTime == y.AlarmOffTime)
                {
                    if (x.AlarmLevel < y.AlarmLevel)
                        ret = -1;
                    else
                        ret = 1;
                } // end if
                else
                {
                    ret = 1;
                } // endif
            }
            else
            {
                ret = 1;
            }

            return ret;
        }

        #endregion
    }
}
