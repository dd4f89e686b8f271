/*
 * Hosts the copy-trading screen as a full-screen tabbed fragment over an ICopyAppViewModel. It
 * inflates the CopyAppView layout, makes the toolbar scrollable and adds one binding after the
 * base bindings: the help button's click area triggers the view model's help command.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Common.Domain.Application.Configuration;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Help;
using Mobile.ViewModels.Apps.CopyApp;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp
{
    public class CopyAppView : BaseFullScreenTabbedFragment<ICopyAppViewModel>
    {
        #region Properties

        protected override int LayoutId => Resource.Layout.CopyAppView;

        protected override bool IsToolBarScrollable => true;

        /// <summary>
        /// The drawer appears only when the build configuration's bottom-menu flag is on, so it is
        /// decided per build rather than per screen.
        /// </summary>
        protected override bool HasDrawer => ((IBuildConfiguration)MobileBuildConfiguration.Instance).IsBottomMenuEnabled;

        /// <summary>
        /// Looked up anew on each access, so it can only be used once the layout has been inflated.
        /// </summary>
        private CopyHelpButtonView CopyHelpButtonView => FindViewById<CopyHelpButtonView>(Resource.Id.CopyHelpButtonView);

        #endregion

        #region Methods

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ICopyAppViewModel>, ICopyAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindClick(CopyHelpButtonView.ClickArea, vm => vm.ShowHelpCommand);
        }

        #endregion
    }
}
