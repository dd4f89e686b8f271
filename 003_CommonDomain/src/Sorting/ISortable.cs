/*
 * Sort keys for an item: a decimal number and a name.
 */
namespace Common.Domain.Sorting
{
    public interface ISortable
    {
        decimal SortingNumber { get; }

        string SortingName { get; }
    }
}
