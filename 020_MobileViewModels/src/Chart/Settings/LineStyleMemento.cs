/*
 * Stored form of one indicator line's style: type, color, plot type, dash and width.
 */
using dorlaTor.API;
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Chart.Settings
{
	public class LineStyleMemento
	{
		public LineStyleMemento()
		{
			// A new memento has width 1 and dash 0.
			LineWidth = 1;
			Color = new ColorMemento();
		}

		public string Type { get; set; }

		public ColorMemento Color { get; set; }

		public PlotType PlotType { get; set; }

		public int LineDash { get; set; }

		public int LineWidth { get; set; }
	}
}
