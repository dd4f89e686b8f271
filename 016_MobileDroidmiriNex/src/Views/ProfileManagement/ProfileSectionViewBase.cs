/*
 * Base Android view for one collapsible section of a KYC profile form, bound to a section view
 * model through MvvmCross. CreateBindings wires the section number, title, messages and state
 * indicators to the model, and sends taps on the title and icon to the model's ExpandCommand. It
 * also pushes the model's IsExpanded back into the view one way. The IsExpanded setter raises
 * events around each change and shows or hides the properties container on the UI thread.
 * Subclasses supply the id of the recycler that lists the section's properties, and the view
 * raises PropertiesInflated when that list reports its items inflated.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc.Sections;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public abstract class ProfileSectionViewBase<TView, TViewModel> : BindableView<TView, TViewModel>
        where TView : BindableView<TView, TViewModel>
        where TViewModel : class, IKycProfileSectionViewModel
    {
        #region Fields

        private bool _isExpanded;

        #endregion

        #region Properties, indexers

        /// <summary>
        /// Resource id of the DecoratedRecyclerView holding this section's properties;
        /// PropertiesListView looks it up by this id on every access.
        /// </summary>
        protected abstract int PropertiesListViewId { get; }

        #endregion

        #region Construction

        public ProfileSectionViewBase(Context context)
            : base(context)
        {
        }

        public ProfileSectionViewBase(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        #endregion

        /// <summary>
        /// Driven by a one-way binding, so assigning it from code changes the view but never
        /// updates the view model's IsExpanded.
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            [UsedImplicitly]
            set
            {
                // Repeated values from the binding are ignored, so no events fire and no UI work
                // is queued.
                if (_isExpanded == value)
                {
                    return;
                }
                
                // BeforeExpanded fires while IsExpanded still reads false, letting listeners
                // prepare before the state flips; there is no matching event before collapsing.
                if (value)
                {
                    BeforeExpanded.Raise(null);
                }

                _isExpanded = value;
                // IsExpandedChanged fires synchronously, before the queued visibility change below
                // has run.
                IsExpandedChanged.Raise(null);

                var uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();
                // The visibility update is posted through the UI thread dispatcher and captures
                // the new value, so each toggle queues its own update.
                uiThreadDispatcher.ExecuteAsync(() =>
                {
                    var propertiesContainer = FindViewById<View>(Resource.Id.sectionProperties);

                    // Layouts without a sectionProperties container are tolerated; the events
                    // above still fire.
                    if (propertiesContainer != null)
                    {
                        propertiesContainer.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
                    }

                    if (value)
                    {
                        // AfterExpanded is queued from inside the first callback, so it runs only
                        // after the container has been made visible.
                        uiThreadDispatcher.ExecuteAsync(() => AfterExpanded.Raise(null));
                    }
                });
            }
        }

        /// <summary>
        /// False until the properties list reports inflation, then copied from the list's own
        /// IsItemsSourceInflated flag.
        /// </summary>
        public bool IsPropertiesInflated { get; private set; }
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each state indicator uses the converter with a SectionState parameter, so it shows
            // only when State equals it; for example, State = Error shows ErrorSectionStateView
            // and ErrorMessageTextView and hides the draft, completed and warning views.
            bindingSet
                .BindText(SectionNumberTextView, model => model.Number)
                .BindText(TitleTextView, model => model.Title)
                .BindText(ErrorMessageTextView, model => model.ErrorMessage)
                .BindText(WarningMessageTextView, model => model.WarningMessage)
                .BindVisibility(DraftSectionStateView, model => model.State, EqualToVisibleNotEqualToGoneConverter.Instance, SectionState.Draft)
                .BindVisibility(CompletedSectionStateView, model => model.State, EqualToVisibleNotEqualToGoneConverter.Instance, SectionState.Completed)
                .BindVisibility(ErrorSectionStateView, model => model.State, EqualToVisibleNotEqualToGoneConverter.Instance, SectionState.Error)
                .BindVisibility(WarningSectionStateView, model => model.State, EqualToVisibleNotEqualToGoneConverter.Instance, SectionState.Warning)
                .BindVisibility(ErrorMessageTextView, model => model.State, EqualToVisibleNotEqualToGoneConverter.Instance, SectionState.Error)
                .BindVisibility(WarningMessageTextView, model => model.State, EqualToVisibleNotEqualToGoneConverter.Instance, SectionState.Warning)
                .BindClick(TitleLayout, model => model.ExpandCommand);

            // Not every subclass layout has an icon layout, so its click binding is skipped when
            // it is missing; TitleLayout is bound unconditionally.
            if (IconLayout != null)
            {
                bindingSet.BindClick(IconLayout, model => model.ExpandCommand);
            }

            bindingSet.Bind(this)
                .For(view => view.IsExpanded)
                .To(model => model.IsExpanded)
                .Mode(MvxBindingMode.OneWay);
        }

        public event EventHandler BeforeExpanded;
        public event EventHandler IsExpandedChanged;
        public event EventHandler AfterExpanded;
        public event EventHandler PropertiesInflated;

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            // Subscribes on each attach to the window; the handler removes itself on the first
            // report it receives.
            PropertiesListView.ItemsSourceInflated += OnPropertiesListViewItemsSourceInflated;
        }

        private void OnPropertiesListViewItemsSourceInflated()
        {
            // Unsubscribing first means each subscription is handled at most once.
            PropertiesListView.ItemsSourceInflated -= OnPropertiesListViewItemsSourceInflated;
            IsPropertiesInflated = PropertiesListView.IsItemsSourceInflated;
            PropertiesInflated.Raise(null);
        }

        #region View children

        private TextView WarningMessageTextView => FindViewById<TextView>(Resource.Id.textViewWarningMessage);

        private TextView ErrorMessageTextView => FindViewById<TextView>(Resource.Id.errorTextView);

        private View DraftSectionStateView => FindViewById<View>(Resource.Id.draftSectionStateView);

        private View CompletedSectionStateView => FindViewById<View>(Resource.Id.completedSectionStateView);

        private View ErrorSectionStateView => FindViewById<View>(Resource.Id.errorSectionStateView);

        private View WarningSectionStateView => FindViewById<View>(Resource.Id.warningSectionStateView);

        private TextView SectionNumberTextView => FindViewById<TextView>(Resource.Id.textViewSectionNumber);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.textViewTitle);

        private ViewGroup TitleLayout => FindViewById<ViewGroup>(Resource.Id.titleLayout);

        private ViewGroup IconLayout => FindViewById<ViewGroup>(Resource.Id.iconLayout);

        /// <summary>
        /// Protected so subclasses can reach their list; returns null if the layout has no view
        /// with PropertiesListViewId.
        /// </summary>
        protected DecoratedRecyclerView PropertiesListView => FindViewById<DecoratedRecyclerView>(PropertiesListViewId);

        #endregion
    }
}
