/*
 * Full-screen fragment for creating a live account. It binds the form view's data context to the
 * nested FormViewModel and hides the form until IsInitialized turns true.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Login.Live;
using Resource = Mobile.Droid.Resource;

namespace Mobile.Droid.miriNex.Views.Account
{
    public class CreateLiveAccountView : BaseFullScreenFragment<ICreateLiveAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.create_live_account_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ICreateLiveAccountViewModel>, ICreateLiveAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(Form, vm => vm.FormViewModel)
                      .BindVisibility(Form, vm => vm.IsInitialized);
        }

        private CreateLiveAccountFormView Form => FindViewById<CreateLiveAccountFormView>(Resource.Id.form_view);
    }
}
