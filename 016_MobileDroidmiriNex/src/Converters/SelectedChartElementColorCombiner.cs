/*
 * Combines a chart color configuration with a selection flag into a tint. Selected elements get
 * the fixed selected-item color, and the rest get the configuration's tools panel tint.
 * TryGetValue expects the configuration as the first step and the flag as the second, and hands
 * back UnsetValue until both are set.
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
    public sealed class SelectedChartElementColorCombiner : MvxValueCombiner
    {
        private static SelectedChartElementColorCombiner _instance;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static SelectedChartElementColorCombiner Instance => _instance ?? (_instance = new SelectedChartElementColorCombiner());

        public override Type SourceType(IEnumerable<IMvxSourceStep> steps)
        {
            return typeof(int);
        }

        public override bool TryGetValue(IEnumerable<IMvxSourceStep> steps, out object value)
        {
            value = MvxBindingConstant.UnsetValue;
            var list = steps.ToList();
            // Both reads index the same materialized list; a binding with fewer than two steps
            // throws here.
            var configuration = list.ElementAt(0).GetValue();
            var isSelected = list[1].GetValue();

            if (CheckIsSet(configuration) && CheckIsSet(isSelected))
            {
                // The casts expect an IChartColorConfiguration first and a bool second; other
                // types throw InvalidCastException.
                value = Convert((IChartColorConfiguration)configuration, (bool)isSelected);
            }

            return true;
        }

        private static bool CheckIsSet(object value)
        {
            return value != MvxBindingConstant.UnsetValue && value != MvxBindingConstant.DoNothing;
        }

        private static Color Convert(IChartColorConfiguration configuration, bool isSelected)
        {
            if (isSelected)
            {
                return ColorExtensions.ColorFromResourceId(Resource.Color.c_selectedChartItem);
            }

            // The configuration is read only when the element is not selected.
            return configuration.ToolsPanelTint.ToAndroidColor();
        }
    }
}
