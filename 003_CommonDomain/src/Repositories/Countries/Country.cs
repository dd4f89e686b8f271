/*
 * Holds one country's id, name, two- and three-letter codes and phone entries, all set in the
 * constructor; the phones array is stored as passed, not copied.
 */
namespace Common.Domain.Repositories.Countries
{
    public class Country : ICountry
    {
        public Country(long id, string name, string alpha2, string alpha3, string[] phones)
        {
            this.Id = id;
            this.Name = name;
            this.Alpha2 = alpha2;
            this.Alpha3 = alpha3;
            this.Phones = phones;
        }

        public long Id { get; }

        public string Name { get; }

        public string Alpha2 { get; }

        public string Alpha3 { get; }

        public string[] Phones { get; }
    }
}
