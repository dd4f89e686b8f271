/*
 * Builds a parameters provider from loose values and picks the implementation by count. One to
 * three values use the generic ParametersProvider classes, which keep each value in its own typed
 * field. Four to seven values, and the Parameter array overload, box every value into a
 * BoxedParameterHolder and use ArrayParametersProvider. Every value is tagged with the static
 * generic type at the call site, not its runtime type, so a string passed as object is found only
 * by a request for object. The auto factories call these overloads with their invocation
 * arguments.
 */
using Core.Container.Extensions;

namespace Core.Container.Registration.ResolutionContext.Parameters
{
    public class ParametersProviderFactory
    {
        /// <summary>
        /// With a single value only one type can match, so the lookup is a single comparison.
        /// </summary>
        public static IParametersProvider Create<TParameter>(TParameter parameter)
        {
            return new ParametersProvider<TParameter>(parameter);
        }

        /// <summary>
        /// The two- and three-value overloads keep values in typed fields, so value types are not
        /// boxed until they are read through the provider.
        /// </summary>
        public static IParametersProvider Create<TParameter1, TParameter2>(TParameter1 parameter1, TParameter2 parameter2)
        {
            return new ParametersProvider<TParameter1, TParameter2>(parameter1, parameter2);
        }

        public static IParametersProvider Create<TParameter1, TParameter2, TParameter3>(
            TParameter1 parameter1,
            TParameter2 parameter2,
            TParameter3 parameter3)
        {
            return new ParametersProvider<TParameter1, TParameter2, TParameter3>(parameter1, parameter2, parameter3);
        }

        public static IParametersProvider Create<TParameter1, TParameter2, TParameter3, TParameter4>(
            TParameter1 parameter1,
            TParameter2 parameter2,
            TParameter3 parameter3,
            TParameter4 parameter4)
        {
            // Each holder records typeof of its generic argument, so lookup order follows argument
            // order and the first of any duplicate types wins.
            return new ArrayParametersProvider(
                new BoxedParameterHolder(typeof(TParameter1), parameter1),
                new BoxedParameterHolder(typeof(TParameter2), parameter2),
                new BoxedParameterHolder(typeof(TParameter3), parameter3),
                new BoxedParameterHolder(typeof(TParameter4), parameter4)
            );
        }

        public static IParametersProvider Create<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5>(
            TParameter1 parameter1,
            TParameter2 parameter2,
            TParameter3 parameter3,
            TParameter4 parameter4,
            TParameter5 parameter5)
        {
            return new ArrayParametersProvider(
                new BoxedParameterHolder(typeof(TParameter1), parameter1),
                new BoxedParameterHolder(typeof(TParameter2), parameter2),
                new BoxedParameterHolder(typeof(TParameter3), parameter3),
                new BoxedParameterHolder(typeof(TParameter4), parameter4),
                new BoxedParameterHolder(typeof(TParameter5), parameter5)
            );
        }

        public static IParametersProvider Create<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TParameter6>(
            TParameter1 parameter1,
            TParameter2 parameter2,
            TParameter3 parameter3,
            TParameter4 parameter4,
            TParameter5 parameter5,
            TParameter6 parameter6)
        {
            return new ArrayParametersProvider(
                new BoxedParameterHolder(typeof(TParameter1), parameter1),
                new BoxedParameterHolder(typeof(TParameter2), parameter2),
                new BoxedParameterHolder(typeof(TParameter3), parameter3),
                new BoxedParameterHolder(typeof(TParameter4), parameter4),
                new BoxedParameterHolder(typeof(TParameter5), parameter5),
                new BoxedParameterHolder(typeof(TParameter6), parameter6)
            );
        }

        public static IParametersProvider Create<TParameter1, TParameter2, TParameter3, TParameter4, TParameter5, TParameter6, TParameter7>(
            TParameter1 parameter1,
            TParameter2 parameter2,
            TParameter3 parameter3,
            TParameter4 parameter4,
            TParameter5 parameter5,
            TParameter6 parameter6,
            TParameter7 parameter7) 
        {
            // Seven is the highest fixed count; callers with more values can pass a Parameter
            // array to the last overload.
            return new ArrayParametersProvider(
                new BoxedParameterHolder(typeof(TParameter1), parameter1),
                new BoxedParameterHolder(typeof(TParameter2), parameter2),
                new BoxedParameterHolder(typeof(TParameter3), parameter3),
                new BoxedParameterHolder(typeof(TParameter4), parameter4),
                new BoxedParameterHolder(typeof(TParameter5), parameter5),
                new BoxedParameterHolder(typeof(TParameter6), parameter6),
                new BoxedParameterHolder(typeof(TParameter7), parameter7)
            );
        }

        public static IParametersProvider Create(params Parameter[] parameters)
        {
            // Converts each Parameter into a holder, keeping its stated ParameterType and Value.
            // No filter is passed to SelectArray, so the result keeps the same length and order.
            // An empty array gives a provider that never resolves anything.
            return new ArrayParametersProvider(parameters.SelectArray(parameter => new BoxedParameterHolder(parameter.ParameterType, parameter.Value)));
        }
    }
}
