/*
 * Checks how Style.Get picks a value. Among the entries set for a property, it takes the last one
 * whose states are all contained in the requested state, and when none match it asks the parent
 * style. Set validates and converts as it stores, so rejected values never reach Get.
 */
using Core.Framework.Extension.Chart;
using dorlaTor.API;
using Xunit;

namespace Client.Tests.Api
{
    public class StyleTests
    {
        [Fact]
        public void Get_TakesTheLastEntryWhoseStatesAreAllPresent_ElseTheParent()
        {
            var parent = new Style();
            parent.Set(ControlProperty.Opacity, 0.5);

            var style = new Style(parent);
            // An entry for dark theme alone; the next entry needs both dark theme and disabled.
            style.Set(ControlProperty.ForegroundColor, Color.Green, ControlState.DarkTheme);
            style.Set(ControlProperty.ForegroundColor, "#FF0000", ControlState.DarkTheme | ControlState.Disabled);
            // Values that fail validation are dropped without an error.
            style.Set(ControlProperty.Opacity, 2.0);
            style.Set(ControlProperty.ForegroundColor, "no such color", ControlState.DarkTheme);
            // An int is stored as the double the control property holds.
            style.Set(ControlProperty.FontSize, 11);

            // For dark theme with hover, only the dark-theme entry has all its states present, so
            // the result is green; hover appears in no entry.
            Assert.Equal(Color.Green, style.Get(ControlProperty.ForegroundColor, ControlState.DarkTheme | ControlState.Hover));
            // Both entries match here and the later one wins; the six-digit hex gains a full alpha
            // byte, so it equals #FFFF0000.
            Assert.Equal(Color.FromHex("#FFFF0000"), style.Get(ControlProperty.ForegroundColor, ControlState.DarkTheme | ControlState.Disabled));
            // No entry matches light theme and the parent sets no foreground color, so Get gives
            // null.
            Assert.Null(style.Get(ControlProperty.ForegroundColor, ControlState.LightTheme));
            // The rejected 2.0 replaced nothing, so Opacity falls through to the parent's 0.5.
            Assert.Equal(0.5, style.Get(ControlProperty.Opacity));
            Assert.Equal(11.0, style.Get(ControlProperty.FontSize));
        }
    }
}
