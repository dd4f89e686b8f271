/*
 * Recycler view holder that edits one string property of a KYC profile. Its bindings connect a
 * single DecoratedEditText to the property view model: value, enabled state, hint, input type and
 * text direction. The error or warning text is bound too, and its style and background switch on
 * HasWarnings. These bindings are added before base.CreateBindings runs.
 */
using Android.Content;
using Android.Text;
using Android.Views;
using Core.Container;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfileStringPropertyViewHolder : BaseRecyclerViewHolder<KycProfileStringPropertyViewModel>
    {
        public ProfileStringPropertyViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }
        
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<KycProfileStringPropertyViewModel>, KycProfileStringPropertyViewModel> bindingSet)
        {
            // Every binding below targets this one control, so the item layout must contain
            // stringPropertyEditText.
            var textInputLayout = view.FindViewById<DecoratedEditText> (Resource.Id.stringPropertyEditText);

            bindingSet
                .Bind(textInputLayout)
                    .For(textInput => textInput.Error)
                    .To(vm => vm.ErrorOrWarning);
            
            // HasWarnings selects one of two text appearance styles through the converter, so the
            // same Error text is drawn either as a warning or as an error.
            bindingSet
                .BindProperty(textInputLayout, input => input.ErrorTextAppearance, vm => vm.HasWarnings, BoolToResourceConverter.Instance, new BoolToIntConverterValues(Resource.Style.Mtrl_warning_TextInputLayout, Resource.Style .Mtrl_error_TextInputLayout));
            // The same flag switches the background between the warning colour resource and
            // transparent.
            bindingSet
                .BindProperty(textInputLayout, input => input.BackgroundColorResourceId, vm => vm.HasWarnings, BoolToResourceConverter.Instance, new BoolToIntConverterValues(Resource.Color.profile_property_warning_background, Android.Resource.Color.Transparent));
            bindingSet.
                BindText(
                    textInputLayout,
                    vm => vm.Value)
                .BindEnability(textInputLayout
                , model => model.IsEnabled
                )
                .BindProperty(
                textInputLayout,
                "Hint",
                model => model.Title
                ).Bind(textInputLayout)
                .For(text => text.InputType)
                .To(model => model.Kind)
                .WithConversion(StringPropertyKindToInputTypesConverter.Instance, null);
            bindingSet.Bind(textInputLayout)
                .For(text => text.TextDirection)
                .To(model => model.Kind)
                .WithConversion(StringPropertyKindToTextDirectionConverter.Instance, null);
            // Base bindings are added after the holder's own.
            base.CreateBindings(view, bindingSet);
        }
    }
}
