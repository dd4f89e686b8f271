/*
 * UI-thread message pairing an added indicator's metadata with its instance data; subscribers
 * register for this concrete type.
 */
using Core.Framework.Extension.System;
using Mobile.CrossDomain.Metadata;

namespace Mobile.ViewModels.Chart.ChartDispatcher.Messages.ToUIThread
{
    public class IndicatorAddedMessage : IToUIThreadMessage
    {
        public IndicatorData IndicatorData { get; }
        public IIndicatorMetadata IndicatorMetadata { get; }

        public IndicatorAddedMessage(IIndicatorMetadata metadata, IndicatorData indicatorData)
        {
            IndicatorMetadata = metadata;
            IndicatorData = indicatorData;
        }
    }
}
