/*
 * Produces line style mementos by copying a source memento field by field, either unchanged or
 * with its color, dash or width replaced. The source is never modified, so callers must put the
 * returned object where they need the change.
 */
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Settings
{
	[Export(InstanceKind.Single, "Chart", typeof(ILineStyleMementoFactory))]
	public class LineStyleMementoFactory : ILineStyleMementoFactory
	{
		public LineStyleMemento Copy(LineStyleMemento memento)
		{
			return new LineStyleMemento
					{
						Type = memento.Type,
						PlotType = memento.PlotType,
						Color = memento.Color,
						LineDash = memento.LineDash,
						LineWidth = memento.LineWidth
					};
		}

		/// <summary>
		/// The color is converted to a memento here; the other variants copy the Color property
		/// from the source as is.
		/// </summary>
		public LineStyleMemento CopyWithNewColor(LineStyleMemento memento, Color color)
		{
			return new LineStyleMemento
					{
						Type = memento.Type,
						PlotType = memento.PlotType,
						Color = color.ToColorMemento(),
						LineDash = memento.LineDash,
						LineWidth = memento.LineWidth
					};
		}

		public LineStyleMemento CopyWithNewLineDash(LineStyleMemento memento, int lineDash)
		{
			return new LineStyleMemento
					{
						Type = memento.Type,
						PlotType = memento.PlotType,
						Color = memento.Color,
						LineDash = lineDash,
						LineWidth = memento.LineWidth
					};
		}

		public LineStyleMemento CopyWithNewLineWidth(LineStyleMemento memento, int lineWidth)
		{
			return new LineStyleMemento
					{
						Type = memento.Type,
						PlotType = memento.PlotType,
						Color = memento.Color,
						LineDash = memento.LineDash,
						LineWidth = lineWidth
					};
		}
	}
}
