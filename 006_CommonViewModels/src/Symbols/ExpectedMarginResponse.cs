/*
 * One expected-margin result entry: buy and sell margins for the amount in VolumeOrStake.
 */
namespace Common.ViewModels.Symbols {
    public struct ExpectedMarginResponse {
        public decimal BuyMargin {
            get; set;
        }
        public decimal SellMargin {
            get; set;
        }
        public decimal VolumeOrStake {
            get; set;
        }
    }
}
