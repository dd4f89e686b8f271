/*
 * Caches the agreements the CId server says still need confirmation, and sends confirmations back.
 * A singular async operation does the loading. It starts in the constructor when the CId main
 * connection is already ready, and again on every Ready event after the cached list and
 * confirmation flag are cleared. NotReady only drops IsReady. The base class is created for the
 * main thread, and Dispose detaches both connection handlers before disposing the operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.AgreementConfirmation;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.AgreementConfirmation;
using Common.Domain.Async;
using Common.Domain.CId.Authentication;
using Common.Infrastructure.Extensions;

namespace Mobile.Infrastructure.AgreementConfirm
{
  [Export(InstanceKind.Single, typeof(IAgreementConfirmationRepository))]
  public sealed class AgreementConfirmationRepository : ReadyStatusProviderBase, IAgreementConfirmationRepository
  {
    private readonly IBuildConfiguration _buildConfiguration;
    private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
    private readonly ISingularAsyncOperation _singularAsyncOperation;

    /// <summary>
    /// Once true, GetAgreementsForConfirmation leaves CTraderEula out of its result; the flag is
    /// reset on each Ready.
    /// </summary>
    private bool _isEulaConfirmed;
    /// <summary>
    /// Starts empty, so reads made before the first successful load return no agreements.
    /// </summary>
    private AgreementType[] _agreementsForConfirmation = Array.Empty<AgreementType>();

    public AgreementConfirmationRepository(
      ICIdMainConnectionManager cIdMainConnectionManager,
      ISingularAsyncOperationFactory singularAsyncOperationFactory,
      IBuildConfiguration buildConfiguration) 
      : base(ThreadKind.Main)
    {
      _cIdMainConnectionManager = cIdMainConnectionManager;
      _buildConfiguration = buildConfiguration;

      _singularAsyncOperation = singularAsyncOperationFactory.Create(LoadAgreementsForConfirmationIfNeeded);
      _cIdMainConnectionManager.Ready += OnConnectionManagerReady;
      _cIdMainConnectionManager.NotReady += OnConnectionManagerNotReady;

      if (_cIdMainConnectionManager.IsReady)
      {
        _singularAsyncOperation.Start();
      }
    }

    public async Task ConfirmAgreementAsync(AgreementType agreementType, IPublicCancellationToken cancellationToken)
    {
      var args = new ProtoCIDSetAgreementConfirmationReq
      {
        AgreementType = agreementType.ToProto()
      };

      // A connection that is not ready ends the call with no request and no Confirmed event. The
      // task completes normally, just as it does after a failed response.
      if (!_cIdMainConnectionManager.IsReady)
      {
        return;
      }

      if ((await _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDSetAgreementConfirmationRes>(
        args,
        cancellationToken)).Succeed)
      {
        _isEulaConfirmed = true;
        Confirmed.Raise();
      }
    }

    public IEnumerable<AgreementType> GetAgreementsForConfirmation()
    {
      if (!_isEulaConfirmed)
      {
        IEnumerable<AgreementType> eulaConfirmed = _agreementsForConfirmation;

        return eulaConfirmed;
      }

      return _agreementsForConfirmation.Except(AgreementType.CTraderEula);
    }

    public event Action Confirmed;

    public void Dispose()
    {
      _cIdMainConnectionManager.Ready -= OnConnectionManagerReady;
      _cIdMainConnectionManager.NotReady -= OnConnectionManagerNotReady;

      _singularAsyncOperation.Dispose();
    }

    private void OnConnectionManagerNotReady()
    {
      IsReady = false;
    }

    private void OnConnectionManagerReady()
    {
      // Clearing before the reload means readers see no agreements until the new response arrives,
      // rather than the previous session's list.
      _agreementsForConfirmation = Array.Empty<AgreementType>();
      _isEulaConfirmed = false;

      _singularAsyncOperation.Start();
    }

    private async Task LoadAgreementsForConfirmationIfNeeded(IPublicCancellationToken publicCancellationToken)
    {
      // Builds that need no confirmation report not ready and send no request, so the list stays
      // empty.
      if (!_buildConfiguration.AgreementNeedConfirm)
      {
        IsReady = false;

        return;
      }

      var res = await _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDAgreementConfirmationListRes>(new ProtoCIDAgreementConfirmationListReq(), publicCancellationToken);
      // A failed response leaves IsReady and the list as they were, and nothing in this class
      // retries the load.
      if (res.Succeed)
      {
        _agreementsForConfirmation = res.Response.AgreementType.SelectArray(a => a.ToDomain());
        IsReady = true;
      }
    }
  }
}
