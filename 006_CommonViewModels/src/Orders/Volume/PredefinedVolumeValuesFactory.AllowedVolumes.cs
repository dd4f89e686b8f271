namespace Common.ViewModels.Orders.Volume
{
    using System.Collections.Generic;
    using System.Linq;
    using Common.Domain.Symbols;

    public partial class PredefinedVolumeValuesFactory
    {
        /// <summary>
        /// Keeps the predefined volumes the symbol accepts, in their ascending order, shifted by the
        /// delta and not above the maximum choice.
        /// </summary>
        private static decimal[] GetAllowedVolumes(IVolumeConstraints volumeConstraints, decimal? volumeDelta, IEnumerable<decimal> volumesFromPredefinedValues)
        {
            decimal maxVolume = CalculateMaxQuantity(volumeConstraints, volumeDelta);
            return volumesFromPredefinedValues
                .Where(volumeConstraints.IsVolumeValid)
                .Select(volume => UpdateQuantities(volume, volumeDelta))
                .Where(volume => volume <= maxVolume)
                .ToArray();
        }
    }
}
