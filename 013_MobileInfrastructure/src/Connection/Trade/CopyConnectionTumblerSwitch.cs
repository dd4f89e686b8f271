/*
 * Turns the copy connection off by disconnecting it, when it is not already Disconnected, and then
 * suspending its auto-login. It turns the connection back on only by resuming auto-login. The
 * switch is exported under the contract name Copy.
 */
using Common.Domain.Connection;
using Core.Container.Attributes;
using Mobile.Infrastructure.Connection.Copy;

namespace Mobile.Infrastructure.Connection.Trade
{
  [Export(InstanceKind.Single, "Copy", typeof(ICopyConnectionTumblerSwitch))]
  public class CopyConnectionTumblerSwitch : ICopyConnectionTumblerSwitch
  {
    private readonly ICopyAutoLoginService _copyAutoLoginService;
    private readonly ICopyConnectionManager _copyConnectionManager;

    public CopyConnectionTumblerSwitch(ICopyAutoLoginService copyAutoLoginService,
      ICopyConnectionManager copyConnectionManager)
    {
      _copyAutoLoginService = copyAutoLoginService;
      _copyConnectionManager = copyConnectionManager;
    }

    public void TurnOn()
    {
      _copyAutoLoginService.Resume();
    }

    public void TurnOff(DisconnectReason disconnectReason)
    {
      if (_copyConnectionManager.ConnectionState != Common.Domain.CId.CIdMainConnectionState.Disconnected)
      {
        _copyConnectionManager.Disconnect();
      }

      _copyAutoLoginService.Suspend();
    }
  }
}
