/*
 * Holds two independent crosshair models, Prime and Measure, created once and never replaced.
 */
namespace Mobile.Domain.Chart.Crosshair
{
    public class CrosshairToolModel : ICrosshairToolModel
    {
        public CrosshairToolModel()
        {
            Prime = new CrosshairModel();
            Measure = new CrosshairModel();
        }

        public ICrosshairModel Prime { get; }
        public ICrosshairModel Measure { get; }
    }
}
