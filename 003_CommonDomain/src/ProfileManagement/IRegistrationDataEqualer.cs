using Common.Domain.Equality;

namespace Common.Domain.ProfileManagement
{
    /// <summary>
    /// Tells whether two copies of the registration details hold the same values.
    /// </summary>
    public interface IRegistrationDataEqualer : IEqualer<RegistrationData>
    {
    }
}
