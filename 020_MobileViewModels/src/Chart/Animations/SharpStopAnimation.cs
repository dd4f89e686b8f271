/*
 * Eases a ValueAnimation by squaring progress: slow at first, fastest at the end, e.g. 0.5 gives
 * 0.25.
 */
using System;

namespace Mobile.ViewModels.Chart.Animations
{
    public class SharpStopAnimation : ValueAnimation
    {
        protected override double AdjustProgress(double progress) => Math.Pow(progress, 2);
    }
}
