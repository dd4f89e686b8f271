/*
 * Provides the sell and buy accent colors. They are read once, at construction, from the dark
 * variants of the application's color resources and converted to the shared color type, so they
 * keep those values for the object's whole lifetime.
 */
using Android.Runtime;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Chart.Services;

namespace Mobile.Droid.miriNex.Views.Chart.Services
{
    public class ThemeIndependentColorsProvider : IThemeIndependentColorsProvider
    {
        public ThemeIndependentColorsProvider()
        {
            var resources = ApplicationContext.Instance.Resources;
            
            NegativeAccent = resources.GetColor(Resource.Color.PrimarySellColorDark).ToPclColor();
            PositiveAccent = resources.GetColor(Resource.Color.PrimaryBuyColorDark).ToPclColor();
        }
        public Color NegativeAccent { get; }

        public Color PositiveAccent { get; }
    }
}
