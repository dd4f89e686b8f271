/*
 * Keeps one boolean active flag, served to readers and changers by the same exported instance, and
 * raises IsActiveChanged only when an assignment actually changes the stored value.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy;
using System;

namespace Mobile.Infrastructure.Copy
{
    [Export(InstanceKind.Single, "Copy", typeof(ICopyActiveStatusReader), typeof(ICopyActiveStatusChanger))]
    public class CopyActiveStatusService : ICopyActiveStatusReader, ICopyActiveStatusChanger
    {
        private bool _isActive;

        public bool IsActive
        {
            get => _isActive;
            set
            {
                if (_isActive == value)
                    return;

                _isActive = value;
                // Raised after the field is updated, so handlers read the new value.
                IsActiveChanged?.Raise();
            }
        }

        public event Action IsActiveChanged;
    }
}
