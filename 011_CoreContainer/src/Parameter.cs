/*
 * Typed value supplied at resolve time; From uses the static T, so From<object>("x") gets
 * ParameterType object.
 */
using System;

namespace Core.Container
{
	public class Parameter
	{
		public Parameter(Type parameterType, object value)
		{
			ParameterType = parameterType;
			Value = value;
		}

		public Type ParameterType { get; }
		public object Value { get; }

		public static Parameter From<T>(T parameter)
		{
			return new Parameter(typeof(T), parameter);
		}
	}
}
