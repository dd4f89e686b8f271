/*
 * Formats a level label as a leading space and the percentage with two decimals, adding the
 * symbol-formatted price in parentheses when asked.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci
{
    [Export(InstanceKind.Single, typeof(IFormatFibonacciTitleService))]
    public class FormatFibonacciTitleService : IFormatFibonacciTitleService
    {
        public string Format(double percentage, double price, IThreadSafeChartSymbol symbol, bool showPrice)
        {
            // A percentage of 0.618 becomes " 61.80%".
            var percentageText = $" {percentage*100:0.00}%";

            if (!showPrice)
            {
                return percentageText;
            }

            var priceText = symbol.DigitsInfo.FormatPrice((decimal)price);

            return $"{percentageText} ({priceText})";
        }
    }
}
