using Common.Domain.ProfileManagement.Enums;
using Common.Domain.ValueSources;

namespace Common.ViewModels.FluidOnBoarding.Ribbon
{
    /// <summary>
    /// Status of the KYC profile; null until the profile is ready.
    /// </summary>
    public interface IProfileStatusValueSource : IValueSourcePerDependency<Status?>
    {
    }
}
