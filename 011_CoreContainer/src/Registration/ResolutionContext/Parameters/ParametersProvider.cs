/*
 * Wraps one typed value and resolves it only for a request of exactly type TParameter. A request
 * for a subtype or interface misses and returns false with null.
 */
using System;
using System.Collections.Generic;

namespace Core.Container.Registration.ResolutionContext.Parameters
{

    public class ParametersProvider<TParameter> : IParametersProvider
    {
        private readonly TParameter _parameter;

        public ParametersProvider(TParameter parameter)
        {
            _parameter = parameter;
        }

        public bool TryResolveParameter(Type parameterType, out object parameter)
        {
            if(parameterType == typeof(TParameter))
            {
                parameter =  _parameter;
                return true;
            }
            parameter = null;
            return false;
        }

        public IEnumerable<Parameter> GetAllParameters()
        {
            // Yields the single value lazily each time the sequence is enumerated.
            yield return new Parameter(typeof(TParameter), _parameter);
        }
    }
}
