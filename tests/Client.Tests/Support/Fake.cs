/*
 * Builds a runtime implementation of interface T with DispatchProxy, which logs every call's
 * method name and arguments and answers with the handler's result or with a default made from the
 * return type. Instances must come from Create, because the handler is set on the proxy after it
 * is made. Instance casts the proxy to T for the code under test, and tests read the logged
 * arguments back with CallsOf. The call log is guarded by a lock, so calls arriving on several
 * threads and reads made meanwhile don't race.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Client.Tests.Support
{
    /// <summary>
    /// An interface stand-in that records its calls and answers with the handler's value, or with
    /// an empty value: completed tasks, zero and null.
    /// </summary>
    public class Fake<T> : DispatchProxy where T : class
    {
        private readonly List<(string Name, object[] Args)> _calls = new List<(string Name, object[] Args)>();
        private Func<MethodInfo, object[], object> _handler;

        public T Instance => (T)(object)this;

        public static Fake<T> Create(Func<MethodInfo, object[], object> handler = null)
        {
            var fake = (Fake<T>)(object)DispatchProxy.Create<T, Fake<T>>();
            fake._handler = handler;
            return fake;
        }

        public IReadOnlyList<object[]> CallsOf(string methodName)
        {
            lock (_calls)
            {
                // The matches are copied into a new list inside the lock, so the caller holds a
                // snapshot that later calls don't change.
                return _calls.Where(call => call.Name == methodName).Select(call => call.Args).ToList();
            }
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            lock (_calls)
            {
                _calls.Add((targetMethod.Name, args));
            }

            // A handler returning null falls through to the empty value, so a handler need only
            // answer the methods it cares about.
            return _handler?.Invoke(targetMethod, args) ?? EmptyValueOf(targetMethod.ReturnType);
        }

        private static object EmptyValueOf(Type type)
        {
            if (type == typeof(void))
            {
                return null;
            }

            if (type == typeof(Task))
            {
                return Task.CompletedTask;
            }

            // For Task<TResult>, Task.FromResult is built by reflection with the empty value of
            // TResult: Task<int> completes with 0, Task<string> with null.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
            {
                var resultType = type.GetGenericArguments()[0];
                return typeof(Task).GetMethod(nameof(Task.FromResult))
                    .MakeGenericMethod(resultType)
                    .Invoke(null, new[] { EmptyValueOf(resultType) });
            }

            // Value types get their parameterless instance, for example 0 for int or false for
            // bool.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
