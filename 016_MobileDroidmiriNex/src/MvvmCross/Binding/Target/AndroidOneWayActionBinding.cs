/*
 * MvvmCross target binding that pushes each view-model value into an Android object by calling a
 * supplied action. It defaults to one-way mode, so values flow only from the source to the target.
 */
using Android.Runtime;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using System;

namespace MvvmCross.Binding.Droid.Target
{
    public class AndroidOneWayActionBinding<TTarget, TValue> : MvxTargetBinding<TTarget, TValue>
        where TTarget : class, IJavaObject
    {
        private readonly Action<TTarget, TValue> _action;

        public AndroidOneWayActionBinding(TTarget target, Action<TTarget, TValue> action)
            : base(target)
        {
            _action = action;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected override void SetValue(TValue value)
        {
            // A target whose Java handle is zero no longer has a live Java peer. Skipping it keeps
            // the action from touching a released object.
            if (TargetIsInvalid(Target))
            {
                return;
            }
            
            _action(Target, value);
        }

        /// <summary>
        /// A null target counts as invalid here, so the action is not called with a null target.
        /// </summary>
        private static bool TargetIsInvalid(IJavaObject target)
        {
            return target == null || (target.Handle == IntPtr.Zero);
        }
    }
}
