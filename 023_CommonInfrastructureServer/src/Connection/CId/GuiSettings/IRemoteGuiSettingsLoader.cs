/*
 * Fetches the remote GUI settings version and the settings themselves as separate cancellable
 * promises. It raises GuiSettingsLoadingFailed as an event with no arguments.
 */
using System;
using System.Threading;
using Common.Domain.Promises;
using Common.Infrastructure.Server.GuiSettings;

namespace Common.Infrastructure.Server.Connection.CId.GuiSettings;

public interface IRemoteGuiSettingsLoader
{
    IPromise<GetSettingsVersionResult> GetVersionAsync(CancellationToken cancellationToken);
    IPromise<GetSettingsResult>        GetSettingsAsync(CancellationToken cancellationToken);

    event Action GuiSettingsLoadingFailed;
}
