namespace Mobile.ViewModels.Kyc.Properties.Selectable
{
    /// <summary>
    /// List field with an information command whose options carry values of TValue.
    /// </summary>
    public interface IKycProfileListWithInfoPropertyViewModel<out TValue>
        : IKycProfileListWithInfoPropertyViewModel, IKycProfileListPropertyViewModel<TValue>
    {
    }
}
