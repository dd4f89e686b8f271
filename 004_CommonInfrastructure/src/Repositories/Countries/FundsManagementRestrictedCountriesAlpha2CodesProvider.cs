/*
 * Supplies the fixed set of seven alpha-2 codes that the funds management filter excludes. Editing
 * this array changes which countries the funds management repository omits.
 */
using System.Collections.Generic;
using Core.Container.Attributes;

namespace Common.Infrastructure.Repositories.Countries
{
    [Export(InstanceKind.Single, typeof(IFundsManagementRestrictedCountriesAlpha2CodesProvider))]
    public class FundsManagementRestrictedCountriesAlpha2CodesProvider : IFundsManagementRestrictedCountriesAlpha2CodesProvider
    {
        public IEnumerable<string> RestrictedAlpha2Codes { get; } = new[]
        {
            "US",
            "UM",
            "IR",
            "KP",
            "LY",
            "PS",
            "SY"
        };
    }
}
