using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Google.Android.Material.Slider
{
    /// <summary>A slider with one value per thumb, kept within ValueFrom..ValueTo; <see cref="Slide"/> is the user's drag of a thumb.</summary>
    [Register("com/google/android/material/slider/RangeSlider")]
    public class RangeSlider : View
    {
        private readonly List<IBaseOnChangeListener> _changeListeners = new List<IBaseOnChangeListener>();
        private List<Java.Lang.Float> _values = new List<Java.Lang.Float>();

        public RangeSlider(Context context) : base(context)
        {
        }

        public RangeSlider(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RangeSlider(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected RangeSlider(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual float ValueFrom { get; set; }

        public virtual float ValueTo { get; set; } = 1f;

        public virtual float StepSize { get; set; }

        public int ActiveThumbIndex { get; private set; } = -1;

        public virtual IList<Java.Lang.Float> Values
        {
            get => _values.ToList();
            // Material sorts too, but once the new list differs it reports every value to every
            // listener; this setter reports only positions whose value differs from the old one at
            // that index, so going from [0.2, 0.5] to [0.2, 0.7] reports only 0.7.
            set
            {
                var values = (value ?? throw new Java.Lang.IllegalArgumentException("At least one value must be set")).ToList();
                if (values.Count == 0)
                    throw new Java.Lang.IllegalArgumentException("At least one value must be set");
                var old = _values;
                _values = values.OrderBy(v => v.Value).ToList();
                for (var i = 0; i < _values.Count; i++)
                {
                    if (i >= old.Count || old[i].Value != _values[i].Value)
                        DispatchChange(_values[i].Value, false);
                }
            }
        }

        /// <summary>As Material's slider, the values are checked against ValueFrom..ValueTo when drawn, not when set (a range may follow its values).</summary>
        protected override void OnDraw(Canvas canvas)
        {
            // Unlike Material, a ValueFrom not below ValueTo and values off the StepSize grid are
            // not checked here.
            foreach (var v in _values)
            {
                if (v.Value < ValueFrom || v.Value > ValueTo)
                    throw new Java.Lang.IllegalStateException($"Slider value({v.Value}) must be greater or equal to valueFrom({ValueFrom}), and lower or equal to valueTo({ValueTo})");
            }
        }

        public void AddOnChangeListener(IBaseOnChangeListener listener) => _changeListeners.Add(listener);

        public void RemoveOnChangeListener(IBaseOnChangeListener listener) => _changeListeners.Remove(listener);

        public void ClearOnChangeListeners() => _changeListeners.Clear();

        /// <summary>The user drags thumb <paramref name="thumbIndex"/> to <paramref name="value"/> (kept within its neighbours and the range).</summary>
        public void Slide(int thumbIndex, float value)
        {
            if (!Enabled || thumbIndex < 0 || thumbIndex >= _values.Count)
                return;
            var low = thumbIndex > 0 ? _values[thumbIndex - 1].Value : ValueFrom;
            var high = thumbIndex < _values.Count - 1 ? _values[thumbIndex + 1].Value : ValueTo;
            value = Math.Max(low, Math.Min(high, value));
            if (StepSize > 0)
                value = ValueFrom + (float)Math.Round((value - ValueFrom) / StepSize) * StepSize;
            ActiveThumbIndex = thumbIndex;
            if (_values[thumbIndex].Value == value)
                return;
            _values[thumbIndex] = new Java.Lang.Float(value);
            DispatchChange(value, true);
        }

        private void DispatchChange(float value, bool fromUser)
        {
            foreach (var listener in _changeListeners.ToList())
                listener.OnValueChange(this, value, fromUser);
        }

        public interface IOnChangeListener : IBaseOnChangeListener
        {
        }
    }

    [Register("com/google/android/material/slider/BaseOnChangeListener")]
    public interface IBaseOnChangeListener : IJavaObject
    {
        void OnValueChange(Java.Lang.Object slider, float value, bool fromUser);
    }
}
