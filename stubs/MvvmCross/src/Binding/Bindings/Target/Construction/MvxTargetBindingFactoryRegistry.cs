// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Reflection;

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    /// <summary>
    /// Finds the target binding for a target and a name: a custom binding registered for the
    /// target's type (the most derived type first, then its interfaces), else the target's property
    /// of that name (<see cref="MvxPropertyInfoTargetBinding"/>), else its event of that name bound
    /// to a command (<see cref="MvxEventNameTargetBinding"/>). The platform setup registers the
    /// platform's bindings in <see cref="Instance"/>.
    /// </summary>
    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly Dictionary<(Type, string), Func<object, IMvxTargetBinding>> _factories =
            new Dictionary<(Type, string), Func<object, IMvxTargetBinding>>();

        public static MvxTargetBindingFactoryRegistry Instance { get; } = new MvxTargetBindingFactoryRegistry();

        public void RegisterCustomBindingFactory<TTarget>(string targetName, Func<TTarget, IMvxTargetBinding> factory)
            where TTarget : class
        {
            lock (_factories)
            {
                _factories[(typeof(TTarget), targetName)] = target => factory((TTarget)target);
            }
        }

        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            binding = null;
            if (target == null || string.IsNullOrEmpty(targetName))
            {
                return false;
            }

            var factory = FindFactory(target.GetType(), targetName);
            if (factory != null)
            {
                binding = factory(target);
                return binding != null;
            }

            var property = FindProperty(target.GetType(), targetName);
            if (property != null)
            {
                binding = new MvxPropertyInfoTargetBinding(target, property);
                return true;
            }

            if (MvxEventSubscriber.FindEvent(target.GetType(), targetName) != null)
            {
                binding = new MvxEventNameTargetBinding(target, targetName);
                return true;
            }

            return false;
        }

        private Func<object, IMvxTargetBinding> FindFactory(Type targetType, string targetName)
        {
            lock (_factories)
            {
                for (var type = targetType; type != null; type = type.BaseType)
                {
                    if (_factories.TryGetValue((type, targetName), out var factory))
                    {
                        return factory;
                    }
                }

                foreach (var interfaceType in targetType.GetInterfaces())
                {
                    if (_factories.TryGetValue((interfaceType, targetName), out var factory))
                    {
                        return factory;
                    }
                }
            }

            return null;
        }

        private static PropertyInfo FindProperty(Type targetType, string name)
        {
            // The most derived declaration wins, so a property hidden with "new" is not ambiguous.
            for (var type = targetType; type != null; type = type.BaseType)
            {
                var property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.GetIndexParameters().Length == 0)
                {
                    return property;
                }
            }

            return targetType.GetInterfaces()
                .Select(i => i.GetProperty(name))
                .FirstOrDefault(p => p != null && p.GetIndexParameters().Length == 0);
        }
    }
}
