/*
 * Derives the allowed-request stage from the communicator's readiness plus four load flags that
 * callers set as each load finishes. The constructor subscribes to IsReadyChanged and evaluates
 * once. Every Set*Loaded method records its flag and re-evaluates, so UpdateStatus is the only
 * place Status is decided. Losing readiness drops straight back to RequestsDisabled and clears all
 * flags, so each load must be reported again once readiness returns. Dispose detaches the handler.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Domain.Copy;
using System;
using Common.Domain.Extensions;

namespace Mobile.Infrastructure.Copy
{
    /// <summary>
    /// Tracks a fixed sequence of social-trading loads: RequestsDisabled, then FilteredStrategiesRequestsAllowed,
    /// then FollowersRequestsAllowed, then AllRequestsAllowed. It moves forward as the matching loads report
    /// completion.
    /// </summary>
    [Export(InstanceKind.Single, "Copy", typeof(ICopyAvailableRequestsStatusReader), typeof(ICopyAvailableRequestsStatusService))]
    public class CopyAvailableRequestsStatusService : ICopyAvailableRequestsStatusService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CopyAvailableRequestsStatusService));
        private readonly ICopyCommunicator _copyCommunicator;
        /// <summary>
        /// Load flags, reset together by ClearFlags whenever the communicator is not ready.
        /// </summary>
        private bool _filteredStrategiesLoaded;
        private bool _followersLoaded;
        private bool _plantStatusListLoaded;
        private bool _roiLoaded;
        private AvailableStatus _status;

        public CopyAvailableRequestsStatusService(ICopyCommunicator copyCommunicator)
        {
            _copyCommunicator = copyCommunicator;

            _copyCommunicator.IsReadyChanged += UpdateStatus;

            // Evaluates immediately, so a communicator that is already ready lets the status
            // advance without waiting for the first IsReadyChanged.
            UpdateStatus();
        }

        public AvailableStatus Status
        {
            get => _status;
            private set
            {
                // StatusChanged fires only on a real transition, so repeated evaluations at the
                // same stage stay silent.
                if (_status == value)
                    return;

                _status = value;

                StatusChanged?.Invoke();
            }
        }

        public event Action StatusChanged;

        public void SetFilteredStrategiesLoaded()
        {
            _filteredStrategiesLoaded = true;
            UpdateStatus();
            
            // Logged after UpdateStatus, so the message shows the stage reached by this load.
            _logger.Info($"Filtered strategies are loaded, Status = {Status}");
        }

        public void SetRoiLoaded()
        {
            _roiLoaded = true;
            UpdateStatus();
            
            _logger.Info($"Roi are loaded, Status = {Status}");
        }

        public void SetFollowersLoaded()
        {
            _followersLoaded = true;
            UpdateStatus();
            
            _logger.Info($"Followers are loaded, Status = {Status}");
        }

        public void SetPlantStatusesLoaded()
        {
            _plantStatusListLoaded = true;
            UpdateStatus();
            
            _logger.Info($"Plant statuses are loaded, Status = {Status}");
        }

        /// <summary>
        /// Each call advances at most one stage. Flags set early are kept, but they only take
        /// effect on a later call. If followers load before ROI does, the status stops at
        /// FollowersRequestsAllowed until another notification arrives. AllRequestsAllowed stays put until the
        /// communicator stops being ready.
        /// </summary>
        private void UpdateStatus()
        {
            if (_copyCommunicator.IsNotReady())
            {
                Status = AvailableStatus.RequestsDisabled;
                // Status is reset before the flags are cleared, so the ClearFlags log line already
                // reports RequestsDisabled.
                ClearFlags();

                return;
            }

            switch (Status)
            {
                case AvailableStatus.RequestsDisabled:
                    if (_copyCommunicator.IsReady)
                        Status = AvailableStatus.FilteredStrategiesRequestsAllowed;

                    break;

                // Example: at this stage SetFilteredStrategiesLoaded alone leaves the status
                // unchanged; a later SetRoiLoaded finds both flags set and moves to
                // FollowersRequestsAllowed.
                case AvailableStatus.FilteredStrategiesRequestsAllowed:
                    if (_filteredStrategiesLoaded && _roiLoaded)
                        Status = AvailableStatus.FollowersRequestsAllowed;

                    break;

                case AvailableStatus.FollowersRequestsAllowed:
                    if (_followersLoaded && _plantStatusListLoaded)
                        Status = AvailableStatus.AllRequestsAllowed;

                    break;
            }
        }

        private void ClearFlags()
        {
            _filteredStrategiesLoaded = false;
            _roiLoaded = false;
            _followersLoaded = false;
            _plantStatusListLoaded = false;

            _logger.Info($"All flags are cleared, Status = {Status}");
        }

        public void Dispose()
        {
            // Without detaching, the communicator keeps a reference to this instance and would
            // keep calling UpdateStatus on it.
            _copyCommunicator.IsReadyChanged -= UpdateStatus;
        }
    }
}
