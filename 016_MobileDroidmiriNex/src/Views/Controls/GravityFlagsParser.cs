/*
 * Turns "start" or "end" into GravityFlags that combine Center with Start or End. Any other
 * string, including null, throws ArgumentException.
 */
using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    internal static class GravityFlagsParser
    {
        internal static GravityFlags Parse(string value)
        {
            // Center is the base value, so a parsed result always keeps Center alongside the
            // chosen side.
            GravityFlags result = GravityFlags.Center;
            switch (value)
            {
                case "start":
                    result |= GravityFlags.Start;
                    break;
                case "end":
                    result |= GravityFlags.End;
                    break;
                default:
                    throw new ArgumentException("Only 'start' and 'end' value are supported");
            }

            return result;
        }
    }
}
