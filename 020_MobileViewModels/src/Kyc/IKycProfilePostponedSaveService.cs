/*
 * Exposes one call, PostponedSave, for a postponed profile save.
 */
namespace Mobile.ViewModels.Kyc
{
    public interface IKycProfilePostponedSaveService
    {
        void PostponedSave();
    }
}
