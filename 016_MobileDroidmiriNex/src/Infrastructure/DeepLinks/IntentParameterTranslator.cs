/*
 * Turns an incoming Intent into a flat string dictionary for deep-link handling.
 */
using Android.Content;
using Android.OS;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Infrastructure.DeepLinks
{
    internal class IntentParameterTranslator
    {
        public static IDictionary<string, string> Translate(Intent intent)
        {
            var deepLink = intent?.Data?.ToString();
            if (!string.IsNullOrWhiteSpace(deepLink))
            {
                return new Dictionary<string, string> { { "deeplink", deepLink } };
            }

            var result = new Dictionary<string, string>();
            Bundle extras = intent?.Extras;

            // A null intent or an intent without extras gives an empty dictionary.
            if (extras == null)
            {
                return result;
            }

            foreach (string key in extras.KeySet())
            {
                // The stream extra is skipped; every other extra is copied through GetString,
                // which gives null for values that are not strings.
                if (key == Intent.ExtraStream)
                {
                    continue;
                }

                var value = extras.GetString(key);
                result[key] = value;
            }

            return result;
        }
    }
}
