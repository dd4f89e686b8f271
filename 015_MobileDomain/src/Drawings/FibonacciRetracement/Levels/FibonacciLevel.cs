/*
 * Wraps one level memento as an editable level. A setter writes to the memento only when the value
 * differs. It then raises LevelUpdated with this level, followed by the parameterless Updated. A
 * retracement that subscribes to LevelUpdated therefore reacts before plain Updated listeners.
 */
using System;
using Core.Framework.Extension.Extensions;
using Common.Domain.Equality;

namespace Mobile.Domain.Drawings.FibonacciRetracement.Levels
{
    public class FibonacciLevel : IFibonacciLevel, INotifyUpdated
    {
        private readonly FibonacciLevelMemento _memento;

        public FibonacciLevel(FibonacciLevelMemento memento)
        {
            _memento = memento;
        }

        public bool IsDisplayed
        {
            get => _memento.IsDisplayed;
            set
            {
                if (_memento.IsDisplayed == value)
                {
                    return;
                }

                _memento.IsDisplayed = value;
                // Raised before Updated; the owning retracement relies on this event to learn
                // which level changed.
                LevelUpdated.Raise(this);
                Updated.Raise();
            }
        }

        public double Percentage
        {
            get => _memento.Percentage;
            set
            {
                if (_memento.Percentage == value)
                {
                    return;
                }

                _memento.Percentage = value;
                LevelUpdated.Raise(this);
                Updated.Raise();
            }
        }

        /// <summary>
        /// Read-only here; the id lives in the memento and is never changed through this wrapper.
        /// </summary>
        public Guid InstanceId => _memento.InstanceId;

        public event Action<IFibonacciLevel> LevelUpdated;
        public event Action Updated;
    }
}
