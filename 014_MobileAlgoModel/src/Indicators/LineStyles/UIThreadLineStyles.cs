/*
 * A list of UI-thread chart lines that takes new style settings and applies each one to the line
 * with the same Type.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.CrossDomain.NewChartApi;

namespace Mobile.AlgoModel.Indicators.LineStyles {
    public class UIThreadLineStyles : List<UIThreadLine>, IUIThreadLineStyles {
        public UIThreadLineStyles(IEnumerable<UIThreadLine> collection)
            : base(collection) {
        }

        public void Update(IEnumerable<IIndicatorLineStyle> indicatorLineSettings) {
            // Update must run on the UI thread, which ThreadAssert checks.
            ThreadAssert.IsUI();
            // The input is materialised once because it is searched again for every line.
            var indicatorLineSettingList = indicatorLineSettings.ToList();
            foreach (var uiThreadLine in this) {
                // SingleOrDefault throws if two styles share a Type; a line with no matching style
                // keeps its current look.
                var lineStyle = indicatorLineSettingList.SingleOrDefault(lineStyle => lineStyle.Type == uiThreadLine.Type);
                if (lineStyle != null) {
                    uiThreadLine.Update(lineStyle.ToLineParameters(), lineStyle.PlotType);
                }
            }
        }
    }
}
