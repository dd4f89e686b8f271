/*
 * Binds one date field in a profile list to a KycProfileDatePropertyViewModel. A single
 * NullableDateEditText receives the value, the picker default, the formatted text, the hint, the
 * dialog title, the enabled state and the error display, all set up in CreateBindings before the
 * base bindings are added.
 */
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class
        ProfileDatePropertyViewHolder : BaseRecyclerViewHolder<KycProfileDatePropertyViewModel>
    {
        public ProfileDatePropertyViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<KycProfileDatePropertyViewModel>,
                KycProfileDatePropertyViewModel> bindingSet)
        {
            var dateInsetEditText = view.FindViewById<NullableDateEditText>(Resource.Id.dateInsetEditText);

            bindingSet.Bind(dateInsetEditText).For(textInput => textInput.Error)
                .To((KycProfileDatePropertyViewModel vm) => vm.ErrorOrWarning);

            // HasWarnings picks the style of the error text: true gives InputTextAppearanceError
            // and false gives the AppCompat caption appearance, so the same ErrorOrWarning message
            // is styled differently depending on that flag.
            bindingSet.BindProperty(dateInsetEditText, input => input.ErrorTextAppearance, 
                    vm => vm.HasWarnings, BoolToResourceConverter.Instance,
                    new BoolToIntConverterValues(trueValue: Resource.Style.InputTextAppearanceError, falseValue: Resource.Style.TextAppearance_AppCompat_Caption));
            
            // When HasWarnings is true the field is tinted with input_background_color; when it is
            // false the background stays transparent.
            bindingSet.BindProperty(dateInsetEditText, input => input.BackgroundColorResourceId, 
                vm => vm.HasWarnings, BoolToResourceConverter.Instance,
                new BoolToIntConverterValues(trueValue: Resource.Color.input_background_color, falseValue: Android.Resource.Color.Transparent));
                                    
            // Date tracks Value, while TextValue is shown one-way through the format
            // {0:dd/MM/yyyy}: a two-digit day, a two-digit month and a four-digit year, separated
            // by slashes. Title serves both as the hint and, one-way, as the title of the picker
            // dialog.
            bindingSet.BindProperty(dateInsetEditText, "Date", vm => vm.Value)
                .BindProperty(dateInsetEditText, "DefaultDateTimeForPicker", model => model.DefaultValue)
                .BindText(dateInsetEditText, vm => vm.TextValue, StringFormatConverter.Instance,
                    "{0:dd/MM/yyyy}", MvxBindingMode.OneWay)
                .BindProperty(dateInsetEditText, "Hint", model => model.Title)
                .BindProperty(dateInsetEditText, "DialogTitle", model => model.Title, bindMode: MvxBindingMode.OneWay)
                .BindEnability(dateInsetEditText, model => model.IsEnabled);

            base.CreateBindings(view, bindingSet);
        }
    }
}
