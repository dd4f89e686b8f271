/*
 * A control that shows a source object of any type, scaled according to Stretch and
 * StretchDirection, which default to Uniform and Both. Each setter raises a modification only when
 * the value changes.
 */
using dorlaTor.API.Internals.ChartControls;
using Core.Framework.Extension.Chart;

namespace dorlaTor.API
{
    public class Image : ControlBase
    {
        object _source;
        /// <summary>
        /// The hash code of the current source, or 0 when the source is null. Source compares
        /// against it instead of comparing references.
        /// </summary>
        int _currentSourceHashCode;
        Stretch _stretch;
        StretchDirection _stretchDirection;

        public Image()
        {
            _stretch = Stretch.Uniform;
            _stretchDirection = StretchDirection.Both;
        }

        public object Source
        {
            get => _source;

            set
            {
                // A non-null value whose GetHashCode equals the stored code is treated as
                // unchanged and ignored. Null is never skipped here, because comparing an int with
                // a null int? is false.
                if (_currentSourceHashCode == value?.GetHashCode())
                {
                    return;
                }

                _source = value;
                _currentSourceHashCode = _source?.GetHashCode() ?? 0;
                RaiseModified();
            }
        }

        public Stretch Stretch
        {
            get => _stretch;

            set
            {
                if (_stretch == value)
                {
                    return;
                }

                _stretch = value;
                RaiseModified();
            }
        }

        public StretchDirection StretchDirection
        {
            get => _stretchDirection;

            set
            {
                if (_stretchDirection == value)
                {
                    return;
                }

                _stretchDirection = value;
                RaiseModified();
            }
        }

        internal override void Accept(IChartControlVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
