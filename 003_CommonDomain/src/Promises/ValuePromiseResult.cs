/*
 * Factory helpers letting callers write ValuePromiseResult.Success(value); Fail carries
 * default(T), such as null or 0.
 */
namespace Common.Domain.Promises
{
    public static class ValuePromiseResult
    {
        public static ValuePromiseResult<T> Success<T>(T value)
        {
            return new ValuePromiseResult<T>(true, value);
        }

        public static ValuePromiseResult<T> Fail<T>()
        {
            return new ValuePromiseResult<T>(false, default(T));
        }
    }
}
