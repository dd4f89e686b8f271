/*
 * An immutable location holding a latitude, a longitude and a city name, set once with no range
 * checks.
 */
namespace Mobile.ViewModels.Blotter.Items.PellaroLogin
{
    public class MapCoordinate
    {
        public MapCoordinate(double latitude, double longitude, string city)
        {
            Latitude = latitude;
            Longitude = longitude;
            City = city;
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public string City { get; }
    }
}
