/*
 * Feeds indicator series data arriving through the message exchanger into a chart source. The
 * subscription to update messages starts in the constructor, so Initialize must supply the chart
 * source before any update arrives; each update is forwarded with its series identity, start index
 * and values. Load sends a load request for one identity, accepting as its response only an update
 * message carrying that same identity. Dispose removes the subscription.
 */
using System;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.MarketApi;

namespace Mobile.CrossDomain.MarketApi.IndicatorSeries
{
    public class SmallIncomingIndicatorSeriesController : ISmallIncomingIndicatorSeriesController, IDisposable
    {
        #region Fields

        private readonly IMessageExchanger _messageExchanger;
        private ISmallChartSource _chartSource;

        #endregion

        #region Construction

        public SmallIncomingIndicatorSeriesController(IMessageExchanger messageExchanger)
        {
            _messageExchanger = messageExchanger;
            _messageExchanger.Subscribe<UpdatedIncomingIndicatorSeriesDataMessage>(OnUpdatedData);
        }

        #endregion

        #region Events

        private void OnUpdatedData(UpdatedIncomingIndicatorSeriesDataMessage message)
        {
            // Relies on Initialize having been called; until then _chartSource is null.
            _chartSource.HandleIncomingIndicatorSeriesUpdate(message.IndicatorSeriesIdentity, message.StartIndex, message.Values);
        }

        #endregion

        #region Methods

        public void Initialize(ISmallChartSource smallChartSource)
        {
            _chartSource = smallChartSource;
        }

        public void Load(string indicatorSeriesIdentity)
        {
            _messageExchanger.SendMessageWithResponse<LoadIncomingIndicatorSeriesMessage, UpdatedIncomingIndicatorSeriesDataMessage>(
                new LoadIncomingIndicatorSeriesMessage
                {
                    IndicatorSeriesIdentity = indicatorSeriesIdentity
                },
                message => message.IndicatorSeriesIdentity.Equals(indicatorSeriesIdentity));
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            _messageExchanger.Unsubscribe<UpdatedIncomingIndicatorSeriesDataMessage>(OnUpdatedData);
        }

        #endregion
    }
}
