/*
 * Single-method contract that receives a phone number through Update.
 */
namespace Mobile.ViewModels.CId.ProfileManagement
{
    public interface IProfilePhoneUpdateDaemon
    {
        void Update(string phoneNumber);
    }
}
