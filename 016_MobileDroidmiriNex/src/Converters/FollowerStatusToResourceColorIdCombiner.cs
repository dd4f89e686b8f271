/*
 * MvvmCross value combiner that merges two binding sources into one color resource id. It reads a
 * follower status and a collateral-over flag from the source steps in that order, and returns
 * UnsetValue until both are available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Copy.Followers;
using MvvmCross.Binding.Bindings.SourceSteps;
using MvvmCross.Binding.Combiners;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class FollowerStatusToResourceColorIdCombiner : MvxValueCombiner
    {
        public static readonly FollowerStatusToResourceColorIdCombiner Instance = new FollowerStatusToResourceColorIdCombiner();

        /// <summary>
        /// The combined value is declared as int because Convert returns a color resource id.
        /// </summary>
        public override Type SourceType(IEnumerable<IMvxSourceStep> steps)
        {
            return typeof(int);
        }

        /// <summary>
        /// The output starts as UnsetValue, and the method returns true even when that is left in
        /// place, so the binding gets an unset value rather than a failure while a source is
        /// missing.
        /// </summary>
        public override bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value)
        {
            value = MvxBindingConstant.UnsetValue;

            // The steps are materialised so they can be indexed. The binding must supply at least
            // two steps, status first, or the indexing throws.
            var stepList = steps.ToList();

            var followerStatus = stepList[0].GetValue();
            var isCollateralOver = stepList[1].GetValue();
            if (CheckIsSet(followerStatus) && CheckIsSet(isCollateralOver))
            {
                // The casts assume the first step yields a FollowerStatus and the second a bool,
                // and any other runtime type throws InvalidCastException.
                value = Convert((FollowerStatus) followerStatus, (bool) isCollateralOver);
            }

            return true;
        }

        /// <summary>
        /// A value counts as set unless it is one of the two MvvmCross binding markers for no
        /// value.
        /// </summary>
        private static bool CheckIsSet(object value)
        {
            return value != MvxBindingConstant.UnsetValue && value != MvxBindingConstant.DoNothing;
        }

        /// <summary>
        /// Started gives green, or c_warning when collateral is over. Paused always gives
        /// c_warning, NotFollowing and Stopped give c_failed, and any other status throws. For
        /// example (Started, true) gives c_warning.
        /// </summary>
        private static int Convert(FollowerStatus copyingStatus, bool isCollateralOver)
        {
            switch (copyingStatus)
            {
                case FollowerStatus.Started:
                    return isCollateralOver ? Resource.Color.c_warning : Resource.Color.c_positive_green;
                case FollowerStatus.Paused:
                    return Resource.Color.c_warning;
                case FollowerStatus.NotFollowing:
                case FollowerStatus.Stopped:
                    return Resource.Color.c_failed;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
