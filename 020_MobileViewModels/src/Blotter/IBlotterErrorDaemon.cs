/*
 * Publishes the blotter error code as a value source of nullable int.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Blotter;

public interface IBlotterErrorDaemon
{
	IValueSource<int?> ErrorCodeValueSource { get; }
}
