/*
 * Convenience layer over IComponentContext: typed overloads turn the generic argument into
 * typeof(T), call the Type-based Resolve or ResolveAll and cast the result, while Parameter
 * overloads first wrap their arguments in an IParametersProvider from ParametersProviderFactory.
 * The Create overloads either resolve T directly or resolve a registered IFactory for the argument
 * types and pass the arguments to it.
 */
using System;
using Core.Container.Extensions;
using Core.Container.Registration.ResolutionContext.Parameters;

namespace Core.Container
{
	public static class ComponentContextExtensions
	{
		public static object Resolve(this IComponentContext componentContext, Type serviceType, Parameter parameter)
		{
			return componentContext.Resolve(serviceType, ParametersProviderFactory.Create(parameter));
		}

		public static object Resolve(this IComponentContext componentContext, Type serviceType, params Parameter[] parameters)
		{
			return componentContext.Resolve(serviceType, ParametersProviderFactory.Create(parameters));
		}

		public static T Resolve<T>(this IComponentContext componentContext)
		{
			// The cast throws InvalidCastException when a non-null resolved object is not a T.
			return (T)componentContext.Resolve(typeof(T));
		}

		public static T Resolve<T>(this IComponentContext componentContext, IParametersProvider parameterProvider)
		{
			return (T)componentContext.Resolve(typeof(T), parameterProvider);
		}

		public static T Resolve<T>(this IComponentContext componentContext, Parameter parameter)
		{
			return (T)componentContext.Resolve(typeof(T), parameter);
		}

		public static T[] ResolveAll<T>(this IComponentContext componentContext)
		{
			return componentContext.ResolveAll(typeof(T)).SelectArray(o => (T)o);
		}

		public static T Resolve<T>(this IComponentContext componentContext, params Parameter[] parameters)
		{
			return (T)componentContext.Resolve(typeof(T), parameters);
		}

		public static T Create<T>(this IComponentContext componentContext)
		{
			return componentContext.Resolve<T>();
		}

		public static T Create<TParameter, T>(this IComponentContext componentContext, TParameter parameter)
		{
			// Needs an IFactory<TParameter, T> that the context can resolve; the argument goes to
			// that factory, not to the container as a Parameter.
			return componentContext.Resolve<IFactory<TParameter, T>>().Create(parameter);
		}

		public static T Create<TParameter1, TParameter2, T>(this IComponentContext componentContext, TParameter1 parameter1, TParameter2 parameter2)
		{
			return componentContext.Resolve<IFactory<TParameter1, TParameter2, T>>().Create(parameter1, parameter2);
		}
	}
}
