namespace Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss
{
    public partial class MaxEquityStopLossValueSource
    {
        /// <summary>
        /// Drops the sources of the previous follower and, when the provider is ready and has a
        /// follower, creates new ones for it. The value is invalidated in both cases.
        /// </summary>
        private void RecreateEquityValueSourceIfPossible()
        {
            DisposeFollowerEquityValueSource();
            DisposeFollowerCurrencyDigitsValueSource();

            var follower = _followerProvider.IsReady ? _followerProvider.Item : null;
            if (follower != null)
            {
                _equityValueSource = _followerEquityValueSourceFactory.Create(follower);
                _equityValueSource.Invalidated += Invalidate;
                _currencyDigitsValueSource = _followerCurrencyDigitsValueSourceFactory.Create(follower);
                _currencyDigitsValueSource.Invalidated += Invalidate;
            }

            Invalidate();
        }

        private void DisposeFollowerEquityValueSource()
        {
            if (_equityValueSource == null)
            {
                return;
            }

            _equityValueSource.Invalidated -= Invalidate;
            _equityValueSource.Dispose();
            _equityValueSource = null;
        }

        private void DisposeFollowerCurrencyDigitsValueSource()
        {
            if (_currencyDigitsValueSource == null)
            {
                return;
            }

            _currencyDigitsValueSource.Invalidated -= Invalidate;
            _currencyDigitsValueSource.Dispose();
            _currencyDigitsValueSource = null;
        }
    }
}
