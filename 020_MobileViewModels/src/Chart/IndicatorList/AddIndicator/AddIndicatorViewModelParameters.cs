/*
 * Carries the symbol name that AddIndicatorViewModel needs before it can build its lists.
 */
namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public class AddIndicatorViewModelParameters
    {
        public string SymbolName { get; set; }
    }
}
