/*
 * Shows an editable KYC section as a list of its properties. The layout and the list view are
 * handed to the base class through the two overridden resource ids. CreateBindings keeps the base
 * bindings. It then gives the list a template selector, so each property can get its own item
 * view, and binds the list items to the view model's Properties.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Kyc.Sections;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    [Register("mirinex.ActivateAccountEditableSectionView")]
    public class ActivateAccountEditableSectionView : ProfileSectionViewBase<ActivateAccountEditableSectionView, IEditableKycSectionViewModel>
    {
        public ActivateAccountEditableSectionView(Context context) : base(context)
        {
        }

        public ActivateAccountEditableSectionView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId=> Resource.Layout.view_section_activateaccount_editable;

        protected override int PropertiesListViewId => Resource.Id.propertiesListView;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ActivateAccountEditableSectionView, IEditableKycSectionViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The selector is set on the list view directly rather than bound, so it is in place
            // once per view, before the items binding is added.
            PropertiesListView.ItemTemplateSelector = new ProfilePropertiesTemplateSelector();
            
            bindingSet
                .BindItemsSource(PropertiesListView, model => model.Properties);
        }
    }
}
