/*
 * Holds the settings of a marked region made of five phases in order: before drop, dropping,
 * dropped, rising and after recover. Ceiling and floor percentages bound the before-drop, dropped
 * and after-recover phases, and each phase has a duration in milliseconds. fillRegion and
 * regionColor control how the region is filled. Equality compares every field, and Equals and !=
 * both route through the == operator.
 */
namespace MelviRix.Data.Core
{
    public struct MarkLVRTParam
    {
        public double ceilingPercentageBeforeDrop;
        public double floorPercentageBeforeDrop;
        public double ceilingPercentageWhenDropped;
        public double floorPercentageWhenDropped;
        public double ceilingPercentageAfterRecover;
        public double floorPercentageAfterRecover;
        public double beforeDropDurationMS;
        public double droppingDurationMS;
        public double droppedDurationMS;
        public double risingDurationMS;
        public double afterRecoverDurationMS;
        public bool fillRegion;
        public ColorValue regionColor;

        /// <summary>
        /// Doubles are compared exactly, so a value holding NaN in any field is not equal even to
        /// itself; the color comparison uses ColorValue's own == operator.
        /// </summary>
        public static bool operator ==(MarkLVRTParam a, MarkLVRTParam b)
        {
            return a.ceilingPercentageBeforeDrop == b.ceilingPercentageBeforeDrop &&
                    a.floorPercentageBeforeDrop == b.floorPercentageBeforeDrop &&
                    a.ceilingPercentageWhenDropped == b.ceilingPercentageWhenDropped &&
                    a.floorPercentageWhenDropped == b.floorPercentageWhenDropped &&
                    a.ceilingPercentageAfterRecover == b.ceilingPercentageAfterRecover &&
                    a.floorPercentageAfterRecover == b.floorPercentageAfterRecover &&
                    a.beforeDropDurationMS == b.beforeDropDurationMS &&
                    a.droppingDurationMS == b.droppingDurationMS &&
                    a.droppedDurationMS == b.droppedDurationMS &&
                    a.risingDurationMS == b.risingDurationMS &&
                    a.afterRecoverDurationMS == b.afterRecoverDurationMS &&
                    a.fillRegion == b.fillRegion &&
                    a.regionColor == b.regionColor;
        }

        public static bool operator !=(MarkLVRTParam a, MarkLVRTParam b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Null or a boxed value of another type is never equal; otherwise the value is unboxed and
        /// compared field by field.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is MarkLVRTParam))
                return false;

            MarkLVRTParam param = (MarkLVRTParam)obj;
            return this == param;
        }

        public override int GetHashCode()
        {
            // The hash is the default ValueType hash rather than one built from the fields
            // compared above.
            return base.GetHashCode();
        }
    }
}
