/*
 * Supplies caller-given values, each tagged with a declared type, for requests of exactly that
 * type. The factory uses it for four or more values and for Parameter arrays.
 */
using System;
using System.Collections.Generic;
using Core.Container.Extensions;

namespace Core.Container.Registration.ResolutionContext.Parameters
{

    public class ArrayParametersProvider : IParametersProvider
    {
        private readonly BoxedParameterHolder[] _boxedParameterHolders;

        public ArrayParametersProvider(params BoxedParameterHolder[] boxedParameterHolders)
        {
            _boxedParameterHolders = boxedParameterHolders;
        }

        public bool TryResolveParameter(Type parameterType, out object parameter)
        {
            // Matching uses exact type equality in array order. A base or interface type therefore
            // does not match, and when types are duplicated the first holder wins.
            foreach (var t in _boxedParameterHolders)
            {
                if(parameterType == t.ParameterType)
                {
                    parameter =  t.Parameter;
                    return true;
                }
            }

            parameter = null;
            return false;
        }

        public IEnumerable<Parameter> GetAllParameters()
        {
            return _boxedParameterHolders.SelectArray(holder => new Parameter(holder.ParameterType, holder.Parameter));
        }
    }
}
