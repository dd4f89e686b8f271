namespace Core.GuiSettings.Model.FundsManagement
{
    /// <summary>
    /// Where a withdrawal is requested.
    /// </summary>
    public class RequestWithdrawal
    {
        public string Url { get; set; }
    }
}
