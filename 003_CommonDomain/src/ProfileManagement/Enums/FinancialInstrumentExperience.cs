/*
 * Instrument experience answers, with All and None as values 4 and 5.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum FinancialInstrumentExperience
    {
        Stocks,
        Currencies,
        Indices,
        Commodities,
        All,
        None
    }
}
