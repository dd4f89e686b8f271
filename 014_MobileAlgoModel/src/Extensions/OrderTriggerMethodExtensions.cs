using System;
using dorlaTor.API;
using Common.Domain.Trading.Protection;

namespace Mobile.AlgoModel.Extensions
{
	public static class OrderTriggerMethodExtensions
	{
		/// <summary>
		/// A null input gives a null result; a value outside the four listed throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static StopTriggerMethod? ToDorlaTorStopTriggerMethod(this OrderTriggerMethod? orderTriggerMethod)
		{
			if (orderTriggerMethod != null)
			{
				switch (orderTriggerMethod.Value)
				{
					// Each domain trigger method maps to exactly one dorlaTor value, so adding a
					// domain value requires a new case here.
					case OrderTriggerMethod.Trade:
						return StopTriggerMethod.Trade;
					case OrderTriggerMethod.Opposite:
						return StopTriggerMethod.Opposite;
					case OrderTriggerMethod.DoubleTrade:
						return StopTriggerMethod.DoubleTrade;
					case OrderTriggerMethod.DoubleOpposite:
						return StopTriggerMethod.DoubleOpposite;
					default:
						throw new ArgumentOutOfRangeException(nameof(orderTriggerMethod), orderTriggerMethod, null);
				}
			}

			return new StopTriggerMethod?();
		}
	}
}
