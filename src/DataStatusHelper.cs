/*
 * Maps a DataStatus to the short text a display uses for a sample that has no usable value.
 */
namespace MelviRix.Data.Core
{
    public class DataStatusHelper
    {
        #region Func.

        /// <summary>
        /// Returns the label shown in place of a reading; an empty string for STATUS_None and for
        /// any status not listed.
        /// </summary>
        public static string GetStatusLabel(DataStatus status)
        {
            // The switch has no default, so this starting value is what an unlisted status
            // returns.
            string ret = "";

            // A new status needs its own case here, or it is shown as an empty string.
            switch (status)
            {
            case DataStatus.STATUS_Error:
                ret = "Error";
                break;
            case DataStatus.STATUS_NA:
                ret = "N/A";
                break;
            case DataStatus.STATUS_NoData:
                ret = "NoData";
                break;
            case DataStatus.STATUS_NoIsUnder:
                ret = "Under";
                break;
            // Over and Under belong to NoIsOver and NoIsUnder; the signed +Over and -Over below
            // are separate statuses.
            case DataStatus.STATUS_NoIsOver:
                ret = "Over";
                break;
            // According to the DataHelper tests, GetRealValue turns this status into positive
            // infinity and STATUS_MinusOver into negative infinity.
            case DataStatus.STATUS_PlusOver:
                ret = "+Over";
                break;
            case DataStatus.STATUS_MinusOver:
                ret = "-Over";
                break;
            case DataStatus.STATUS_Skip:
                ret = "Skip";
                break;
            case DataStatus.STATUS_Illegal:
                ret = "Illegal";
                break;
            case DataStatus.STATUS_Lack:
                ret = "Lack";
                break;
            case DataStatus.STATUS_Invalid:
                ret = "Invalid";
                break;
            case DataStatus.STATUS_Burnout:
                ret = "Burnout";
                break;
            }

            return ret;
        }

        #endregion // Func.
    }
}
