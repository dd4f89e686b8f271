/*
 * Builds a new IBlotterFilter from a partial request and the current filter.
 */
namespace Mobile.Domain.Blotter.Filter.Update
{
    public interface IPartialUpdateRequestToBlotterFilterTranslator
    {
        IBlotterFilter ToFilter(IPartialUpdateFilterRequest request, IBlotterFilter currentFilter);
    }
}
