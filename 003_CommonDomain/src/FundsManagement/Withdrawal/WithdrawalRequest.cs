namespace Common.Domain.FundsManagement.Withdrawal
{
    /// <summary>
    /// A request of the client to withdraw funds, kept on the server as a profile transaction. The
    /// type names the document kind whose preference keys IProfileKeysProvider gives.
    /// </summary>
    public class WithdrawalRequest
    {
    }
}
