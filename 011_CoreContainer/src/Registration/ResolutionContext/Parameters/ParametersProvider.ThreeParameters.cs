/*
 * Holds three typed values and returns the one whose generic type argument exactly equals the
 * requested type. Otherwise it reports false with null.
 */
using System;
using System.Collections.Generic;

namespace Core.Container.Registration.ResolutionContext.Parameters
{
    public class ParametersProvider<TParameter1,TParameter2,TParameter3> : IParametersProvider
    {
        private readonly TParameter1 _parameter1;
        private readonly TParameter2 _parameter2;
        private readonly TParameter3 _parameter3;

        public ParametersProvider(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3)
        {
            _parameter1 = parameter1;
            _parameter2 = parameter2;
            _parameter3 = parameter3;
        }

        public bool TryResolveParameter(Type parameterType, out object parameter)
        {
            // Checks run in order, so when two type arguments are the same type the earlier value
            // wins. For example, with <int,int,string> a request for int returns the first value.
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
            if(parameterType == typeof(TParameter3))
            {
                parameter =  _parameter3;
                return true;
            }
            parameter = null;
            return false;
        }

        public IEnumerable<Parameter> GetAllParameters()
        {
            // Lazily yields every value with its type argument, in declaration order, including
            // duplicates and nulls, each time the sequence is enumerated.
            yield return new Parameter(typeof(TParameter1), _parameter1);
            yield return new Parameter(typeof(TParameter2), _parameter2);
            yield return new Parameter(typeof(TParameter3), _parameter3);
        }
    }
}
