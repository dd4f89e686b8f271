/*
 * Adds indicator display metadata to algo metadata: lines, clouds, levels and a scale precision,
 * plus settable video, overlay flag, group and short name.
 */
using Common.Indicators.Attributes;
using System.Collections.Generic;

namespace Mobile.CrossDomain.Metadata
{
    public interface IIndicatorMetadata : IAlgoMetadata
    {
        IEnumerable<LineMetadata> Lines { get; }
        
        IEnumerable<CloudMetadata> Clouds { get; }
        
        VideoMetadata Video { get; set; }
        
        /// <summary>
        /// Nullable, so an indicator can have no scale precision at all.
        /// </summary>
        int? ScalePrecision { get; }
        
        IEnumerable<double> Levels { get; }
        
        bool IsOverlay { get; set; }
        
        IndicatorGroupType Group { get; set; }
        
        string ShortName { get; set; }
    }
}
