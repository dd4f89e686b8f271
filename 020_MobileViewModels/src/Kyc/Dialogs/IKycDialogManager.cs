/*
 * Interface that declares no members; implementers are known only by this type.
 */
namespace Mobile.ViewModels.Kyc.Dialogs
{
    public interface IKycDialogManager
    {
    }
}
