using Common.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss
{
    public interface ISetEquityStopLossViewModelValidator : IAbstractValidator
    {
    }
}
