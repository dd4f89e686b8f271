using System;
using System.Collections.Generic;

namespace Core.Container.Registration.ResolutionContext.Parameters
{
    /// <summary>
    /// Values passed into one resolution, found by exact type.
    /// </summary>
    public interface IParametersProvider
    {
        bool TryResolveParameter(Type parameterType, out object parameter);

        IEnumerable<Parameter> GetAllParameters();
    }
}
