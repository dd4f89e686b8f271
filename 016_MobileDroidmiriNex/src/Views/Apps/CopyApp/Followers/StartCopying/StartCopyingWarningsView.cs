/*
 * Defines a bindable Android view that lists start-copying warnings in a recycler view bound to
 * IStartCopyingWarningsViewModel.WarningViewModels. A value converter maps each warning's error
 * state to a colour resource id.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings;
using System;
using System.Globalization;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying 
{
    /// <summary>
    /// Returns a colour resource id, not a colour value. Errors map to the light red resource, and
    /// everything else maps to the warning foreground colour.
    /// </summary>
    public class WarningViewModelErrorStateToTextColorIdConverter : MvxValueConverter<IWarningViewModel, int>
        {
            public static readonly WarningViewModelErrorStateToTextColorIdConverter Instance = new WarningViewModelErrorStateToTextColorIdConverter();

            protected override int Convert(IWarningViewModel warningViewModel, Type targetType, object parameter, CultureInfo culture) =>
                warningViewModel.IsError ? Resource.Color.light_red_secondary : Resource.Color.warningTextForegroundColor;
        }

    /// <summary>
    /// The registered Java name is what layout XML uses to refer to this view.
    /// </summary>
    [Register("ctrader.StartCopyingWarningsView")]
    public class StartCopyingWarningsView : BindableView<StartCopyingWarningsView, IStartCopyingWarningsViewModel>
    {
        /// <summary>
        /// Covers creation from code; the attribute-set overload below is the one used when the
        /// view is inflated from XML.
        /// </summary>
        public StartCopyingWarningsView(Context context) : base(context)
        {
        }

        public StartCopyingWarningsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.view_start_copying_warnings;

        private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.warningsDecoratedRecyclerView);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<StartCopyingWarningsView, IStartCopyingWarningsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The holder creator is set before ItemsSource is bound, so each warning row is built
            // as a StartCopyingWarningsRecyclerViewHolder when items arrive.
            DecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new StartCopyingWarningsRecyclerViewHolder(itemView, context));

            bindingSet.Bind(DecoratedRecyclerView).For(v => v.ItemsSource).To(vm => vm.WarningViewModels);
        }
    }
}
