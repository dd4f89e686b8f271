/*
 * String property state provider: the value counts as empty when it is null or an empty string, as
 * judged by the IsNullOrEmpty extension.
 */
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;

namespace Mobile.ViewModels.Kyc.Properties.State
{
    public class StringPropertyStateProvider
		: PropertyStateProviderBase<IKycProfileStringPropertyViewModel>
    {
		public StringPropertyStateProvider(IKycProfileStringPropertyViewModel stringPropertyViewModel) 
			: base(stringPropertyViewModel)
		{}

		protected override bool IsValueEmpty => ViewModel.Value.IsNullOrEmpty();

	}
}
