/*
 * Wraps a decimal quantity as a predefined choice. Its display text comes from SizeFormatHelper's
 * long quantity format, is built on the first ToString call and is cached. Dispose does nothing.
 */
namespace Common.ViewModels.Orders.Volume
{
    using System;

    public class PredefinedFakeStake : IPredefinedValue, IDisposable
    {
        private string _toString;

        public PredefinedFakeStake(decimal quantity)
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
