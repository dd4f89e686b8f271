/*
 * Tints one chart item by comparing a bound int with the value given at construction. A match
 * gives the selected-item color and anything else gives the configuration's tools panel tint, so
 * each item needs its own instance. The configuration comes from the first step and the int from
 * the second, and the result stays UnsetValue until both are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.ViewModels.Chart.Colors;
using MvvmCross.Binding.Bindings.SourceSteps;
using MvvmCross.Binding.Combiners;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class SelectedChartItemTintCombiner : MvxValueCombiner
    {
        /// <summary>
        /// Value that marks this item as selected: an instance built with 3 gives
        /// c_selectedChartItem for a bound 3 and the panel tint for 2.
        /// </summary>
        private readonly int _matchingEnumValue;

        public SelectedChartItemTintCombiner(int matchingEnumValue)
        {
            _matchingEnumValue = matchingEnumValue;
        }

        public override Type SourceType(IEnumerable<IMvxSourceStep> steps)
        {
            return typeof(int);
        }

        public override bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value)
        {
            value = MvxBindingConstant.UnsetValue;
            var list = steps.ToList();
            var configuration = list.ElementAt(0).GetValue();
            var enumValue = list[1].GetValue();

            if (CheckIsSet(configuration) && CheckIsSet(enumValue))
            {
                // The casts throw InvalidCastException if the steps carry other types.
                value = Convert((IChartColorConfiguration)configuration, (int)enumValue);
            }

            return true;
        }

        private static bool CheckIsSet(object value)
        {
            return value != MvxBindingConstant.UnsetValue && value != MvxBindingConstant.DoNothing;
        }

        private Color Convert(IChartColorConfiguration configuration, int enumValue)
        {
            if (enumValue == _matchingEnumValue)
            {
                return ColorExtensions.ColorFromResourceId(Resource.Color.c_selectedChartItem);
            }
            
            return configuration.ToolsPanelTint.ToAndroidColor();
        }
    }
}
