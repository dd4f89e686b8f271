/*
 * Eases a ValueAnimation with (p - 1)^3 + 1: fast at first, flattening near the end, e.g. 0.5
 * gives 0.875.
 */
using System;

namespace Mobile.ViewModels.Chart.Animations
{
    public class SlowStopAnimation : ValueAnimation
    {
        protected override double AdjustProgress(double progress) => Math.Pow(progress - 1, 3) + 1;
    }
}
