/*
 * Builds shared Style objects once, in the static constructor. A generic style sets the font and
 * theme-dependent text colors. An edit style and a button style are built from it and are not
 * exposed. Each public style is built from one of these three and adds its own padding, alignment
 * or colors. Every style is frozen after its last Set call, and each base is frozen before any
 * style is built from it.
 */
using static dorlaTor.API.Internals.ControlColors;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API;

public static class DefaultStyles
{
    public static Style TextBlockStyle { get; }
    public static Style TextBoxStyle { get; }
    public static Style ButtonStyle { get; }
    public static Style ToggleButtonStyle { get; }
    public static Style CheckBoxStyle { get; }
    public static Style RadioButtonStyle { get; }
    public static Style ScrollViewerStyle { get; }


    static DefaultStyles()
    {
        // Every other style here descends from this one: Arial at size 11, with foreground colors
        // keyed by theme, and for disabled controls by the disabled-plus-theme combination.
        var genericStyle = new Style();

        genericStyle.Set(ControlProperty.FontFamily, "Arial");
        genericStyle.Set(ControlProperty.FontSize, 11);
        // States are combined with |, so an entry for Disabled | DarkTheme is kept apart from the
        // plain DarkTheme entry.
        genericStyle.Set(ControlProperty.ForegroundColor, DarkTextPrimary2, ControlState.DarkTheme);
        genericStyle.Set(ControlProperty.ForegroundColor, DarkTextMuted1, ControlState.Disabled | ControlState.DarkTheme);
        genericStyle.Set(ControlProperty.ForegroundColor, LightTextPrimary2, ControlState.LightTheme);
        genericStyle.Set(ControlProperty.ForegroundColor, LightTextMuted1, ControlState.Disabled | ControlState.LightTheme);

        genericStyle.FreezeStyle();

        // TextBlockStyle adds nothing to the generic style.
        TextBlockStyle = new Style(genericStyle);
        TextBlockStyle.FreezeStyle();


        // Shared base for the text box, check box and radio button styles; it adds background
        // colors per theme for the normal, hover and disabled states.
        var editControlStyle = new Style(genericStyle);
        editControlStyle.Set(ControlProperty.BackgroundColor, DarkBackgroundPrimary, ControlState.DarkTheme);
        editControlStyle.Set(ControlProperty.BackgroundColor, DarkBackgroundPrimaryHover, ControlState.Hover | ControlState.DarkTheme);
        editControlStyle.Set(ControlProperty.BackgroundColor, DarkBackgroundPrimaryDisabled, ControlState.Disabled | ControlState.DarkTheme);
        editControlStyle.Set(ControlProperty.BackgroundColor, LightBackgroundPrimary, ControlState.LightTheme);
        editControlStyle.Set(ControlProperty.BackgroundColor, LightBackgroundPrimaryHover, ControlState.Hover | ControlState.LightTheme);
        editControlStyle.Set(ControlProperty.BackgroundColor, LightBackgroundPrimaryDisabled, ControlState.Disabled | ControlState.LightTheme);

        editControlStyle.FreezeStyle();


        TextBoxStyle = new Style(editControlStyle);
        TextBoxStyle.Set(ControlProperty.Padding, (Thickness)3);
        TextBoxStyle.Set(ControlProperty.CaretColor, DarkTextPrimary2, ControlState.DarkTheme);
        TextBoxStyle.Set(ControlProperty.CaretColor, LightTextPrimary2, ControlState.LightTheme);


        TextBoxStyle.FreezeStyle();


        // CheckBoxStyle and RadioButtonStyle get identical settings: centered vertical content and
        // a Thickness(3, 0, 0, 0) padding.
        CheckBoxStyle = new Style(editControlStyle);
        CheckBoxStyle.Set(ControlProperty.VerticalContentAlignment, VerticalAlignment.Center);
        CheckBoxStyle.Set(ControlProperty.Padding, new Thickness(3, 0, 0, 0));

        CheckBoxStyle.FreezeStyle();

        RadioButtonStyle = new Style(editControlStyle);
        RadioButtonStyle.Set(ControlProperty.VerticalContentAlignment, VerticalAlignment.Center);
        RadioButtonStyle.Set(ControlProperty.Padding, new Thickness(3, 0, 0, 0));

        RadioButtonStyle.FreezeStyle();


        // Shared base for both button styles: padding, rounded corners, and a transparent border
        // whose thickness is 0 normally and 1 while pressed. It also sets background colors per
        // theme for the normal, hover, disabled and checked states.
        var buttonsStyle = new Style(genericStyle);
        buttonsStyle.Set(ControlProperty.Padding, (Thickness)"10 3");
        // The implicit double conversion gives all four corners a radius of 3.
        buttonsStyle.Set(ControlProperty.CornerRadius, (CornerRadius)3);
        buttonsStyle.Set(ControlProperty.BorderColor, Color.Transparent);
        buttonsStyle.Set(ControlProperty.BorderThickness, (Thickness)0);
        buttonsStyle.Set(ControlProperty.BorderThickness, (Thickness)1, ControlState.Pressed);
        buttonsStyle.Set(ControlProperty.BackgroundColor, DarkButtonNeutralSecondary, ControlState.DarkTheme);
        buttonsStyle.Set(ControlProperty.BackgroundColor, DarkButtonNeutralSecondaryHover, ControlState.Hover | ControlState.DarkTheme);
        buttonsStyle.Set(ControlProperty.BackgroundColor, DarkButtonNeutralSecondaryDisabled, ControlState.Disabled | ControlState.DarkTheme);
        buttonsStyle.Set(ControlProperty.BackgroundColor, DarkButtonNeutralSecondaryToggle, ControlState.Checked | ControlState.DarkTheme);
        buttonsStyle.Set(ControlProperty.BackgroundColor, LightButtonNeutralSecondary, ControlState.LightTheme);
        buttonsStyle.Set(ControlProperty.BackgroundColor, LightButtonNeutralSecondaryHover, ControlState.Hover | ControlState.LightTheme);
        buttonsStyle.Set(ControlProperty.BackgroundColor, LightButtonNeutralSecondaryDisabled, ControlState.Disabled | ControlState.LightTheme);
        buttonsStyle.Set(ControlProperty.BackgroundColor, LightButtonNeutralSecondaryToggle, ControlState.Checked | ControlState.LightTheme);

        buttonsStyle.FreezeStyle();


        // ButtonStyle and ToggleButtonStyle add nothing to the button base, so their settings are
        // the same.
        ButtonStyle = new Style(buttonsStyle);
        ButtonStyle.FreezeStyle();

        ToggleButtonStyle = new Style(buttonsStyle);
        ToggleButtonStyle.FreezeStyle();


        // Built from the generic style rather than the edit style, so it gets only the secondary
        // background per theme, with no hover or disabled entries.
        ScrollViewerStyle = new Style(genericStyle);
        ScrollViewerStyle.Set(ControlProperty.BackgroundColor, DarkBackgroundSecondary, ControlState.DarkTheme);
        ScrollViewerStyle.Set(ControlProperty.BackgroundColor, LightBackgroundSecondary, ControlState.LightTheme);

        ScrollViewerStyle.FreezeStyle();
    }
}
