/*
 * Holds two fixed preset lists, one general and one for symbols measured in ounces, and exposes
 * two shared instances, Standard and VWap. The static constructor wraps each instance in a Lazy,
 * so its arrays are built only on first access. Each list is in ascending order.
 * PredefinedVolumeValuesFactory relies on that when it compares the last entry with the maximum
 * allowed volume. PredefinedVolumeValuesFactory picks OzVolumes or Volumes from the symbol's
 * measurement units.
 */
namespace Common.ViewModels.Orders.Volume
{
    using System.Collections.Generic;
    using System.Linq;

    public class PredefinedSizeValues
    {
        public readonly IEnumerable<decimal> OzVolumes;
        public readonly IEnumerable<decimal> Volumes;

        static PredefinedSizeValues()
        {
            // Lazy's default mode runs each factory delegate at most once, even when several
            // threads read Standard or VWap at the same moment.
            _lazyStandardValues = new System.Lazy<PredefinedSizeValues>(() => new PredefinedSizeValues(GetStandardVolumes(), GetStandardOzVolumes()));
            _lazyVwapValues = new System.Lazy<PredefinedSizeValues>(() => new PredefinedSizeValues(GetVwapVolumes(), GetVwapOzVolumes()));
        }
        private PredefinedSizeValues(IEnumerable<decimal> volumes, IEnumerable<decimal> ozVolumes)
        {
            Volumes = volumes;
            OzVolumes = ozVolumes;
        }

        public static PredefinedSizeValues Standard => _lazyStandardValues.Value;

        public static PredefinedSizeValues VWap => _lazyVwapValues.Value;

        private static IEnumerable<decimal> GetStandardVolumes()
        {
            return new[]
            {
                .01m, .02m, .03m, .04m, .05m, .06m, .07m, .08m, .09m,
                .1m, .2m, .3m, .4m, .5m, .6m, .7m, .8m, .9m,
                1m, 2m, 3m, 4m, 5m, 6m, 7m, 8m, 9m,
                10m, 20m, 30m, 40m, 50m, 60m, 70m, 80m, 90m,
                100m, 200m, 300m, 400m, 500m,
                1000m, 5000m, 10000m, 20000m, 30000m, 40000m,
                50000m, 60000m, 70000m, 80000m, 90000m,
                100000m, 200000m, 300000m, 400000m, 500000m,
                600000m, 700000m, 800000m, 900000m,
                1000000m, 2000000m, 3000000m, 4000000m, 5000000m,
                10000000m, 25000000m, 50000000m, 100000000m
            };
        }

        public static IEnumerable<decimal> GetStandardStakes()
        {
            // Each standard volume is divided by 100. For example, 0.01 becomes 0.0001 and
            // 100000000 becomes 1000000. The sequence is deferred and is rebuilt from a fresh
            // array on every call, not stored on an instance.
            return GetStandardVolumes().Select(value => value / 100);
        }

        private static IEnumerable<decimal> GetStandardOzVolumes()
        {
            // The entry 30000 has no m suffix, so it is an int literal that converts implicitly to
            // the same decimal value.
            return new[]
            {
                1m, 5m, 10m, 20m, 30m, 40m, 50m, 60m, 70m, 80m, 90m,
                100m, 200m, 300m, 500m, 1000m, 2000m, 5000m, 10000m,
                20000m, 30000, 40000m, 50000m, 75000m, 100000m, 500000m
            };
        }

        private static IEnumerable<decimal> GetVwapVolumes()
        {
            return new[]
            {
                100000m, 250000m, 500000m, 750000m, 1000000m,
                1500000m, 2000000m, 3000000m, 4000000m, 5000000m, 10000000m, 25000000m
            };
        }

        private static IEnumerable<decimal> GetVwapOzVolumes()
        {
            return new[]
            {
                100m, 250m, 500m, 750m, 1000m, 2000m, 3000m, 5000m,
                10000m, 20000m, 30000m, 50000m, 100000m
            };
        }

        private static readonly System.Lazy<PredefinedSizeValues> _lazyStandardValues;
        private static readonly System.Lazy<PredefinedSizeValues> _lazyVwapValues;
    }
}
