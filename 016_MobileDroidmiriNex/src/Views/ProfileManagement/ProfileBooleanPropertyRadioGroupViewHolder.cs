/*
 * A list item view holder for a yes/no KYC property shown as two radio buttons. Both buttons are
 * bound to the same Value, the no button through an inverted converter, so the view model holds a
 * single flag. The warning line shows the error stored under the "Value" key and is hidden when
 * that error is null or empty.
 */
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfileBooleanPropertyRadioGroupViewHolder : BaseRecyclerViewHolder<IKycProfileBooleanPropertyViewModel>
    {
        public ProfileBooleanPropertyRadioGroupViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileBooleanPropertyViewModel>, IKycProfileBooleanPropertyViewModel> bindingSet)
        {
            var titleTextView = view.FindViewById<TextView>(Resource.Id.title_textView);
            var yesRadioButtonView= view.FindViewById<RadioButton>(Resource.Id.yes_radioButton);
            var noRadioButtonView= view.FindViewById<RadioButton>(Resource.Id.no_radioButton);
            var warningTextView= view.FindViewById<TextView>(Resource.Id.warning_textView);

            // Example: Value true checks yes and, after inversion, leaves no unchecked. False does
            // the reverse. Both buttons follow IsEnabled together.
            bindingSet
                .BindText(titleTextView, model => model.Title)
                .BindChecked(yesRadioButtonView, model => model.Value)
                .BindChecked(noRadioButtonView, model => model.Value, converter: InvertedBooleanConverter.Instance)
                .BindText(warningTextView, vm => vm.Errors["Value"])
                .BindEnability(yesRadioButtonView, vm => vm.IsEnabled)
                .BindEnability(noRadioButtonView, vm => vm.IsEnabled)
                .BindVisibility(warningTextView, vm => vm.Errors["Value"], NullOrEmptyStringToInvisibleOtherwiseVisibleConverter.Instance);

            // The base bindings are added after this class's own bindings.
            base.CreateBindings(view, bindingSet);
        }
    }
}
