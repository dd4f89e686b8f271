/*
 * Shows a full-screen list of email-statement groups for the view model, each drawn as a checkbox
 * tree. After the layout is created, the list control gets a factory that builds one group view
 * per item. The bindings then feed that control the Groups collection and swap the scroll view and
 * the progress bar on IsLoading. Localize fills the description text with a localized string.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.CheckBoxTree;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class EmailStatementsView : BaseFullScreenFragment<IEmailStatementsViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_email_statements_view;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Each item from Groups arrives untyped and is cast to EmailStatementsGroupViewModel
            // to become the DataContext of a new CheckBoxTreeGroupView.
            ItemsControl.SetViewFactory((vm, context) => new CheckBoxTreeGroupView(context) { DataContext = vm.CastTo<EmailStatementsGroupViewModel>() });
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IEmailStatementsViewModel>, IEmailStatementsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // While IsLoading is true the scroll view is hidden and the progress bar shown; when
            // it turns false the two swap.
            bindingSet.BindItemsSource(ItemsControl, vm => vm.Groups)
                      .BindInvertedVisibility(ItemsScrollView, vm => vm.IsLoading)
                      .BindVisibility(ProgressBar, vm => vm.IsLoading);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            DescriptionText.Text = MobileStrings.ReceiveStatementsOfYourCopyTradingAccountsViaEmail;
        }

        /// <summary>
        /// Each of these runs FindViewById on every access instead of keeping the view.
        /// </summary>
        private VerticalItemsControl ItemsControl => FindViewById<VerticalItemsControl>(Resource.Id.linesContainer);
        private NestedScrollView ItemsScrollView => FindViewById<NestedScrollView>(Resource.Id.linesContainerScrollView);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.copyEmailStatementsLoading);
        private TextView DescriptionText => FindViewById<TextView>(Resource.Id.copyEmailNotificationDescription);
    }
}
