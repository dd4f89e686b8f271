/*
 * Fixed values for the standard palette. A palette holds five rows and each row holds five colors,
 * making a 5 by 5 grid. All values are set in the constructor and are read-only after that.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.Palette
{
	public class ColorPalette : IColorPalette
	{
		public ColorPalette(IColorPaletteRow row1, IColorPaletteRow row2, IColorPaletteRow row3, IColorPaletteRow row4, IColorPaletteRow row5)
		{
			Row1 = row1;
			Row2 = row2;
			Row3 = row3;
			Row4 = row4;
			Row5 = row5;
		}
		
		public IColorPaletteRow Row1 { get; }

		public IColorPaletteRow Row2 { get; }

		public IColorPaletteRow Row3 { get; }

		public IColorPaletteRow Row4 { get; }

		public IColorPaletteRow Row5 { get; }
	}
	
	/// <summary>
	/// One row of the grid. Color1 to Color5 keep the order in which they were passed to the
	/// constructor.
	/// </summary>
	public class ColorPaletteRow : IColorPaletteRow
	{
		public ColorPaletteRow(Color color1, Color color2, Color color3, Color color4, Color color5)
		{
			Color1 = color1;
			Color2 = color2;
			Color3 = color3;
			Color4 = color4;
			Color5 = color5;
		}
		
		public Color Color1 { get; }
		
		public Color Color2 { get; }
		
		public Color Color3 { get; }
		
		public Color Color4 { get; }
		
		public Color Color5 { get; }
	}
}
