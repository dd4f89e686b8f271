/*
 * Gives tick volume at each bar as a percent change from the bar Periods back. With 150 now and
 * 100 fourteen bars earlier, the result is 50.
 */
using System;
using Common.Indicators.Attributes;
using dorlaTor.API;
using dorlaTor.API.Indicators;

namespace Common.Indicators
{
    /// <summary>
    /// Percent change of volume over Periods bars.
    /// </summary>
    [Indicator("Volume Rate of Change", IsOverlay = false)]
    [Group(IndicatorGroupType.Volume)]
    [ShortName("VROC")]
    [System.Runtime.InteropServices.Guid("9e79630f-945c-4cd3-85df-25ae9e144de8")]
    public class VolumeROCIndicator : Indicator, VolumeROC
    {
        [Parameter("Periods", DefaultValue = 14, MinValue = 1)]
        public int Periods { get; set; }

        [Output("Main")]
        public IndicatorDataSeries Result { get; set; }

        public override void Calculate(int index)
        {
            var past = Bars.TickVolumes[index - Periods];
            // A zero earlier volume yields NaN instead of a division by zero, which leaves a gap
            // in the output.
            Result[index] = past == 0 ? double.NaN : (Bars.TickVolumes[index] - past) / past * 100;
        }
    }
}
