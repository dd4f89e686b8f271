/*
 * Holds the Y mapping and the date-time mapping that one chart's canvas and axes share, and raises
 * Updated whenever either mapping is replaced by a different value, so listeners can re-read both.
 */
using System;

using Core.Framework.Extension.Extensions;

using Mobile.ViewModels.Chart;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart.ExtendedRoiChart
{
    public class CanvasContext : ICanvasContext
    {
        private IYTransformation _yTransformation;
        
        public IYTransformation YTransformation
        {
            get => _yTransformation;
            set
            {
                // Assigning the value already held returns early, so re-setting the same mapping
                // raises no Updated event.
                if (_yTransformation == value)
                {
                    return;
                }
                _yTransformation = value;
                // Listeners see the new mapping at once, but the other mapping may still be null
                // at this point.
                Updated.Raise();
            }
        }

        private IRoiDateTimeTransformation _dateTimeTransformation;
        
        public IRoiDateTimeTransformation DateTimeTransformation
        {
            get => _dateTimeTransformation;
            set
            {
                if (_dateTimeTransformation == value)
                {
                    return;
                }
                _dateTimeTransformation = value;
                Updated.Raise();
            }
        }

        public event Action Updated;
    }
}
