/*
 * Answers requests for single-dimension array types by building an ArrayServiceSource closed over
 * the element type. An array of T is therefore resolved as all registrations of T.
 */
using System;
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource.Dynamic.Array
{
    public class ArrayDynamicRegistrationSource : IDynamicRegistrationSource
    {
        public bool TryFindServiceSource(
            IDynamicRegistrationSearchContext searchContext,
            Type serviceType, 
            out IServiceSource serviceSource
            )
        {
            // Rank 1 excludes multidimensional arrays such as int[,], which fall through as not
            // handled. Jagged int[][] still matches, with element type int[].
            if (serviceType.IsArray && serviceType.GetArrayRank() == 1)
            {
                var elementType = serviceType.GetElementType();
                var serviceSourceType = _arrayServiceSourceGenericDefinition.MakeGenericType(elementType);
                serviceSource = (IServiceSource) Activator.CreateInstance(serviceSourceType);
                return true;
            }

            serviceSource = null;
            return false;
        }

        private static readonly Type _arrayServiceSourceGenericDefinition = typeof(ArrayServiceSource<>);
    }
}
