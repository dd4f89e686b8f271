/*
 * Exposes an expanded or collapsed flag whose state lives in an injected value storage. Writes go
 * straight to the storage. The storage's Changed event raises PropertyChanged for IsExpanded and
 * then IsExpandedChanged, so notifications also fire when the storage is changed elsewhere.
 */
using System;
using Common.ViewModels.NotifyPropertyChanged;
using Common.ViewModels.ValueStorage;
using Core.Framework.Extension.Extensions;

namespace Common.ViewModels.Symbols {
    public class ExpandableViewModel : NotificationObject, IExpandableViewModel {
        private readonly IValueStorageBase<bool> _isExpandedStorage;
        public ExpandableViewModel(IValueStorageBase<bool> isExpandedStorage) {
            _isExpandedStorage = isExpandedStorage;
            _isExpandedStorage.Changed += OnIsExpandedStorageChanged;
        }
        public event Action IsExpandedChanged;
        public bool IsExpanded {
            get => _isExpandedStorage.Value;
            set {
                // An equal value skips the storage write, and with it any notification.
                if (_isExpandedStorage.Value == value) {
                    return;
                }
                _isExpandedStorage.Value = value;
            }
        }
        private void OnIsExpandedStorageChanged() => RaiseIsExpandedChanged();
        private void RaiseIsExpandedChanged() {
            RaisePropertyChanged(nameof(IsExpanded));
            IsExpandedChanged.Raise();
        }
        /// <summary>
        /// Unsubscribes from the storage; the storage itself is left alive.
        /// </summary>
        public virtual void Dispose() => _isExpandedStorage.Changed -= OnIsExpandedStorageChanged;
    }
}
