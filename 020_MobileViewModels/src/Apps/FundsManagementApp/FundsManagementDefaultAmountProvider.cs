/*
 * Registers one shared DefaultAmount provider for the funds scope; the property is get-only and
 * never assigned here, so it reads as null.
 */
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
	[Export(InstanceKind.Single, "FundsManagement", typeof(IFundsManagementDefaultAmountProvider))]
	public class FundsManagementDefaultAmountProvider : IFundsManagementDefaultAmountProvider
	{
		public decimal? DefaultAmount { get; }
	}
}
