/*
 * Creates a journal item from a message string.
 */
namespace Common.Domain.Journal
{
    public interface IJournalItemFactory
    {
        IJournalItem Create(string message);
    }
}
