/*
 * A list item view holder for a KYC property picked from a spinner of options, with a title, a
 * warning line and an info icon. Options, the selected option and the enabled state are bound to
 * the spinner. The title text appearance is applied through this holder's TitleStyle property,
 * which the view model feeds by binding. HasWarnings drives both the warning text colour and the
 * row background.
 */
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class ProfileListPropertyWithInfoViewHolder : BaseRecyclerViewHolder<IKycProfileListWithInfoPropertyViewModel>
    {
        /// <summary>
        /// Backing value for TitleStyle; it is read back by the getter.
        /// </summary>
        private TitleStyle _titleStyle;
            
        public ProfileListPropertyWithInfoViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Filled by the TitleStyle binding in CreateBindings rather than by direct calls. Each set
        /// maps the style through TitleStyleToSpinnerTitleStyleIdConverter and applies that
        /// appearance to the title at once.
        /// </summary>
        [UsedImplicitly]
        public TitleStyle TitleStyle
        {
            get => _titleStyle;
            set
            {
                _titleStyle = value;
                TitleTextView.SetTextAppearanceCompat(ItemView.Context, TitleStyleToSpinnerTitleStyleIdConverter.Convert(_titleStyle));
            }
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileListWithInfoPropertyViewModel>, IKycProfileListWithInfoPropertyViewModel> bindingSet)
        {
            // Sets how the spinner adapter draws each option, as plain text from its Title with
            // its IsDisabled state, before the options are bound.
            BindableSpinner.Adapter.SetPlainTextItemView<IListOptionViewModel>(item => item.Title, item => item.IsDisabled);

            // The warning line shows ErrorOrWarning and is hidden while that is empty. The same
            // HasWarnings flag chooses between orange and medium gray for its text, and between
            // the warning background and transparent for the row.
            bindingSet.BindItemsSource(BindableSpinner, vm => vm.Options)
                      .BindEnability(BindableSpinner, model => model.IsEnabled)
                      .BindSelectedItem(BindableSpinner, vm => vm.Selected)
                      .BindText(TitleTextView, model => model.Title)
                      .BindProperty(this, model => model.TitleStyle, model => model.TitleStyle)
                      .BindText(WarningMessage, vm => vm.ErrorOrWarning)
                      .BindTextColorResourceId(WarningMessage, vm => vm.HasWarnings, BoolToResourceConverter.Instance, new BoolToIntConverterValues(Resource.Color.orange, Resource.Color.mediumGray))
                      .BindVisibility(WarningMessage, vm => vm.ErrorOrWarning, StringEmptyToInvisibleConverter.Instance)
                      .BindBackgroundResourceId(ViewHolder, vm => vm.HasWarnings, BoolToResourceConverter.Instance, new BoolToIntConverterValues(Resource.Color.profile_property_warning_background, Android.Resource.Color.Transparent))
                      .BindClick(AdditionalInfoIcon, vm => vm.ShowAdditionalInfoCommand);
            
            base.CreateBindings(view, bindingSet);
        }

        /// <summary>
        /// The info icon is made visible on every attach to the window, whatever state the view was
        /// left in before.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            AdditionalInfoIcon.SetVisible();
            base.OnAttachedToWindow();            
        }

        /// <summary>
        /// These lookups call FindViewById on each access instead of keeping the found view.
        /// </summary>
        private ConstraintLayout ViewHolder => FindViewById<ConstraintLayout>(Resource.Id.viewHolder);

        private Controls.Spinner.BindableSpinner BindableSpinner => FindViewById<Controls.Spinner.BindableSpinner>(Resource.Id.bindableSpinner);
        
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title_textView);
        
        private TextView WarningMessage => FindViewById<TextView>(Resource.Id.warningMessage_textView);

        private ImageView AdditionalInfoIcon => FindViewById<ImageView>(Resource.Id.additionalInfo_imageView);
    }
}
