/*
 * Styling enums for charts and controls, covering alignment, text, strokes, layout, scrolling and
 * sizing, plus a flags set of control states.
 */
using System;

namespace Core.Framework.Extension.Chart
{
	public enum CharacterCasing
	{
		Normal,
		Lower,
		Upper
	}

	public enum ControlProperty
	{
		BackgroundColor,
		ForegroundColor,
		Opacity,
		MinWidth,
		MaxWidth,
		MinHeight,
		MaxHeight,
		Width,
		Height,
		Padding,
		BorderThickness,
		CornerRadius,
		HorizontalContentAlignment,
		VerticalContentAlignment,
		TextAlignment,
		Margin,
		FontWeight,
		FontStyle,
		FontFamily,
		FontSize,
		BorderColor,
		CaretColor
	}

	/// <summary>
	/// Flags combine with bitwise OR; for example, Hover | DarkTheme is 0x11, and None (0) means no
	/// state is set.
	/// </summary>
	[Flags]
	public enum ControlState
	{
		None = 0x00000000,
		Hover = 0x00000001,
		Pressed = 0x00000002,
		Disabled = 0x00000004,
		Checked = 0x00000008,
		DarkTheme = 0x00000010,
		LightTheme = 0x00000020
	}

	public enum Dock
	{
		Left,
		Top,
		Right,
		Bottom
	}

	public enum FillRule
	{
		EvenOdd,
		Nonzero
	}

	public enum FontStyle
	{
		Normal,
		Oblique,
		Italic
	}

	/// <summary>
	/// ExtraLight and UltraLight are separate members with values 1 and 2, so equality checks treat
	/// them as different weights.
	/// </summary>
	public enum FontWeight
	{
		Thin,
		ExtraLight,
		UltraLight,
		Light,
		Normal,
		Regular,
		Medium,
		DemiBold,
		SemiBold,
		Bold,
		ExtraBold,
		UltraBold,
		Black,
		Heavy,
		ExtraBlack,
		UltraBlack
	}

	/// <summary>
	/// Center comes first, so an unset value of this enum is Center, not Left.
	/// </summary>
	public enum HorizontalAlignment
	{
		Center,
		Left,
		Right,
		Stretch
	}

	public enum LineStackingStrategy
	{
		BlockLineHeight,
		MaxHeight
	}

	public enum LineStyle
	{
		Solid,
		Dots,
		DotsRare,
		DotsVeryRare,
		LinesDots,
		Lines
	}

	public enum Orientation
	{
		Horizontal,
		Vertical
	}

	public enum PenLineCap
	{
		Flat,
		Square,
		Round,
		Triangle
	}

	public enum PenLineJoin
	{
		Miter,
		Bevel,
		Round
	}

	public enum ScrollBarVisibility
	{
		Disabled,
		Auto,
		Hidden,
		Visible
	}

	public enum Stretch
	{
		None,
		Fill,
		Uniform,
		UniformToFill
	}

	public enum StretchDirection
	{
		UpOnly,
		DownOnly,
		Both
	}

	public enum TextAlignment
	{
		Left,
		Right,
		Center,
		Justify
	}

	public enum TextTrimming
	{
		None,
		CharacterEllipsis,
		WordEllipsis
	}

	/// <summary>
	/// WrapWithOverflow comes first, so an unset value of this enum is WrapWithOverflow, not
	/// NoWrap.
	/// </summary>
	public enum TextWrapping
	{
		WrapWithOverflow,
		NoWrap,
		Wrap
	}

	public enum UnitType
	{
		Auto,
		Pixel,
		Star
	}

	public enum VerticalAlignment
	{
		Center,
		Top,
		Bottom,
		Stretch
	}
}
