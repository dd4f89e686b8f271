using System.ComponentModel;
using Common.Domain.Targets;

namespace Common.ViewModels.Charts.Targets
{
    /// <summary>
    /// Level view model.
    /// </summary>
    public class LevelViewModel : ILevelViewModel
    {
        /// <summary>
        /// This is the backing field for TargetPriceOffset and starts at 0.
        /// </summary>
        private double _priceOffset;

        /// <summary>
        /// Every property except TargetPriceOffset is fixed here. TargetPriceOffset is the only
        /// source of PropertyChanged.
        /// </summary>
        public LevelViewModel(LevelType levelType, double price, bool isPivot, bool isTarget, string title)
        {
            Title = title;
            IsTarget = isTarget;
            LevelType = levelType;
            Price = price;
            IsPivot = isPivot;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the kind of the level.
        /// </summary>
        /// <value>The kind of the level.</value>
        public LevelType LevelType { get; }

        /// <summary>
        /// Gets the price of the level.
        /// </summary>
        /// <value>The value.</value>
        public double Price { get; }

        public double TargetPriceOffset
        {
            get
            {
                return _priceOffset;
            }
            set
            {
                // This is an exact double comparison. Setting the same value again raises nothing.
                // NaN never equals itself, so setting NaN raises the event every time.
                if (value == _priceOffset)
                    return;
                _priceOffset = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TargetPriceOffset)));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is pivot.
        /// </summary>
        /// <value><c>true</c> if this instance is pivot; otherwise, <c>false</c>.</value>
        public bool IsPivot { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is target.
        /// </summary>
        /// <value><c>true</c> if this instance is target; otherwise, <c>false</c>.</value>
        public bool IsTarget { get; }

        /// <summary>
        /// Gets the title of level, e.g. Support 2 or Resistance 3.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get; }

        /// <summary>
        /// Gets the color of the level.
        /// </summary>
        /// <value>The color of the level.</value>
        public LevelColor LevelColor
        {
            get
            {
                // Pivot wins over level type. TakeProfit maps to PositiveAccent, and any other
                // type maps to NegativeAccent.
                if (IsPivot)
                {
                    return LevelColor.Pivot;
                }
                return LevelType == LevelType.TakeProfit ? LevelColor.PositiveAccent : LevelColor.NegativeAccent;
            }
        }
    }
}
