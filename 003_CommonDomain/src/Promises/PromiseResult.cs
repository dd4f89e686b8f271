/*
 * Base result carried by every promise: an immutable success flag, with shared Success and Failure
 * instances for results that carry nothing else.
 */
using Common.Domain.TestInstrumentation;

namespace Common.Domain.Promises
{
    public class PromiseResult : MemoryTrackingObject
    {
        public static readonly PromiseResult Success = new PromiseResult(true);
        public static readonly PromiseResult Failure = new PromiseResult(false);

        public bool Succeed { get; }

        public PromiseResult(bool succeed)
        {
            Succeed = succeed;
        }

        public override string ToString()
        {
            return $"Succeed: {Succeed}";
        }
    }
}
