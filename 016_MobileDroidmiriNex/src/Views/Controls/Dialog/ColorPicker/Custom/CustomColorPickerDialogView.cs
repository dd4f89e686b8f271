/*
 * Inflates the custom colour picker layout and binds its child views to the nested
 * ColorPickerViewModel. Up to five recent-colour swatches each get their own colour view model as
 * data context. The colour area, selector and scale receive their colours from ColorAreaViewModel.
 * The selector position and the scale position are bound two-way, so drags flow back into the view
 * model. Localize fills in the "recently used" label.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using android_widget = Android.Widget;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Controls.ColorPicker;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom
{
    [Register("mobile.droid.mirinex.views.colorpicker.CustomColorPickerDialogView")]
    public class CustomColorPickerDialogView : BindableConstraintView<CustomColorPickerDialogView, ICustomColorPickerDialogViewModel>
    {
        public CustomColorPickerDialogView(Context context) : base(context)
        {
        }

        public CustomColorPickerDialogView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// The base class inflates this layout, and CreateBindings then looks up the child views by
        /// id.
        /// </summary>
        protected override int LayoutId => Resource.Layout.CustomColorPickerDialogView;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CustomColorPickerDialogView, ICustomColorPickerDialogViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Of these lookups, only the fifth swatch is checked for null below. The others are
            // bound as they are found.
            var avatarColor_1_view = FindViewById<ColorCircleView>(Resource.Id.DialogCustomColorPickerContent_RecentColor1);
            var avatarColor_2_view = FindViewById<ColorCircleView>(Resource.Id.DialogCustomColorPickerContent_RecentColor2);
            var avatarColor_3_view = FindViewById<ColorCircleView>(Resource.Id.DialogCustomColorPickerContent_RecentColor3);
            var avatarColor_4_view = FindViewById<ColorCircleView>(Resource.Id.DialogCustomColorPickerContent_RecentColor4);
            var avatarColor_5_view = FindViewById<ColorCircleView>(Resource.Id.DialogCustomColorPickerContent_RecentColor5);
            var fullEditColorArea_view = FindViewById<ColorAreaView>(Resource.Id.DialogCustomColorPickerContent_ColorArea);
            var fullEditColorSelector_view = FindViewById<ColorSelectorView>(Resource.Id.DialogCustomColorPickerContent_ColorSelector);
            var fullEditSpectrum_view = FindViewById<ColorScaleView>(Resource.Id.DialogCustomColorPickerContent_ColorScale);

            // Each swatch gets its own IColorViewModel as data context, and its own CreateBindings
            // then resolves Color, IsSelected and SelectCommand against it. The last two bindings
            // are TwoWay. Changes from the user's touch, raised through CirclePositionChanged and
            // PositionChanged, are written back to ColorAreaPosition and ColorScalePosition.
            bindingSet.BindDataContext(avatarColor_1_view, model => model.ColorPickerViewModel.ColorViewModel1)
                .BindDataContext(avatarColor_2_view, model => model.ColorPickerViewModel.ColorViewModel2)
                .BindDataContext(avatarColor_3_view, model => model.ColorPickerViewModel.ColorViewModel3)
                .BindDataContext(avatarColor_4_view, model => model.ColorPickerViewModel.ColorViewModel4)
                .BindProperty(fullEditColorArea_view, v => v.MainColor, model => model.ColorPickerViewModel.ColorAreaViewModel.MainColor)
                .BindProperty(fullEditColorSelector_view, v => v.CurrentColor, model => model.ColorPickerViewModel.ColorAreaViewModel.CurrentColor)
                .BindProperty(fullEditSpectrum_view, v => v.Colors, model => model.ColorPickerViewModel.ColorAreaViewModel.ColorScale)
                .BindProperty(fullEditColorSelector_view, v => v.CirclePosition, model => model.ColorPickerViewModel.ColorAreaViewModel.ColorAreaPosition, null, null, null, MvxBindingMode.TwoWay)
                .BindProperty(fullEditSpectrum_view, v => v.Position, model => model.ColorPickerViewModel.ColorAreaViewModel.ColorScalePosition, null, null, null, MvxBindingMode.TwoWay);

            // The fifth swatch is optional. Binding it only when it is found lets layouts without
            // it inflate and bind without errors.
            if (avatarColor_5_view != default)
            {
                bindingSet.BindDataContext(avatarColor_5_view, model => model.ColorPickerViewModel.ColorViewModel5);
            }
        }

        protected override void Localize()
        {
            base.Localize();

            // The label text comes from the localized MobileStrings resources, not from the
            // layout.
            FindViewById<android_widget.TextView>(Resource.Id.DialogCustomColorPickerContent_RecentlyUsed).Text = MobileStrings.RecentlyUsed;
        }
    }
}
