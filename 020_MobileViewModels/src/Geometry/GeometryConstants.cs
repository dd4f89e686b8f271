/*
 * Holds the shared geometry Epsilon constant, set to 0.0001.
 */
namespace Mobile.ViewModels.Geometry
{
    public static class GeometryConstants
    {
        public const double Epsilon = 0.0001;
    }
}
