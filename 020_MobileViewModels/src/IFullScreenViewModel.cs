namespace Mobile.ViewModels
{
    /// <summary>
    /// A view model shown as a whole screen.
    /// </summary>
    public interface IFullScreenViewModel : INavigatableViewModel, Analytic.IAnalyticIdProvider
    {
    }
}
