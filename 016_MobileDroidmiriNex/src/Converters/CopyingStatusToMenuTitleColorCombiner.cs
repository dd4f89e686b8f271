/*
 * Combines two binding sources, a copying status and a collateral flag, into a menu title color.
 * TryGetValue reads the steps in that fixed order and computes a color only when both hold real
 * values; otherwise it hands back UnsetValue. Convert picks khaki or red for the two paused states
 * depending on the flag, khaki for a server cancel and green for resuming or closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using MvvmCross.Binding.Bindings.SourceSteps;
using MvvmCross.Binding.Combiners;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class CopyingStatusToMenuTitleColorCombiner : MvxValueCombiner
    {
        public static readonly CopyingStatusToMenuTitleColorCombiner Instance = new CopyingStatusToMenuTitleColorCombiner();

        /// <summary>
        /// The declared source type is int whatever the steps are.
        /// </summary>
        public override Type SourceType(IEnumerable<IMvxSourceStep> steps)
        {
            return typeof(int);
        }

        public override bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value)
        {
            value = MvxBindingConstant.UnsetValue;
            // The binding must supply at least two steps, status first and collateral flag second;
            // with fewer, list[1] throws.
            var list = steps.ToList();
            var copyingStatus = list[0].GetValue();
            var isCollateralOver = list[1].GetValue();

            if (CheckIsSet(copyingStatus) && CheckIsSet(isCollateralOver))
            {
                value = Convert((CopyingStatus)copyingStatus, (bool)isCollateralOver);
            }

            // Reports success in both cases; when either step is unset the value handed back stays
            // UnsetValue.
            return true;
        }

        private static bool CheckIsSet(object value)
        {
            return value != MvxBindingConstant.UnsetValue && value != MvxBindingConstant.DoNothing;
        }

        private static Color Convert(CopyingStatus copyingStatus, bool isCollateralOver)
        {
            switch (copyingStatus)
            {
                case CopyingStatus.CopyingPausedForMargin:
                    // Example: paused for margin with isCollateralOver true gives c_khaki, with
                    // false gives c_red.
                    return (isCollateralOver ? Resource.Color.c_khaki : Resource.Color.c_red).ColorFromResourceId();
                case CopyingStatus.CopyingPausedByUser:
                    return (isCollateralOver ? Resource.Color.c_khaki : Resource.Color.c_red).ColorFromResourceId();
                case CopyingStatus.CopyingCanceledByServer:
                    return Resource.Color.c_khaki.ColorFromResourceId();
                case CopyingStatus.CopyingResume:
                    return Resource.Color.c_green.ColorFromResourceId();
                case CopyingStatus.CopyingStatusClosing:
                    return Resource.Color.c_green.ColorFromResourceId();

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
