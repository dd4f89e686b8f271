/*
 * Country record with an id, a name, Alpha2 and Alpha3 codes and a phone list.
 */
namespace Common.Domain.Repositories.Countries
{
    public interface ICountry
    {
        long Id { get; }
        string Name { get; }
        string Alpha2 { get; }
        string Alpha3 { get; }
        string[] Phones { get; }
    }
}
