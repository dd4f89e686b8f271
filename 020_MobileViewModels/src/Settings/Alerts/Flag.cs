/*
 * Non-reentrant on/off marker: Set turns it on and returns a disposable that turns it off again,
 * and calling Set a second time before that disposal throws InvalidOperationException.
 */
namespace Mobile.ViewModels.Settings.Alerts
{
    using System;

    using Core.Framework.Extension.Disposables;

    public class Flag
    {
        public bool IsSet { get; private set; }

        public IDisposable Set()
        {
            if (IsSet)
            {
                throw new InvalidOperationException("Already set");
            }

            IsSet = true;

            return new RelayDisposable(() => IsSet = false);
        }
    }
}
