/*
 * Treats an agreement as empty whenever its value differs from the configured nonBlankValue; with
 * nonBlankValue true, an unchecked (false) agreement counts as empty.
 */
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;

namespace Mobile.ViewModels.Kyc.Properties.State
{
	public class AgreementPropertyStateProvider
		: PropertyStateProviderBase<IKycProfileAgreementPropertyViewModel>
	{
		private readonly bool _nonBlankValue;

		public AgreementPropertyStateProvider(IKycProfileAgreementPropertyViewModel stringPropertyViewModel, bool nonBlankValue) 
			: base(stringPropertyViewModel) => 
			_nonBlankValue = nonBlankValue;

		protected override bool IsValueEmpty => ViewModel.Value != _nonBlankValue;
	}
}
