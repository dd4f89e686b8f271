/*
 * Receives a required dictionary of Branch parameters keyed by string.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Conversion
{
    public interface IBranchParametersListener
    {
        void OnBranchParametersReceived([NotNull] IDictionary<string, object> data);
    }
}
