/*
 * Converts trade sizes and volumes between numbers and display text. Short forms compress exact
 * thousands and millions into k and m suffixes, and long forms print full n0 or n2 numbers. Both
 * put measurement units before the number for currency base assets and after it otherwise. Parsing
 * runs the other way: units are stripped, a trailing k or m becomes a multiplier, and the rest
 * goes through StringToDecimalConverter.
 */
using System;
using System.Globalization;
using System.Linq;
using Common.Domain.Extensions;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.ViewModels.Services.AssetClass;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.LocalizedStrings.Symbols;

namespace Common.ViewModels
{
    public static class SizeFormatHelper
    {
        private const string CurrencyFormatWithDecimals = "{1} {0:n2}";

        private const string OtherFormatWithDecimals = "{0:n2} {1}";

        private const string CurrencyFormat = "{1} {0:n0}";

        private const string OtherFormat = "{0:n0} {1}";

        private const string AllowedPostfixes = "km";

        private const decimal Thousand = 1000m;

        private const decimal Million = 1000000m;

        [Obsolete("Use SizeFormatter instead. This method returns wrong value for fake spread betting account", false)]
        public static string FormatVolume(Size size, ISymbol symbol, AssetClassTradingMode tradingMode,
            bool includePostfix = true, bool unitsInTheEnd = false)
        {
            // Only the stake kind is rejected; quantity-based modes read size.Quantity and the
            // default branch reads size.Volume.
            if (size.Kind == DomainSizeKind.Stake)
            {
                throw new ArgumentException("Size should have volume or quantity kind");
            }

            // Lot and fake spread betting modes print size.Quantity; every other mode prints
            // size.Volume in short form.
            switch (tradingMode)
            {
                case AssetClassTradingMode.Lots:
                    return size.Quantity.QuantityToString(includePostfix);
                case AssetClassTradingMode.FakeSpreadBetting:
                    return size.Quantity.QuantityToString(includePostfix, isFakeSpreadBetting: true);
                default:
                    return size.Volume.GetShortVolume(symbol, includePostfix, unitsInTheEnd);
            }
        }

        public static decimal ParseValue(string value, string measurementUnits)
        {
            // The private overload strips units and any k or m suffix; for "2m" the converter's
            // result for "2" is multiplied by 1,000,000.
            var valueString = ParseValue(value, measurementUnits, out var multiplier);

            return StringToDecimalConverter.StringToDecimal(valueString, false) * multiplier;
        }

        public static bool TryParseValue(string value, string measurementUnits, out decimal result)
        {
            var valueString = ParseValue(value, measurementUnits, out var multiplier);

            // The multiplier is applied only on success; on failure result keeps whatever the
            // converter left in it.
            if (StringToDecimalConverter.TryStringToDecimal(valueString, out result, false))
            {
                result = result * multiplier;
                return true;
            }

            return false;
        }

        public static string GetShortVolume(this decimal volume, ISymbol symbol, bool includePostfix = true,
            bool unitsInTheEnd = false, CultureInfo cultureInfo = null)
        {
            var shortVolume = GetForexShortVolume(volume, cultureInfo);

            // Without a postfix neither symbol nor units are used, so symbol may be null here.
            if (!includePostfix)
            {
                return shortVolume;
            }

            if (symbol == null)
            {
                return AddAssetName(shortVolume, string.Empty, AssetType.Other);
            }
            
            // unitsInTheEnd treats the asset as Other so units always follow the number; otherwise
            // currency base assets put units in front.
            return unitsInTheEnd
                ? AddAssetName(shortVolume, symbol.MeasurementUnits, AssetType.Other)
                : AddAssetName(shortVolume, symbol.MeasurementUnits, symbol.BaseAsset.AssetType);
        }
        
        public static string GetShortVolume(this decimal volume, string measurementUnits, AssetType baseAssetType,
            CultureInfo cultureInfo = null)
        {
            return AddAssetName(GetForexShortVolume(volume, cultureInfo), measurementUnits, baseAssetType);
        }
        
        public static string GetShortVolume(this decimal volume, CultureInfo cultureInfo = null)
        {
            return GetShortVolume(volume, string.Empty, AssetType.Other, cultureInfo);
        }

        public static string GetForexShortVolume(decimal volume, CultureInfo cultureInfo = null)
        {
            // Only exact multiples of 1000 get a suffix: 3000 gives 3k and 1234000 gives 1.234m,
            // while 2500 and 999 fall through. The k pattern's optional decimal never shows
            // because the quotient is whole.
            if (decimal.Remainder(volume, Thousand) == 0)
            {
                if (Math.Abs(volume) >= Million)
                {
                    return (volume / Million).ToString("0.####'m'", cultureInfo);
                }

                if (Math.Abs(volume) >= Thousand)
                {
                    return (volume / Thousand).ToString("0.#'k'", cultureInfo);
                }
            }

            // Whole values print with n0 and fractional ones with n2 under the current culture, so
            // 1234.5 gives 1,234.50 under en-US; zero also lands here.
            return decimal.Truncate(volume) != volume ? volume.ToString("n2") : volume.ToString("n0");
        }

