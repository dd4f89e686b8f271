/*
 * A mutable input for an expected-margin calculation for one trader and one symbol, carrying
 * arrays of volumes and stakes.
 */
namespace Common.ViewModels.Symbols {
    public struct ExpectedMarginRequest {
        public long TraderId {
            get; set;
        }
        public long SymbolId {
            get; set;
        }
        public decimal[] Volumes {
            get; set;
        }
        public decimal[] Stakes {
            get; set;
        }
    }
}
