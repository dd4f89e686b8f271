/*
 * Loads GUI settings over a given connection as a cancellable promise with a plain result.
 */
using Common.Domain.CId;
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;

namespace Common.Infrastructure.Server.Connection.CId.GuiSettings;

public interface IGuiSettingsLoader
{
    IPromise<PromiseResult> LoadAsync(ICIdConnection connection, IPublicCancellationToken publicCancellationToken);
}
