/*
 * Schedules a calculated field's Refresh on the main-thread dispatcher, which is resolved from the
 * global resolver on every call, at high priority and with the caller's cancellation token.
 */
using System.Threading;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;

namespace Common.ViewModels.Extensions;

public static class CalculatedFieldExtensions
{
    public static void RefreshInMainThread<T>([NotNull] this ICalculatedField<T> calculatedField, CancellationToken cancellationToken)
    {
        Resolver.Instance.Resolve<IMainThreadDispatcher>().ExecuteAsync(calculatedField.Refresh, DispatcherPriority.High, cancellationToken);
    }
}
