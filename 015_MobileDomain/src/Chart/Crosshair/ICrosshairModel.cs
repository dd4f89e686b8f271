/*
 * Holds a crosshair's bar index, price and panel id along with an active flag. Update takes all
 * three values in one call, and Updated signals changes.
 */
using System;

namespace Mobile.Domain.Chart.Crosshair
{
	public interface ICrosshairModel
	{
		bool IsActive { get; }

		int XIndex { get; }

		double Price { get; }

		string PanelId { get; }

		void Update(int xIndex, double price, string panelId);
		event Action Updated;

		void Deactivate();
	}
}
