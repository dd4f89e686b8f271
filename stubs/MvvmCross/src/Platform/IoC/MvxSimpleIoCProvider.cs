// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Platform.IoC
{
    /// <summary>
    /// A plain resolver of registered single instances, for a setup that has no container of its own.
    /// </summary>
    public class MvxSimpleIoCProvider : IMvxIoCProvider
    {
        private readonly Dictionary<Type, object> _singletons = new Dictionary<Type, object>();

        public void RegisterSingleton<T>(T instance) where T : class
        {
            lock (_singletons)
            {
                _singletons[typeof(T)] = instance;
            }
        }

        public T Resolve<T>() where T : class
        {
            lock (_singletons)
            {
                if (_singletons.TryGetValue(typeof(T), out var instance))
                {
                    return (T)instance;
                }
            }

            throw new InvalidOperationException("Nothing is registered for " + typeof(T).FullName + ".");
        }
    }
}
