namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// A message whose money amounts are integers scaled by 10^MoneyDigits.
    /// </summary>
    public interface IProtoMoneyDigits
    {
        uint MoneyDigits { get; }
    }
}
