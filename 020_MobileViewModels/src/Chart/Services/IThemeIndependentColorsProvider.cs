/*
 * Gives the negative and positive accent colors that do not depend on the theme.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Services
{
	public interface IThemeIndependentColorsProvider
	{
		Color NegativeAccent { get; }

		Color PositiveAccent { get; }
	}
}
