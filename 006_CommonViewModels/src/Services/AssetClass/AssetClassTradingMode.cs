/*
 * The ways an asset class expresses trade sizes: Lots, Units or FakeSpreadBetting.
 */
namespace Common.ViewModels.Services.AssetClass
{
	public enum AssetClassTradingMode
	{
		Lots,
		Units,
		FakeSpreadBetting,
	}
}
