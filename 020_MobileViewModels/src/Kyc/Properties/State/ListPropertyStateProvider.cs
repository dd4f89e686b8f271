/*
 * Reports a list property as empty when nothing is selected; a selected value that implements
 * IIsBlankProvider decides through its IsBlank, and any other value counts as filled.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Mobile.ViewModels.Kyc.Properties.Selectable;

namespace Mobile.ViewModels.Kyc.Properties.State
{
    public class ListPropertyStateProvider
		: PropertyStateProviderBase<IKycProfileListPropertyViewModel>
    {
		public ListPropertyStateProvider(IKycProfileListPropertyViewModel stringPropertyViewModel) 
			: base(stringPropertyViewModel)
		{}

		protected override bool IsValueEmpty
		{
			get
			{
				if (ViewModel.SelectedObject != null)
					return (ViewModel.SelectedObject as IIsBlankProvider)?.IsBlank ?? false;
					
				return true;
			}
		}
	}
}
