/*
 * Pairs a value stored as object with its declared type, which lookups match against instead of
 * the runtime type.
 */
using System;

namespace Core.Container.Registration.ResolutionContext.Parameters
{
    public struct BoxedParameterHolder
    {
        public object Parameter;
        public Type ParameterType;

        public BoxedParameterHolder(Type parameterType, object parameter)
        {
            Parameter = parameter;
            ParameterType = parameterType;
        }
    }
}
