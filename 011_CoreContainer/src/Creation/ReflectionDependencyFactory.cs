/*
 * Creates instances of a type through reflection, using its single public constructor and
 * resolving each constructor parameter type from the context. The constructor lookup runs lazily
 * on the first Create, or eagerly through Build. Its result is cached in the instance fields, so
 * later calls skip reflection.
 */
using System;
using System.Reflection;
using Core.Container.Build;
using Core.Container.Extensions;

namespace Core.Container.Creation
{
    public class ReflectionDependencyFactory : IDependencyFactory, IBuildable
    {
        private bool _constructorFound;
        private readonly Type _type;
        private static readonly Type[] _emptyConstructorParameters = new Type[0];
        private Type[] _constructorParameters;

        public ReflectionDependencyFactory(Type type)
        {
            _type = type;
        }

        public object Create(IComponentContext resolutionContext)
        {
            EnsureConstructorFound();
            // With parameters, each parameter type is resolved in declaration order and the
            // resulting array is passed to Activator, which picks the matching constructor.
            return _constructorParameters.Length > 0
                ? Activator.CreateInstance(_type, _constructorParameters.SelectArray(resolutionContext.Resolve))
                : Activator.CreateInstance(_type);
        }

        private void EnsureConstructorFound()
        {
            if(_constructorFound)
            {
                return;
            }

            var constructors = _type.GetConstructors();
            // Zero or several public constructors are rejected because the factory cannot choose
            // among them.
            if (constructors.Length != 1)
            {
                throw new InvalidOperationException(
                    $"Type created with {nameof(ReflectionDependencyFactory)} must have exactly one public constructor. " +
                    $"But {_type.Name} has {constructors.Length}. " +
                    "To avoid this error either leave one constructor or register it with lamda.");
            }

            var constructorParameters = constructors[0].GetParameters();
            _constructorParameters = constructorParameters.Length == 0 
                ? _emptyConstructorParameters 
                : constructorParameters.SelectArray((ParameterInfo info) => info.ParameterType);
            _constructorFound = true;
        }

        public void Build()
        {
            EnsureConstructorFound();
        }
    }
}
