using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Login.Demo;
using Resource = Mobile.Droid.Resource;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// Full-screen fragment for creating a demo account. It hands the nested FormViewModel to the
    /// form view as its data context and shows the form only once IsInitialized is true.
    /// </summary>
    public class CreateDemoAccountView : BaseFullScreenFragment<ICreateDemoAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.create_demo_account_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ICreateDemoAccountViewModel>, ICreateDemoAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(Form, vm => vm.FormViewModel)
                      .BindVisibility(Form, vm => vm.IsInitialized);
        }

        private CreateDemoAccountFormView Form => FindViewById<CreateDemoAccountFormView>(Resource.Id.create_demo_account_form_view);
    }
}
