/*
 * Holds a chart area's width and height and lets the owner announce a change as a separate step.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(ISizeProvider))]
    public class SizeProvider : ISizeProvider
    {
        public virtual double WidthInPixels { get; private set; }

        public virtual double HeightInPixels { get; private set; }

        public event Action SizeChanged;

        /// <summary>
        /// Does not raise SizeChanged. Callers set both values, then call RaiseSizeChanged, so
        /// listeners can read both new values together.
        /// </summary>
        public void SetWidthAndHeight(double widthInPixels, double heightInPixels)
        {
            WidthInPixels = widthInPixels;
            HeightInPixels = heightInPixels;
        }

        public void RaiseSizeChanged()
        {
            SizeChanged.Raise();
        }
    }
}
