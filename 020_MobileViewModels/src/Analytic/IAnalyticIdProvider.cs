/*
 * Gives a view model the string id it is tracked under in analytics.
 */
namespace Mobile.ViewModels.Analytic
{
    public interface IAnalyticIdProvider
    {
        string AnalyticScreenId { get; }
    }
}
