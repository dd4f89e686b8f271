/*
 * Date property state provider: a null date is the only empty value, and any set date counts as
 * filled.
 */
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;

namespace Mobile.ViewModels.Kyc.Properties.State
{
    public class DatePropertyStateProvider
		: PropertyStateProviderBase<IKycProfileDatePropertyViewModel>
    {
		public DatePropertyStateProvider(IKycProfileDatePropertyViewModel stringPropertyViewModel) 
			: base(stringPropertyViewModel)
		{}

		protected override bool IsValueEmpty => ViewModel.Value == null;

	}
}
