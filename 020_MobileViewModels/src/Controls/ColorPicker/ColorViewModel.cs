/*
 * View model for one swatch in a color picker. It keeps a color and a selected flag in thread-safe
 * fields and exposes a command that sets the flag. Turning the flag on raises WasSelected with
 * this instance, so a parent can coordinate selection.
 */
using System;
using Core.Framework.Extension.System;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    public class ColorViewModel : ViewModel, IColorViewModel
    {
        private readonly IMobileThreadSafeField<Color> _color;
        private readonly IMobileThreadSafeField<bool> _isSelected;

        public ColorViewModel(in Color color)
        {
            _color = MobileThreadSafeFields.CreateMutable(this, color);
            // OnIsSelectedChanged is passed to the field behind IsSelected, so the event is tied
            // to that field whether the command or a direct assignment sets it.
            _isSelected = MobileThreadSafeFields.CreateMutable(this, false, OnIsSelectedChanged);

            Color = color;

            SelectCommand = new MobileRelayCommand(Select);
        }


        public Color Color
        {
            get => _color.Get();
            set => _color.Set(value);
        }

        public IMobileCommand SelectCommand { get; }

        public bool IsSelected
        {
            get => _isSelected.Get();
            set => _isSelected.Set(value);
        }


        private void OnIsSelectedChanged(bool latestValue)
        {
            // Only a true value raises WasSelected. Clearing the flag raises nothing, so whoever
            // clears it must handle deselection.
            if (latestValue)
            {
                WasSelected.Raise(this);
            }
        }

        private void Select()
        {
            IsSelected = true;
        }


        public void Dispose()
        {
            SelectCommand.Dispose();
            _color.Dispose();
            _isSelected.Dispose();
        }


        public event Action<IColorViewModel> WasSelected;
    }
}
