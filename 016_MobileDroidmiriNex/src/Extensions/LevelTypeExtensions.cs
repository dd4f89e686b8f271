using System;
using Android.Graphics;
using Common.ViewModels.Charts.Targets;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class LevelTypeExtensions
    {
        /// <summary>
        /// Take profit is green and stop loss red, the colours of the target level lines.
        /// </summary>
        public static Color ToColor(this LevelType levelType)
        {
            switch (levelType)
            {
                case LevelType.TakeProfit:
                    return Resource.Color.c_green.ColorFromResourceId();
                case LevelType.StopLoss:
                    return Resource.Color.c_red.ColorFromResourceId();
                default:
                    throw new ArgumentOutOfRangeException(nameof(levelType), levelType, null);
            }
        }
    }
}
