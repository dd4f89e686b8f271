/*
 * Builds a Fibonacci level title from its percentage and price, for a given symbol, with a flag
 * that controls whether the price is shown.
 */
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci
{
    public interface IFormatFibonacciTitleService
    {
        string Format(double percentage, 
                      double price, 
                      IThreadSafeChartSymbol symbol,
                      bool showPrice);
    }
}
