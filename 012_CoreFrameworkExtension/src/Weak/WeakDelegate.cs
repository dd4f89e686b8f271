using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Core.Framework.Extension.Weak
{
    /// <summary>
    /// Holds a delegate's target weakly and its method strongly, so the delegate does not keep
    /// the target alive. A static method has no target and is always alive. Two weak delegates
    /// are equal when they stand for the same target object and method, which lets a freshly made
    /// one remove an earlier one from a list.
    /// </summary>
    public class WeakDelegate : IEquatable<WeakDelegate>
    {
        private readonly WeakReference _target;
        private readonly MethodInfo _method;
        private readonly int _hashCode;

        public WeakDelegate(Delegate source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            _method = source.Method;
            _target = source.Target == null ? null : new WeakReference(source.Target);
            // Computed once, so the hash code stays the same after the target is collected.
            _hashCode = (_method.GetHashCode() * 397) ^ (source.Target == null ? 0 : RuntimeHelpers.GetHashCode(source.Target));
        }

        public bool IsAlive => _target == null || _target.IsAlive;

        /// <summary>
        /// Calls the method on the target if it is still alive and returns the method's result;
        /// returns null when the target has been collected.
        /// </summary>
        public object DynamicInvoke(params object[] args)
        {
            object target = null;

            if (_target != null)
            {
                target = _target.Target;
                if (target == null)
                {
                    return null;
                }
            }

            try
            {
                return _method.Invoke(target, args);
            }
            catch (TargetInvocationException exception) when (exception.InnerException != null)
            {
                // The handler's own exception is thrown, not the reflection wrapper.
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                throw;
            }
        }

        public bool Equals(WeakDelegate other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (!Equals(_method, other._method))
            {
                return false;
            }

            if (_target == null || other._target == null)
            {
                return _target == null && other._target == null;
            }

            var target = _target.Target;
            // Two collected targets are not known to be the same object.
            return target != null && ReferenceEquals(target, other._target.Target);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as WeakDelegate);
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }
    }
}
