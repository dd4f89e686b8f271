/*
 * Turns one chart-pattern record into fixed display strings and starts loading its picture. The
 * constructor reads the record once and runs each raw value through a conversion helper, so later
 * changes to the record are not reflected. The image model is created from the record's Url, and
 * both readiness and disposal are passed on to it.
 */
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.Domain.Autochartist;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists
{
    [Export(InstanceKind.PerDependency, typeof (IAutochartistViewModel))]
    public class AutochartistViewModel : ViewModel,IAutochartistViewModel
    {
        /// <summary>
        /// Placeholder for a missing length or prediction price; a subclass may override it.
        /// GetDirectionString is static, so it returns a literal dash and ignores any override.
        /// </summary>
        protected virtual string EmptyValue
        {
            get
            {
                return "-";
            }
        }

        #region Constructors

        /// <summary>
        /// All strings are computed here, once; no property is recalculated afterwards.
        /// </summary>
        public AutochartistViewModel(IAutochartist autochartist, IFactory<string, IImageViewModel> imageViewModelFactory)
        {
            Direction = autochartist.Direction;
            DirectionString = GetDirectionString(Direction);

            LengthString = GetLengthString(autochartist.Length);

            Quality = autochartist.Quality;

            PredictionPriceFromString = GetPredictionPriceFromString(autochartist.PredictionPriceFrom);
            PatternString = GetPatternString(autochartist.Pattern);

            // The factory-created image model starts its download on its own and is owned by this
            // instance until Dispose.
            ImageViewModel = imageViewModelFactory.Create(autochartist.Url);
        }

        #endregion

        #region Properties

        public IImageViewModel ImageViewModel { get; }
        public string DirectionString { get; }
        public int? Direction { get; }

        public int? Quality { get; }

        public string LengthString { get; }

        public string PredictionPriceFromString { get; }

        public string PatternString { get; }

        /// <summary>
        /// Awaiting this waits for the image fetch only, since every text property is already set.
        /// </summary>
        public Task Initialization
        {
            get { return ImageViewModel.Initialization; }
        }

        #endregion

        #region Conversion

        private static string GetDirectionString(int? direction)
        {
            if (!direction.HasValue)
            {
                return "-";
            }

            // Zero counts as upward, so 0 gives Up and -1 gives Down.
            return direction.Value >= 0 ? MobileStrings.Up : MobileStrings.Down;
        }

        private string GetLengthString(int? length)
        {
            
            if (length != null)
            {
                return string.Format(MobileStrings._0__Candles, length);
            }
            return EmptyValue;
        }

        private string GetPredictionPriceFromString(double? predictionPriceFrom)
        {
            
            if (predictionPriceFrom != null)
            {
                // The n2 format uses the current culture; for example, 1234.5 becomes "1,234.50"
                // under an English culture.
                return $"{predictionPriceFrom:n2}";
            }
            return EmptyValue;
        }

        private static string GetPatternString(string pattern)
        {
            // Only null falls back to the localized NA text; an empty pattern string is returned
            // as it is.
            return pattern ?? MobileStrings.NA;
        }

        #endregion
        
        /// <summary>
        /// Disposing the image model cancels its fetch if that fetch is still pending.
        /// </summary>
        public virtual void Dispose()
        {
            ImageViewModel.Dispose();
        }
    }
}
