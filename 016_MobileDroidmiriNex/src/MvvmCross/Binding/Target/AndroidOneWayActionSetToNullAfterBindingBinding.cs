/*
 * One-way action binding that, on explicit disposal, first pushes null through the action so the
 * target drops the last bound value, then runs the base disposal.
 */
using Android.Runtime;
using System;

namespace MvvmCross.Binding.Droid.Target
{
    public sealed class AndroidOneWayActionSetToNullAfterBindingBinding<TTarget, TValue> : AndroidOneWayActionBinding<TTarget, TValue>
        where TTarget : class, IJavaObject
        where TValue : class
    {
        public AndroidOneWayActionSetToNullAfterBindingBinding(TTarget target, Action<TTarget, TValue> action)
            : base(target, action)
        {
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                // This null still passes the base invalid-target check, so a released target is
                // not touched. The class constraint on TValue is what allows null here.
                SetValue(null);
            }

            base.Dispose(isDisposing);
        }
    }
}
