/*
 * Holds shared color values, with Black built from RGB value 0.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels;

public static class ColorsProvider
{
	public static Color Black = Color.FromRgb(0);
}
