using Common.Domain.Equality;
using Core.Container.Attributes;

namespace Common.Domain.ProfileManagement
{
    /// <summary>
    /// RegistrationData carries no values of its own yet, so any two non-null copies are equal;
    /// null handling comes from Equaler.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IRegistrationDataEqualer), typeof(IEqualer<RegistrationData>))]
    public class RegistrationDataEqualer : Equaler<RegistrationData>, IRegistrationDataEqualer
    {
        protected override bool AreValuesEqual(RegistrationData x, RegistrationData y)
        {
            return true;
        }
    }
}
