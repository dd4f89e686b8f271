/*
 * Tells the user when a symbol has been renamed and then reconnects with reason SymbolRenamed. The
 * rename handler detaches itself on entry and is attached again only from OnReconnected. Renames
 * reported while the dialog is open or the reconnect runs are therefore not handled. Dispose
 * detaches both handlers.
 */
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Common.Infrastructure.Connection.Reconnect;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Connection
{
  [Export(InstanceKind.Single, typeof(IMobileSymbolNameReconnectionSupervisor))]
  public class MobileSymbolNameReconnectionSupervisor : IMobileSymbolNameReconnectionSupervisor
  {
    private readonly ISymbolNameChangedProvider _symbolNameChangedProvider;
    private readonly IReconnectionService _reconnectionService;
    private readonly IDialogService _dialogService;

    public MobileSymbolNameReconnectionSupervisor(
      ISymbolNameChangedProvider symbolNameChangedProvider,
      IReconnectionService reconnectionService,
      IDialogService dialogService)
    {
      _symbolNameChangedProvider = symbolNameChangedProvider;
      _reconnectionService = reconnectionService;
      _dialogService = dialogService;
      _symbolNameChangedProvider.SymbolNameChanged += SymbolNameChangedProviderOnSymbolNameChanged;
    }

    private async void SymbolNameChangedProviderOnSymbolNameChanged(IEnumerable<SymbolNameChangedArg> symbolNameChangedArgs)
    {
      _symbolNameChangedProvider.SymbolNameChanged -= SymbolNameChangedProviderOnSymbolNameChanged;
      // The reconnect does not start until the message box task completes.
      await InformUser(symbolNameChangedArgs);
      // Reconnected is subscribed before Reconnect is called, so an event raised during that call
      // is not missed. OnReconnected then restores the rename subscription and removes itself.
      _reconnectionService.Reconnected += OnReconnected;
      _reconnectionService.Reconnect(DisconnectReason.SymbolRenamed);
    }

    private void OnReconnected()
    {
      _symbolNameChangedProvider.SymbolNameChanged += SymbolNameChangedProviderOnSymbolNameChanged;
      _reconnectionService.Reconnected -= OnReconnected;
    }

    private async Task InformUser(IEnumerable<SymbolNameChangedArg> symbolNameChangedArgs)
    {
      // Only the first rename is shown, with its old and new names filled into the localized
      // message; First throws on an empty sequence.
      var symbolNameChangedArg = symbolNameChangedArgs.First();
      await _dialogService.ShowMessageBoxAsync(null, string.Format(MobileStrings.MobileSymbolNameReconnectionSupervisor_Symbol__0__is_renamed_to__1,
        symbolNameChangedArg.OldSymbolName, symbolNameChangedArg.NewSymbolName), MobileStrings.OK, PublicCancellationToken.None);
    }

    public void Dispose()
    {
      _symbolNameChangedProvider.SymbolNameChanged -= SymbolNameChangedProviderOnSymbolNameChanged;
      _reconnectionService.Reconnected -= OnReconnected;
    }
  }
}
