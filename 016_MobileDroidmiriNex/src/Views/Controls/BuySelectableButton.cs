/*
 * A trade button fixed to the buy side: its constructor sets TradeSide to Buy after the base
 * constructor runs.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[Register("ctrader.BuySelectableButton")]
	public class BuySelectableButton : SelectableTradeButton
	{
		public BuySelectableButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			TradeSide = TradeSide.Buy;
		}
	}
}
