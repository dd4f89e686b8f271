/*
 * Converts a domain blotter filter into a mutable one, and a mutable filter into a partial update
 * request.
 */
using Mobile.Domain.Blotter.Filter;
using Mobile.Domain.Blotter.Filter.Update;

namespace Mobile.ViewModels.Blotter.Filter;

public interface IMutableFilterFactory
{
	IMutableFilter ToMutable(IBlotterFilter domainFilter);
	IPartialUpdateFilterRequest ToUpdateRequest(IMutableFilter mutableFilter);
}
