/*
 * Two connection speed states, slow and normal.
 */
namespace Common.Domain.Connection
{
    public enum ConnectionSpeed
    {
        Slow,
        Normal
    }
}
