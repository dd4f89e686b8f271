namespace Common.Domain.Promises
{
    /// <summary>
    /// A promise result carrying a value; the value is default when the promise failed.
    /// </summary>
    public class ValuePromiseResult<T> : PromiseResult
    {
        public ValuePromiseResult(bool isSuccess, T value) : base(isSuccess)
        {
            Value = value;
        }

        public T Value { get; }

        public override string ToString()
        {
            return $"Succeed: {Succeed}, Value: {Value}";
        }
    }
}
