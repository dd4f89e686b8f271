/*
 * Crosshair state for one chart position. Update sets index, price and panel and marks the
 * crosshair active. Deactivate clears only IsActive, so the last position stays readable. Both
 * methods raise Updated after changing state.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Mobile.Domain.Chart.Crosshair
{
    internal class CrosshairModel : ICrosshairModel
    {
        public bool IsActive { get; private set; }

        public int XIndex { get; private set; }

        public double Price { get; private set; }

        public string PanelId { get; private set; }

        public event Action Updated;

        public void Update(int xIndex, double price, string panelId)
        {
            IsActive = true;
            XIndex = xIndex;
            Price = price;
            PanelId = panelId;
            Updated.Raise();
        }

        public void Deactivate()
        {
            IsActive = false;
            Updated.Raise();
        }
    }
}
