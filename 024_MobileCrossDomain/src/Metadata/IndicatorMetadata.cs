using System;
using System.Collections.Generic;
using Common.Indicators.Attributes;
using dorlaTor.API;

namespace Mobile.CrossDomain.Metadata
{
    /// <summary>
    /// Metadata of an indicator type: its output lines, clouds, levels and where it is drawn.
    /// </summary>
    [Serializable]
    public class IndicatorMetadata : AlgoMetadata, IIndicatorMetadata
    {
        public IndicatorMetadata(string name, string timeZone, AccessRights accessRights,
            IEnumerable<ParameterMetadata> parameters, IEnumerable<LineMetadata> lines, IEnumerable<CloudMetadata> clouds,
            int? scalePrecision, IEnumerable<double> levels, bool isOverlay,
            string typeFullName, string typeAssemblyName, Guid typeGuid, IEnumerable<AttributeMetadata> customAttributes)
            : base(name, timeZone, accessRights, parameters, typeFullName, typeAssemblyName, typeGuid, customAttributes)
        {
            Lines = lines;
            Clouds = clouds;
            ScalePrecision = scalePrecision;
            Levels = levels;
            IsOverlay = isOverlay;
        }

        public IEnumerable<LineMetadata> Lines { get; }

        public IEnumerable<CloudMetadata> Clouds { get; }

        public VideoMetadata Video { get; set; }

        public int? ScalePrecision { get; }

        public IEnumerable<double> Levels { get; }

        public bool IsOverlay { get; set; }

        public IndicatorGroupType Group { get; set; }

        public string ShortName { get; set; }

        /// <summary>
        /// UTC ticks of the last time the user picked this indicator; 0 when it was never picked.
        /// </summary>
        public long LastAccessTimestamp { get; set; }
    }
}
