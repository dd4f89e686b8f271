/*
 * Builds a single-line summary of an Intent for logging, or "NULL" when the intent is null.
 */
using System;
using System.Text;
using Android.Content;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class IntentExtensions
    {
        public static string FormatForLog (this Intent intent)
        {
            if (intent == null)
                return "NULL";

            // Fields are appended in a fixed order, each as Name=value; with a trailing semicolon.
            // Package, Type, Action, Categories and DataString are skipped when null, and flags is
            // always written. For example, an intent with only Action "X" set gives flags, then
            // Action=X.
            var builder = new StringBuilder ();
            if (intent.Package != null)
                builder.Append ("Package=" + intent.Package + ";");
            if (intent.Type != null)
                builder.Append ("Type=" + intent.Type + ";");
            builder.Append ("flags=" + intent.Flags + ";");
            if (intent.Action != null)
                builder.Append ("Action=" + intent.Action + ";");
            if (intent.Categories != null)
                builder.Append ("Categories=" + intent.Categories.JoinToString (",") + ";");
            if (intent.DataString != null)
                builder.Append ("DataString=" + intent.DataString + ";");

            return builder.ToString ();
        }
    }
}
