/*
 * Kinds of refer menu entry: none, a simple share, or a referral program.
 */
namespace Mobile.ViewModels.Navigation.Items.Refer
{
    public enum ReferMenuType
    {
        None,
        SimpleShare,
        ReferralProgram
    }
}
