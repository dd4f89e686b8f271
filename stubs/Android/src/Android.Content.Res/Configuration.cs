using Android.OS;
using Android.Views;
using Java.Util;

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public const int OrientationPortrait = 1;
        public const int OrientationLandscape = 2;

        private LocaleList _locales;

        public Configuration()
        {
        }

        public Configuration(Configuration o)
        {
            SetTo(o);
        }

        public float FontScale { get; set; } = 1f;

        /// <summary>
        /// These defaults describe a portrait 360 by 720 dp phone at 320 dpi, whereas a new Android
        /// Configuration leaves orientation, sizes, density and UI mode undefined (0).
        /// </summary>
        public Android.Content.Res.Orientation Orientation { get; set; } = Android.Content.Res.Orientation.Portrait;

        public int ScreenWidthDp { get; set; } = 360;

        public int ScreenHeightDp { get; set; } = 720;

        public int SmallestScreenWidthDp { get; set; } = 360;

        public int DensityDpi { get; set; } = 320;

        public UiMode UiMode { get; set; } = UiMode.TypeNormal | UiMode.NightNo;

        public LayoutDirection LayoutDirection { get; private set; } = LayoutDirection.Ltr;

        public Locale Locale
        {
            get => Locales.Get(0);
            set => SetLocale(value);
        }

        public LocaleList Locales
        {
            get => _locales ?? LocaleList.Default;
            set => _locales = value;
        }

        public void SetLocale(Locale locale)
        {
            _locales = locale == null ? null : new LocaleList(locale);
            SetLayoutDirection(locale);
        }

        /// <summary>
        /// Unlike Android's setLocales, this leaves LayoutDirection unchanged.
        /// </summary>
        public void SetLocales(LocaleList locales) => _locales = locales;

        public void SetLayoutDirection(Locale locale)
        {
            var rtl = false;
            try
            {
                rtl = locale != null && locale.Language.Length > 0 && System.Globalization.CultureInfo.GetCultureInfo(locale.Language).TextInfo.IsRightToLeft;
            }
            catch (System.Globalization.CultureNotFoundException)
            {
            }

            LayoutDirection = rtl ? LayoutDirection.Rtl : LayoutDirection.Ltr;
        }

        public void SetTo(Configuration o)
        {
            FontScale = o.FontScale;
            Orientation = o.Orientation;
            ScreenWidthDp = o.ScreenWidthDp;
            ScreenHeightDp = o.ScreenHeightDp;
            SmallestScreenWidthDp = o.SmallestScreenWidthDp;
            DensityDpi = o.DensityDpi;
            UiMode = o.UiMode;
            LayoutDirection = o.LayoutDirection;
            _locales = o._locales;
        }

        public override string ToString() => $"{{{FontScale} {Locales} {Orientation} {LayoutDirection} w{ScreenWidthDp}dp h{ScreenHeightDp}dp}}";
    }
}
