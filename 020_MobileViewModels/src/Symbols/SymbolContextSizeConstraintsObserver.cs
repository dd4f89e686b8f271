/*
 * Watches the shared symbol context and raises a separate event when the stake, unit or lot size
 * constraints of its current symbol change. The constructor and every context update build new
 * SizeConstraints from the symbol's Min, Max and Step for each kind. On each update the fresh
 * values are compared with those saved ones, events are raised for the kinds that differ, and only
 * then is the saved state replaced.
 */
using System;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Symbols
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolContextSizeConstraintsObserver))]
    public class SymbolContextSizeConstraintsObserver : ISymbolContextSizeConstraintsObserver
    {
        private readonly ISymbolContext _symbolContext;

        private ISizeConstraints? _lastLots;
        private ISizeConstraints? _lastStakes;
        private ISizeConstraints? _lastUnits;

        public SymbolContextSizeConstraintsObserver(ISymbolContext symbolContext)
        {
            _symbolContext = symbolContext;
            _symbolContext.Updated += SymbolContextOnUpdated;

            var symbolModel = _symbolContext.Value;
            UpdateLastConstraints(symbolModel);
        }

        public event Action? LotsChanged;

        public event Action? UnitsChanged;

        public event Action? StakesChanged;

        private void UpdateLastConstraints(ISymbol symbolModel)
        {
            _lastStakes = CreateSizeConstraints(symbolModel.StakeConstraints);
            _lastUnits = CreateSizeConstraints(symbolModel.UnitsConstraints);
            _lastLots = CreateSizeConstraints(symbolModel.LotsConstraints);
        }

        /// <summary>
        /// A missing constraint stays null, so the comparison can tell "none" apart from any actual
        /// range.
        /// </summary>
        private static SizeConstraints? CreateSizeConstraints(ISizeConstraints? sizeConstraints)
        {
            return sizeConstraints != null ? new SizeConstraints(sizeConstraints.Min, sizeConstraints.Max, sizeConstraints.Step) : null;
        }

        private void SymbolContextOnUpdated()
        {
            var symbolModel = _symbolContext.Value;

            if (IsSizeConstraintsChanged(_lastStakes, symbolModel.StakeConstraints))
            {
                StakesChanged.Raise();
            }

            if (IsSizeConstraintsChanged(_lastUnits, symbolModel.UnitsConstraints))
            {
                UnitsChanged.Raise();
            }

            if (IsSizeConstraintsChanged(_lastLots, symbolModel.LotsConstraints))
            {
                LotsChanged.Raise();
            }

            // The saved state is replaced only after all three comparisons, so each one compares
            // against the values from the previous update.
            UpdateLastConstraints(symbolModel);
        }

        /// <summary>
        /// Null to null is no change, while null to a value or a value to null is a change.
        /// Otherwise any difference in Min, Max or Step counts: Min 1, Max 100, Step 1 to Min 1,
        /// Max 100, Step 0.5 raises the event.
        /// </summary>
        private static bool IsSizeConstraintsChanged(ISizeConstraints? old, ISizeConstraints? current)
        {
            if (old == null)
            {
                return current != null;
            }

            return current == null || old.Max != current.Max || old.Min != current.Min || old.Step != current.Step;
        }

        public void Dispose()
        {
            _symbolContext.Updated -= SymbolContextOnUpdated;
        }
    }
}
