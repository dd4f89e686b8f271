namespace Common.Domain
{
/// <summary>
/// Whether an order fills at market or at a limit price.
/// </summary>
public enum DealType

{
    Market,
    Limit
}
}
