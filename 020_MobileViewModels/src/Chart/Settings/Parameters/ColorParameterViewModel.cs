/*
 * Exposes one named color setting to the view and passes changes to the callback given at
 * construction. The color is kept in a thread-safe field whose change handler is OnValueChanged,
 * so the setter reaches the callback through that field rather than calling it directly.
 */
using System;
using Common.ViewModels.Threading;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    public class ColorParameterViewModel : ViewModel, INamedParameterViewModel
    {
        private readonly IMobileThreadSafeField<Color> _color;
        private readonly Action<Color> _setValue;

        public ColorParameterViewModel(string name, Color color, Action<Color> setValue)
        {
            Name = name;
            _setValue = setValue;
            _color = MobileThreadSafeFields.CreateMutable<Color>(this, color, OnValueChanged);
        }

        public Color Color
        {
            get
            {
                return _color.Get();
            }
            set
            {
                _color.Set(value);
            }
        }

        public string Name { get; }

        private void OnValueChanged(Color color)
        {
            _setValue(color);
        }

        public void Dispose()
        {
            _color.Dispose();
        }
    }
}
