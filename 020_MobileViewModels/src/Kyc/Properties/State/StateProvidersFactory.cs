/*
 * Singleton that picks the state provider matching a property view model's interface, or builds
 * one kind directly on request.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable;

namespace Mobile.ViewModels.Kyc.Properties.State
{
    [Export(InstanceKind.Single, typeof(IStateProvidersFactory))]
    public class StateProvidersFactory : IStateProvidersFactory
    {
		/// <summary>
		/// Dates are checked before strings, so a view model implementing both gets the date
		/// provider. defaultValue is only used for agreements, as the value that counts as filled
		/// (checked).
		/// </summary>
		public IPropertyStateProvider Create(IKycProfilePropertyViewModel viewModel, bool defaultValue = true)
		{
			if (viewModel is IKycProfileDatePropertyViewModel datePropertyStateProvider)
				return CreateForDateProperty(datePropertyStateProvider);

			if (viewModel is IKycProfileStringPropertyViewModel stringPropertyStateProvider)
				return CreateForStringProperty(stringPropertyStateProvider);

			// Lists are checked before agreements, so a view model implementing both gets the list
			// provider.
			if (viewModel is IKycProfileListPropertyViewModel listPropertyStateProvider)
				return CreateForListProperty(listPropertyStateProvider);

			if (viewModel is IKycProfileAgreementPropertyViewModel agreementPropertyStateProvider)
				return CreateForAgreementProperty(agreementPropertyStateProvider, defaultValue);

			// Reached by any view model matching none of the four interfaces, null included, since
			// every is-check fails on null.
			throw new ArgumentOutOfRangeException(nameof(viewModel), viewModel, null);
		}

		/// <summary>
		/// The CreateFor methods skip the type checks and build the named provider straight away.
		/// </summary>
		public IPropertyStateProvider CreateForDateProperty(IKycProfileDatePropertyViewModel viewModel)
			=> new DatePropertyStateProvider(viewModel);

		public IPropertyStateProvider CreateForStringProperty(IKycProfileStringPropertyViewModel viewModel)
			=> new StringPropertyStateProvider(viewModel);

		/// <summary>
		/// nonBlankValue has no default here, unlike in Create; pass the value that should count as
		/// filled.
		/// </summary>
		public IPropertyStateProvider CreateForAgreementProperty(IKycProfileAgreementPropertyViewModel viewModel, bool nonBlankValue) 
			=> new AgreementPropertyStateProvider(viewModel, nonBlankValue);

		public IPropertyStateProvider CreateForListProperty(IKycProfileListPropertyViewModel viewModel) 
			=> new ListPropertyStateProvider(viewModel);
    }
}
