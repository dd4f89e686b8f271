/*
 * View model for one coloured value shown on a panel, always visible, that notifies bindings when
 * its display text changes.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Panels
{
    public class PanelValueViewModel : IPanelValueViewModel
    {
        private static readonly PropertyChangedEventArgs _valueChangedArgs = new PropertyChangedEventArgs(nameof(DisplayValue));
        private string _displayValue;

        public PanelValueViewModel([NotNull] Color color)
        {
            Color = color;
        }

        [NotNull]
        public Color Color { get; }

        public bool IsVisible { get; } = true;

        public string DisplayValue
        {
            get => _displayValue;
            set
            {
                // Equal strings return early, so bindings are notified only on a real change; each
                // notification reuses one shared static args object.
                if (_displayValue == value)
                {
                    return;
                }

                _displayValue = value;
                PropertyChanged.Raise(this, _valueChangedArgs);
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
