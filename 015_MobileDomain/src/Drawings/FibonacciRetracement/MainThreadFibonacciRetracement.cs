/*
 * Presents a retracement memento as a drawing with wrapped endpoints and one FibonacciLevel per
 * level memento. A change to any level flows through OnLevelUpdated. That handler raises
 * LevelsUpdated, then Updated, then SettingsChanged. ShowPrices changes raise only the last two.
 */
using System;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;

namespace Mobile.Domain.Drawings.FibonacciRetracement
{
    public class MainThreadFibonacciRetracement : MainThreadDrawingBase<FibonacciRetracementMemento>, IMainThreadFibonacciRetracement
    {
        public event Action<IMainThreadFibonacciRetracement> LevelsUpdated;
        public MainThreadFibonacciRetracement(FibonacciRetracementMemento memento) : base(memento)
        {
            StartPoint = new PointWithMemento(memento.StartPoint);
            EndPoint = new PointWithMemento(memento.EndPoint);
            // Builds the wrappers in the memento's order. The array is built once, so replacing
            // memento.Levels later is not reflected in Levels.
            IFibonacciLevel[] levels = memento.Levels.Select(levelMemento => new FibonacciLevel(levelMemento)).ToArray();
            Levels = levels;
            foreach (var level in Levels)
            {
                // Every level is subscribed here, which is how individual level edits reach the
                // retracement's events.
                level.LevelUpdated += OnLevelUpdated;
            }
        }

        public IPoint StartPoint { get; }
        public IPoint EndPoint { get; }
        public IFibonacciLevel[] Levels { get; }

        public bool ShowPrices
        {
            get => Memento.ShowPrices;
            set
            {
                if (Memento.ShowPrices == value)
                {
                    return;
                }

                Memento.ShowPrices = value;                
                RaiseUpdated();
                // Raised after RaiseUpdated, so update listeners run before settings listeners.
                RaiseSettingsChanged();
            }
        }

        public override DrawingType DrawingType => DrawingType.FibonacciRetracement;

        private void OnLevelUpdated(IFibonacciLevel level)
        {
            // Passes the retracement itself, not the changed level, so listeners learn which
            // drawing changed but not which level.
            LevelsUpdated.Raise(this);
            RaiseUpdated();
            RaiseSettingsChanged();
        }
    }
}
