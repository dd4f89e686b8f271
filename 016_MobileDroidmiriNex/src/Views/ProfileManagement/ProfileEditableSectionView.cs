/*
 * Displays an editable KYC section as a list of properties with a continue button below it. The
 * base class inflates the layout given by LayoutId and uses PropertiesListViewId to find the list.
 * The bindings fill the list from Properties, choosing row layouts through
 * ProfilePropertiesTemplateSelector, and send button clicks to ContinueCommand. Localize sets the
 * button caption.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Kyc.Sections;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
	[Register("ctrader.ProfileEditableSectionView")]
	public class ProfileEditableSectionView : ProfileSectionViewBase<ProfileEditableSectionView, IEditableKycSectionViewModel>
	{
		#region Properties

		private Button ContinueButton => FindViewById<Button>(Resource.Id.continueButton);

		#endregion

		#region Constructors

		/// <summary>
		/// Both constructors only forward to the base, covering creation from code and from XML
		/// inflation with attributes.
		/// </summary>
		public ProfileEditableSectionView([NotNull] Context context) : base(context)
		{
		}

		public ProfileEditableSectionView([NotNull] Context context, [CanBeNull] IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		#endregion

		#region Overriden members

		protected override int LayoutId => Resource.Layout.ProfileEditableSectionView;

		protected override int PropertiesListViewId => Resource.Id.propertiesListView;

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<ProfileEditableSectionView, IEditableKycSectionViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The selector is assigned here, before the items source binding is declared below.
			PropertiesListView.ItemTemplateSelector = new ProfilePropertiesTemplateSelector();

			bindingSet.BindItemsSource(PropertiesListView, model => model.Properties);
			bindingSet.BindClick(ContinueButton, model => model.ContinueCommand);
		}

		protected override void Localize()
		{
			base.Localize();

			// Set in code rather than through a binding, so the caption comes from the localized
			// strings whenever Localize runs.
			ContinueButton.Text = LocalizedStrings.MobileStrings.Form_Continue;
		}

		#endregion
	}
}
