/*
 * Keeps the Fibonacci levels most recently passed to SetLevels, and until the first such call
 * falls back to levels built from a lazily loaded memento.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;

namespace Mobile.Infrastructure.Drawings.FibonacciRetracement
{
    [Export(InstanceKind.Single, typeof(ILastEditedFibonacciLevels))]
    public class LastEditedFibonacciLevels : ILastEditedFibonacciLevels
    {
        private readonly Lazy<FibonacciLevelCollectionMemento> _memento;
        private IFibonacciLevel[] _levels;

        public LastEditedFibonacciLevels(Lazy<FibonacciLevelCollectionMemento> memento)
        {
            _memento = memento;
        }

        public IFibonacciLevel[] Levels
        {
            get
            {
                // The fallback is not cached: each read before SetLevels builds a new array of new
                // FibonacciLevel objects from the memento.
                return _levels ?? _memento.Value
                    .Levels
                    .SelectArray<FibonacciLevelMemento, IFibonacciLevel>(levelMemento => new FibonacciLevel(levelMemento));
            }
            private set { _levels = value; }
        }

        public void SetLevels(IFibonacciLevel[] levels)
        {
            // ToArray stores a copy of the array, so later changes to the caller's array do not
            // reach the stored levels, although the level objects themselves are shared.
            Levels = levels.ToArray();
        }
    }
}
