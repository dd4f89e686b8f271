/*
 * Binds one selectable-list profile field to an IKycProfileListPropertyViewModel. A spinner shows
 * Options and tracks Selected, a title text view shows Title, and a warning line shows
 * ErrorOrWarning; HasWarnings drives both the warning text colour and the row background. The
 * title style reaches the view through this holder's own TitleStyle property, which the binding
 * set targets. The lock icon is hidden whenever the holder is attached.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfileListPropertyViewHolder : BaseRecyclerViewHolder<IKycProfileListPropertyViewModel>
    {
        private TitleStyle _titleStyle;

        public ProfileListPropertyViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        /// <summary>
        /// These view properties call FindViewById on every access instead of keeping the view in a
        /// field.
        /// </summary>
        private ConstraintLayout ViewHolder => FindViewById<ConstraintLayout>(Resource.Id.Holder);

        private BindableSpinner BindableSpinner => FindViewById<BindableSpinner>(Resource.Id.BindableSpinner);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);

        private TextView WarningMessage => FindViewById<TextView>(Resource.Id.warningMessage);

        [UsedImplicitly]
        public TitleStyle TitleStyle
        {
            get => this._titleStyle;
            // This setter runs when the TitleStyle binding updates. The converter maps the style
            // to a text appearance resource, and that appearance is applied to the title right
            // away.
            set
            {
                this._titleStyle = value;
                this.TitleTextView.SetTextAppearanceCompat(this.ItemView.Context,
                    TitleStyleToSpinnerTitleStyleIdConverter.Convert(this._titleStyle));
            }
        }

        public override void OnAttachedToWindow()
        {
            // This runs on every attach, so the icon is hidden each time the row is shown.
            FindViewById<ImageView>(Resource.Id.lockedIocn).Visibility = ViewStates.Gone;
            base.OnAttachedToWindow();
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileListPropertyViewModel>,
                IKycProfileListPropertyViewModel> bindingSet)
        {
            // The adapter's item view is configured before ItemsSource is bound, so each option
            // renders its Title and IsDisabled state from the first set of items.
            this.BindableSpinner.Adapter.SetPlainTextItemView<IListOptionViewModel>(item => item.Title,
                item => item.IsDisabled);

            // With HasWarnings true, the warning text is red_light and the row background is
            // input_background_color. With it false, the text is orange_primary and the background
            // is transparent.
            bindingSet
                .BindItemsSource(this.BindableSpinner, vm => vm.Options)
                .BindEnability(this.BindableSpinner, model => model.IsEnabled)
                .BindSelectedItem(this.BindableSpinner, vm => vm.Selected)
                .BindText(this.TitleTextView, model => model.Title)
                .BindProperty(this, s => s.TitleStyle, model => model.TitleStyle)
                .BindText(this.WarningMessage, vm => vm.ErrorOrWarning)
                .BindTextColorResourceId(this.WarningMessage, vm => vm.HasWarnings, BoolToResourceConverter.Instance,
                    new BoolToIntConverterValues(Resource.Color.red_light, Resource.Color.orange_primary))
                .BindVisibility(this.WarningMessage, vm => vm.ErrorOrWarning, StringEmptyToInvisibleConverter.Instance)
                .BindBackgroundResourceId(this.ViewHolder, vm => vm.HasWarnings, BoolToResourceConverter.Instance,
                    new BoolToIntConverterValues(Resource.Color.input_background_color, Android.Resource.Color.Transparent));

            base.CreateBindings(view, bindingSet);
        }
    }
}
