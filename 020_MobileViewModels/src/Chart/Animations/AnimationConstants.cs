/*
 * Exposes one shared ten-millisecond TimerInterval value for chart animation code.
 */
using System;

namespace Mobile.ViewModels.Chart.Animations
{
    public static class AnimationConstants
    {
        public static readonly TimeSpan TimerInterval = TimeSpan.FromMilliseconds(10);
    }
}
