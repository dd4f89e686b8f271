using System.Diagnostics.CodeAnalysis;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IFundsManagementDefaultAmountProvider
    {
        /// <summary>
        /// Null when there is no default amount to prefill.
        /// </summary>
        decimal? DefaultAmount { get; }
    }
}
