/*
 * Two-value counterpart of the three-value provider. It returns the value whose type argument
 * exactly equals the requested type, otherwise false with null.
 */
using System;
using System.Collections.Generic;

namespace Core.Container.Registration.ResolutionContext.Parameters
{
    public class ParametersProvider<TParameter1,TParameter2> : IParametersProvider
    {
        private readonly TParameter1 _parameter1;
        private readonly TParameter2 _parameter2;

        public ParametersProvider(TParameter1 parameter1, TParameter2 parameter2)
        {
            _parameter1 = parameter1;
            _parameter2 = parameter2;
        }

        public bool TryResolveParameter(Type parameterType, out object parameter)
        {
            // TParameter1 is checked first, so if both type arguments are the same type, lookup
            // can never return the second value.
            if(parameterType == typeof(TParameter1))
            {
                parameter =  _parameter1;
                return true;
            }
            if(parameterType == typeof(TParameter2))
            {
                parameter =  _parameter2;
                return true;
            }
            parameter = null;
            return false;
        }

        public IEnumerable<Parameter> GetAllParameters()
        {
            // Yields both values lazily, even when their types coincide.
            yield return new Parameter(typeof(TParameter1), _parameter1);
            yield return new Parameter(typeof(TParameter2), _parameter2);
        }
    }
}