        public static string GetShortVolumeInMillions(decimal volume)
        {
            return GetShortVolumeIn(Million, volume, "0.######'m'");
        }

        public static string GetShortVolumeInThousands(this decimal volume)
        {
            return GetShortVolumeIn(Thousand, volume, "0.######'k'");
        }

        public static string RemoveMeasurementUnits(string volume, string measurementUnits)
        {
            // With units given, the whole string is lowercased and every case-insensitive
            // occurrence of the units is removed, so the returned text is lowercase.
            return string.IsNullOrEmpty(measurementUnits)
                ? volume.TrimEnd()
                : volume.ToLowerInvariant().Replace(measurementUnits.ToLowerInvariant(), string.Empty).TrimEnd();
        }

        public static string ConvertToLongVolumeString(this decimal volume, ISymbol symbol, bool includeUnits = true)
        {
            return ConvertToLongVolumeString(volume, symbol.BaseAsset.AssetType,
                includeUnits ? symbol.MeasurementUnits : string.Empty);
        }

        private static string ConvertToLongVolumeString(decimal volume, AssetType assetType,
            string measurementUnits)
        {
            string format;

            // Fractional volumes keep two decimals (n2) and whole volumes print none (n0); the
            // final Trim drops the extra space when units are empty.
            if (decimal.Truncate(volume) != volume)
            {
                format = assetType == AssetType.Currency ? CurrencyFormatWithDecimals : OtherFormatWithDecimals;
            }
            else
            {
                format = assetType == AssetType.Currency ? CurrencyFormat : OtherFormat;
            }

            return string.Format(format, volume, SymbolNameTranslator.Translate(measurementUnits, true)).Trim();
        }

        public static string ConvertToLongQuantityString(decimal volume)
        {
            return string.Format("{0:n2}", volume);
        }

        private static string GetShortVolumeIn(decimal level, decimal volume, string format)
        {
            var result = volume / level;
            // digits is the number of decimals needed to reach the first significant digit, never
            // below 2, and 0 for zero or negative quotients. For 1234 in millions, 0.001234 gives
            // ceil(2.91) = 3 and prints 0.001m; for 1500 in thousands, 1.5 gives 0, raised to 2,
            // and prints 1.5k.
            var digits = result > 0 ? (int)Math.Ceiling(-Math.Log10((double)result)) : 0;
            if (digits < 2)
            {
                digits = 2;
            }

            result = Math.Round(result, digits);

            return result.ToString(format);
        }

        private static string ParseValue(string value, string measurementUnits, out decimal multiplier)
        {
            multiplier = 1;

            // value must not be null because Trim is called on it. Units are removed before the
            // suffix check, so "1.5k EUR" with units EUR leaves "1.5k".
            value = RemoveMeasurementUnits(value.Trim(), measurementUnits);
            if (string.IsNullOrWhiteSpace(value))
            {
                // Blank input returns an empty string with multiplier 1, leaving the converter to
                // decide the outcome.
                return string.Empty;
            }

            var last = char.ToLower(value[value.Length - 1]);
            // Any last character other than k or m means there is no suffix, and the text is
            // returned whole with multiplier 1.
            if (!AllowedPostfixes.Contains(last.ToString()))
            {
                return value;
            }

            switch (last)
            {
                case 'k':
                    multiplier = Thousand;
                    break;
                case 'm':
                    multiplier = Million;
                    break;
            }

            return value.Substring(0, value.Length - 1);
        }

        private static string AddAssetName(string volume, string assetName, AssetType assetType)
        {
            // Currency assets use "{1} {0}" so the translated name comes first; Trim removes the
            // leftover space when the name is empty.
            var name = string.IsNullOrEmpty(assetName) ? string.Empty : assetName;

            return string.Format(assetType == AssetType.Currency ? "{1} {0}" : "{0} {1}", volume,
                    SymbolNameTranslator.Translate(name, true))
                .Trim();
        }

        [Obsolete("Use overridden method with isFakeSpreadBetting parameter")]
        public static string QuantityToString(this decimal quantity, bool includePostfix = false)
            => quantity.QuantityToString(includePostfix, false);

        public static string QuantityToString(
            this decimal quantity, bool includePostfix, bool isFakeSpreadBetting)
        {
            // Without a postfix the quantity prints as n2 in the current UI culture, matching the
            // number part of the postfixed form.
            return includePostfix
                ? quantity.QuantityToStringWithPostfix(isFakeSpreadBetting)
                : quantity.ToString("n2", CultureInfo.CurrentUICulture);
        }
    }
}
