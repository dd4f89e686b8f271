/*
 * Holds the currently selected strategy provider and forwards its change signals. Updated fires
 * when a different provider is assigned and whenever the held provider raises its own Updated. The
 * subscription follows the value, so only one provider is hooked at a time.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    using System;
    using Common.Domain;
    using Mobile.Domain.Copy.StrategyProviders;
    using Core.Framework.Extension.Extensions;

    public sealed class StrategyContext : IStrategyContext
    {
        #region Properties

        public IStrategyProvider Value
        {
            get => _value;
            set
            {
                // Assigning the same instance again is ignored, which avoids a duplicate handler
                // and an extra event.
                if (ReferenceEquals(_value, value))
                {
                    return;
                }

                if (_value != null)
                {
                    _value.Updated -= OnUpdated;
                }

                _value = value;

                if (_value != null)
                {
                    _value.Updated += OnUpdated;
                }

                Updated.Raise();
            }
        }

        public event Action Updated;

        #endregion

        #region Methods

        private void OnUpdated()
            => Updated.Raise();

        /// <summary>
        /// Only unhooks the provider; Value keeps its reference.
        /// </summary>
        public void Dispose()
        {
            if (_value != null)
            {
                _value.Updated -= OnUpdated;
            }
        }

        #endregion

        #region Fields

        private IStrategyProvider _value;

        #endregion
    }
}
