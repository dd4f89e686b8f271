namespace Core.Framework.Extension.Extensions
{
    using System;
    using Framework.Extension.Weak;

    /// <summary>
    /// Wrappers whose call goes through a weak delegate from WeakDelegateFactory, so the
    /// subscription does not keep the handler's target alive through this decorator.
    /// </summary>
    public static class ActionExtensions
    {
        /// <summary>
        ///     Converts any event to a weak event.
        /// </summary>
        ///
        /// <param name="source"> The event to convert to weak event </param>
        ///
        /// <returns> Converted weak event. </returns>
        public static EventHandler AsWeak(this EventHandler source)
        {
            // The decorator itself is not kept; only the lambda it built is returned, and that
            // lambda holds the weak delegate.
            return new EventHandlerWeakDecorator(source).Weak;
        }

        /// <summary>
        ///     Converts any action to a weak action.
        /// </summary>
        ///
        /// <typeparam name="T"> Type of the data. </typeparam>
        /// <param name="source"> The action to convert to weak event. </param>
        ///
        /// <returns> Converted weak action. </returns>
        public static Action<T> AsWeak<T>(this Action<T> source)
        {
            return new ActionWeakDecorator<T>(source).Weak;
        }

        /// <summary>
        ///     Converts any action to a weak action.
        /// </summary>
        ///
        /// <typeparam name="T1"> Type of the first data. </typeparam>
        /// <typeparam name="T2"> Type of the second data. </typeparam>
        /// <param name="source"> The action to convert to weak action. </param>
        ///
        /// <returns> Converted weak action. </returns>
        public static Action<T1, T2> AsWeak<T1, T2>(this Action<T1, T2> source)
        {
            return new ActionWeakDecorator<T1, T2>(source).Weak;
        }

        /// <summary>
        ///     Event handler weak decorator.
        /// </summary>
        private class EventHandlerWeakDecorator
        {
            /// <summary>
            ///     Initializes a new instance of the <see cref="EventHandlerWeakDecorator" /> class.
            /// </summary>
            ///
            /// <param name="normalDelegate"> The normal delegate. </param>
            public EventHandlerWeakDecorator(EventHandler normalDelegate)
            {
                var weakDelegate = WeakDelegateFactory.Create(normalDelegate);
                // DynamicInvoke resolves the call through reflection on every invocation, which is
                // slower than a direct call.
                Weak = (sender, args) => { weakDelegate.DynamicInvoke(sender, args); };
            }

            /// <summary>
            ///     Gets the weak.
            /// </summary>
            ///
            /// <value> The weak. </value>
            public readonly EventHandler Weak;
        }

        /// <summary>
        ///     Action weak decorator.
        /// </summary>
        private class ActionWeakDecorator<T>
        {
            /// <summary>
            ///     Initializes a new instance of the ActionWeakDecorator&lt;T&gt; class.
            /// </summary>
            ///
            /// <param name="normalDelegate"> The normal delegate. </param>
            public ActionWeakDecorator(Action<T> normalDelegate)
            {
                var weakDelegate = WeakDelegateFactory.Create(normalDelegate);
                // Each AsWeak call builds a new lambda, so the same source converted twice gives
                // two delegates that are not equal; unsubscribing with a fresh conversion will not
                // remove an earlier one.
                Weak = data => { weakDelegate.DynamicInvoke(data); };
            }

            /// <summary>
            ///     Gets the weak.
            /// </summary>
            ///
            /// <value> The weak. </value>
            public readonly Action<T> Weak;
        }

        /// <summary>
        ///     Action weak decorator.
        /// </summary>
        private class ActionWeakDecorator<T1, T2>
        {
            /// <summary>
            ///     Initializes a new instance of the ActionWeakDecorator&lt;T1,T2&gt; class.
            /// </summary>
            ///
            /// <param name="normalDelegate"> The normal delegate. </param>
            public ActionWeakDecorator(Action<T1, T2> normalDelegate)
            {
                var weakDelegate = WeakDelegateFactory.Create(normalDelegate);
                Weak = (data1, data2) => { weakDelegate.DynamicInvoke(data1, data2); };
            }

            /// <summary>
            ///     Gets the weak.
            /// </summary>
            ///
            /// <value> The weak. </value>
            public readonly Action<T1, T2> Weak;

            /// <summary>
            ///     Determines whether the specified object is equal to the current object.
            /// </summary>
            ///
            /// <param name="other"> The object to compare with the current object. </param>
            ///
            /// <returns> True if the specified object is equal to the current object; otherwise, false. </returns>
            public bool Equals(ActionWeakDecorator<T1, T2> other)
            {
                if (ReferenceEquals(null, other))
                {
                    return false;
                }

                if (ReferenceEquals(this, other))
                {
                    return true;
                }

                // Equality and the hash code both rest only on the Weak delegate, so they stay
                // consistent with each other.
                return Equals(other.Weak, Weak);
            }

            /// <summary>
            ///     Determines whether the specified object is equal to the current object.
            /// </summary>
            ///
            /// <param name="obj"> The object to compare with the current object. </param>
            ///
            /// <returns> True if the specified object is equal to the current object; otherwise, false. </returns>
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (ReferenceEquals(this, obj))
                {
                    return true;
                }

                // Requires the exact closed generic type; derived types never compare equal.
                if (obj.GetType() != typeof(ActionWeakDecorator<T1, T2>))
                {
                    return false;
                }

                return Equals((ActionWeakDecorator<T1, T2>)obj);
            }

            /// <summary>
            ///     Serves as the default hash function.
            /// </summary>
            ///
            /// <returns>
            ///     A hash code for the current object.
            /// </returns>
            public override int GetHashCode()
            {
                if (Weak == null)
                {
                    return 0;
                }

                return Weak.GetHashCode();
            }

            /// <summary>
            ///     Equality operator.
            /// </summary>
            ///
            /// <param name="left">  The left operand. </param>
            /// <param name="right"> The right operand. </param>
            ///
            /// <returns> True if the parameters are considered equivalent. </returns>
            public static bool operator ==(ActionWeakDecorator<T1, T2> left, ActionWeakDecorator<T1, T2> right)
            {
                // Calls object.Equals(object, object), which handles nulls and then dispatches to
                // the override, so this does not recurse into the operator.
                return Equals(left, right);
            }

            /// <summary>
            ///     Inequality operator.
            /// </summary>
            ///
            /// <param name="left">  The left operand. </param>
            /// <param name="right"> The right operand. </param>
            ///
            /// <returns> True if the parameters are not considered equivalent. </returns>
            public static bool operator !=(ActionWeakDecorator<T1, T2> left, ActionWeakDecorator<T1, T2> right)
            {
                return !Equals(left, right);
            }
        }
    }
}
