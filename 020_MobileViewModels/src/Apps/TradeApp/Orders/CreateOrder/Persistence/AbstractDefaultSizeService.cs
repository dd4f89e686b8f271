/*
 * Reads and writes a per-symbol default order size through an injected persistence service, which
 * stores it as a plain decimal. Subclasses decide the size constraints and how that decimal maps
 * to and from a Size. A read is clamped into the symbol's constraints before it is converted.
 */
using System;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.ViewModels.Orders.Create.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence
{
    public abstract class AbstractDefaultSizeService : IDefaultSizeService
    {
        private readonly INewOrdersPersistenceService _persistenceService;

        protected AbstractDefaultSizeService(INewOrdersPersistenceService persistenceService)
        {
            _persistenceService = persistenceService;
        }

        public Size GetDefaultSizeForSymbol(ISymbol symbolModel)
        {
            var value = _persistenceService.GetDefaultValueFor(symbolModel);
            var constraints = GetConstraints(symbolModel);
            // Clamps the stored value into [Min, Max]. With Min 0.01 and Max 100, a stored 500
            // becomes 100 and a stored 0 becomes 0.01. If Min exceeded Max, Max would win, because
            // Math.Min is applied last.
            var filteredValue = Math.Min(Math.Max(constraints.Min, value), constraints.Max);
            return FromValueToSize(filteredValue, symbolModel);
        }

        public void SetDefaultSizeForSymbol(ISymbol symbolModel, Size size)
        {
            // The write path stores the converted value unclamped; clamping happens only when the
            // value is read back.
            var value = FromSizeToValue(size);
            _persistenceService.SetDefaultValue(symbolModel, value);
        }

        protected abstract ISizeConstraints GetConstraints(ISymbol symbolModel);

        protected abstract Size FromValueToSize(decimal value, ISymbol symbolModel);
        protected abstract decimal FromSizeToValue(Size size);
    }
}
