/*
 * Holds a lot quantity as a predefined choice. The long quantity text is formatted on the first
 * ToString call and then reused from the cached field, and Dispose has no work to do.
 */
namespace Common.ViewModels.Orders.Volume
{
    using System;

    public class PredefinedQuantity : IPredefinedValue, IDisposable
    {
        private string _toString;

        public PredefinedQuantity(decimal quantity)
        {
            Value = quantity;
        }

        public decimal Value { get; }

        public override string ToString()
        {
            return _toString ?? (_toString = SizeFormatHelper.ConvertToLongQuantityString(Value));
        }

        public void Dispose()
        {
        }
    }
}
