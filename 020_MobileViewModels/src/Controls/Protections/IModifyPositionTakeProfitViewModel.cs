namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// Take profit editor for an open position.
    /// </summary>
    public interface IModifyPositionTakeProfitViewModel : IModifyPositionProtectionViewModel
    {
    }
}
