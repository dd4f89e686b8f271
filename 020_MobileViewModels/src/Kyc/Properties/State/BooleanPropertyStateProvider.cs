/*
 * Applies the same rule to boolean properties: the value counts as empty unless it equals
 * nonBlankValue, so with nonBlankValue false, a true value is empty.
 */
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;

namespace Mobile.ViewModels.Kyc.Properties.State
{
    public class BooleanPropertyStateProvider
		: PropertyStateProviderBase<IKycProfileBooleanPropertyViewModel>
    {
		private readonly bool _nonBlankValue;

		public BooleanPropertyStateProvider(IKycProfileBooleanPropertyViewModel stringPropertyViewModel, bool nonBlankValue) 
			: base(stringPropertyViewModel) => 
			_nonBlankValue = nonBlankValue;

		protected override bool IsValueEmpty => ViewModel.Value != _nonBlankValue;
	}
}
