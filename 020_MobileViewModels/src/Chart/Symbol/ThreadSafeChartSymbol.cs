/*
 * Plain holder of one symbol's digits info and nullable ask and bid, built and updated on the UI
 * thread by ChartSymbolProvider and read through the chart symbol wrapper.
 */
using Common.Domain;
using Common.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Chart.Symbol
{
    public class ThreadSafeChartSymbol : IThreadSafeChartSymbol
    {
        private Quote? _ask;
        private Quote? _bid;
        private DigitsInfo _digitsInfo;


        public DigitsInfo DigitsInfo
        {
            get => _digitsInfo;
            set => _digitsInfo = value;
        }

        public Quote? Bid
        {
            get => _bid;
            set => _bid = value;
        }

        public Quote? Ask
        {
            get => _ask;
            set => _ask = value;
        }
    }
}
