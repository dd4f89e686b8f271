/*
 * Custom equality test for two values; T is contravariant.
 */
namespace Common.Domain.Equality
{
    public interface IEqualer<in T>
    {
        bool AreEqual(T x, T y);
    }
}
