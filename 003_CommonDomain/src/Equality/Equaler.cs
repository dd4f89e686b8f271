/*
 * Base for null-aware equality: subclasses compare two non-null values, and AreEqual handles nulls
 * first.
 */
namespace Common.Domain.Equality
{
    public abstract class Equaler<T> : IEqualer<T>
        where T : class
    {
        protected abstract bool AreValuesEqual(T x, T y);

        public bool AreEqual(T x, T y)
        {
            // If either value is null, they are equal only when both are null, so AreValuesEqual
            // never receives null.
            if (y == null || x == null)
                return y == x;

            return AreValuesEqual(x, y);
        }
    }
}
