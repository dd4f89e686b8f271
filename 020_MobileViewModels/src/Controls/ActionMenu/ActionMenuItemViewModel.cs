/*
 * Base for entries in an action menu. Subclasses supply the caption and command, may override the
 * subtitle, and control visibility through the protected setter. Visibility is held in a
 * thread-safe field that starts as true, and Dispose releases it, so overriding subclasses must
 * call the base Dispose.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Controls.ActionMenu
{
    public abstract class ActionMenuItemViewModel : ViewModel, IActionMenuItemViewModel
    {
        private readonly IMobileThreadSafeField<bool> _isVisibleField;

        protected ActionMenuItemViewModel()
        {
            _isVisibleField = MobileThreadSafeFields.CreateMutable(this, true);
        }

        public abstract string Caption { get; }

        public virtual string Subtitle { get; }

        public bool IsVisible
        {
            get => _isVisibleField.Get();
            protected set => _isVisibleField.Set(value);
        }

        public abstract IMobileCommand Command { get; }

        public virtual void Dispose()
        {
            _isVisibleField.Dispose();
        }
    }
}
