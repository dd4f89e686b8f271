/*
 * Holds the last measured distance between two crosshairs as display strings: the price through a
 * supplied formatter and the bar count as a plain integer. It raises Updated after each refresh.
 * It is exported as a single instance, so all panels share the last values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    [Export(InstanceKind.Single, "Chart", typeof(ICrosshairDistanceMeasureService))]
    public class CrosshairDistanceMeasureService : ICrosshairDistanceMeasureService
    {
        public string PriceDistance { get; private set; }

        public string DateTimeIndexDistance { get; private set; }

		public void UpdateIfNeeded(double? priceStart, double? priceEnd, int? dateTimeStartIndex, int? dateTimeEndIndex, [NotNull] IPriceDistanceFormatter formatter)
		{
			// Any null input skips the update, keeps the previous strings and raises nothing.
			if (priceStart == null
			    || priceEnd == null
			    || dateTimeStartIndex == null
			    || dateTimeEndIndex == null
			    || formatter == null)
				return;

			var priceDiff = Math.Abs(priceStart.Value - priceEnd.Value);
			PriceDistance = formatter.Format(priceDiff);

			// Example: indices 10 and 4 give 6 in either order.
			var dateTimeDiff = Math.Abs(dateTimeStartIndex.Value - dateTimeEndIndex.Value);

			DateTimeIndexDistance = dateTimeDiff.ToString();

			Updated.Raise();
		}

		public event Action Updated;
    }
}
