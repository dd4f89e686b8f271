/*
 * Which asset a minimum commission is stated in.
 */
namespace Common.Domain.Symbols
{
    public enum MinCommissionType
    {
        Asset,
        QuoteAsset
    }
}
