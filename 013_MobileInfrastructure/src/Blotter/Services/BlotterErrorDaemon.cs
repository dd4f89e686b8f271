/*
 * Turns error responses on the main CId connection into a single nullable error code exposed
 * through ErrorCodeValueSource. Every ProtoErrorRes received sets the code, and codes not mapped
 * in GetErrorCode set it to null. The code is cleared whenever the filter repository or the item
 * repository starts loading, or when the connection manager becomes not ready. Construction and
 * disposal assert the main thread.
 */
using System;
using Common.Domain.CId.Authentication;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.CId;
using Mobile.Domain.Blotter.Filter;
using Mobile.ViewModels.Blotter;

namespace Mobile.Infrastructure.Blotter.Services
{
    [Export(InstanceKind.Single, "Blotter", typeof (IBlotterErrorDaemon))]
    public class BlotterErrorDaemon : IBlotterErrorDaemon
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BlotterErrorDaemon");

        private readonly IBlotterFilterRepository _blotterFilterRepository;
        private readonly Domain.Blotter.IBlotterItemRepository _blotterItemRepository;
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IDisposable _errorResponseRegistration;
        /// <summary>
        /// Null means there is no error code; it starts as null.
        /// </summary>
        private readonly VariableValueSource<int?> _errorCodeValueSource = new VariableValueSource<int?>(null);

        public BlotterErrorDaemon(
            ICIdMainConnectionManager cIdMainConnectionManager,
            IBlotterFilterRepository blotterFilterRepository,
            Domain.Blotter.IBlotterItemRepository blotterItemRepository)
        {
            ThreadAssert.IsMain();

            _cIdMainConnectionManager = cIdMainConnectionManager;
            _blotterFilterRepository = blotterFilterRepository;
            _blotterItemRepository = blotterItemRepository;
            _errorResponseRegistration =
                _cIdMainConnectionManager.RegisterCallback<ProtoErrorRes>(OnProtoErrorRes);

            _cIdMainConnectionManager.NotReady += OnCIdMainConnectionManagerNotReady;
            _blotterFilterRepository.IsLoadingChanged += OnBlotterFilterRepositoryIsLoadingChanged;
            _blotterItemRepository.IsLoadingChanged += OnBlotterItemRepositoryIsLoadingChanged;
            _logger.Info("BlotterErrorDaemon started");
        }

        public IValueSource<int?> ErrorCodeValueSource => _errorCodeValueSource;

        /// <summary>
        /// Only the switch into loading clears the error; finishing a load leaves the current code
        /// as it is.
        /// </summary>
        private void OnBlotterFilterRepositoryIsLoadingChanged()
        {
            if (_blotterFilterRepository.IsLoading)
                ResetError();
        }

        private void OnBlotterItemRepositoryIsLoadingChanged()
        {
            if (_blotterItemRepository.IsLoading)
                ResetError();
        }

        private void OnCIdMainConnectionManagerNotReady() => ResetError();

        private void ResetError() => _errorCodeValueSource.SetValue(null);

        /// <summary>
        /// Any error response on the connection overwrites the current code, including with null
        /// when the server code is not mapped.
        /// </summary>
        private void OnProtoErrorRes(ProtoErrorRes protoErrorRes, string cmdId)
        {
            int? errorCode = GetErrorCode(protoErrorRes);
            _errorCodeValueSource.SetValue(errorCode);
            _logger.Info($"Error code is set to {errorCode}");
        }

        /// <summary>
        /// Maps server error code strings to the numbers published through ErrorCodeValueSource;
        /// for example, BLOTTER_FILTER_NOT_FOUND gives 9.
        /// </summary>
        private int? GetErrorCode(ProtoErrorRes protoErrorRes)
        {
            switch (protoErrorRes.ErrorCode)
            {
                case "BLOTTER_CONNECTION_IS_NOT_POSSIBLE":
                    return 3;
                case "CANT_ROUTE_REQUEST":
                    // CANT_ROUTE_REQUEST maps to 5 only with exactly this description; any other
                    // description breaks out of the switch and returns null.
                    if (protoErrorRes.Description == "No connection to BT") return 5;
                    break;
                case "BLOTTER_CLIENT_NOT_AUTHENTICATED":
                    return 7;
                case "BLOTTER_OPERATION_NOT_ALLOWED":
                    return 8;
                case "BLOTTER_FILTER_NOT_FOUND":
                    return 9;
                case "BLOTTER_INCORRECT_PARAMETER":
                    return 10;
            }

            return null;
        }

        /// <summary>
        /// Removes every subscription made in the constructor, so error responses and loading
        /// changes no longer update the code.
        /// </summary>
        public void Dispose()
        {
            ThreadAssert.IsMain();

            _cIdMainConnectionManager.NotReady -= OnCIdMainConnectionManagerNotReady;
            _blotterFilterRepository.IsLoadingChanged -= OnBlotterFilterRepositoryIsLoadingChanged;
            _blotterItemRepository.IsLoadingChanged -= OnBlotterItemRepositoryIsLoadingChanged;
            _errorResponseRegistration.Dispose();
            _logger.Info("BlotterErrorDaemon disposed");
        }
    }
}
