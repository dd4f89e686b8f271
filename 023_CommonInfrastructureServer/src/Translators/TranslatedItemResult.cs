using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Translators
{
    /// <summary>
    /// Promise result which consists of translated item of the given type.
    /// </summary>
    /// <typeparam name="T">Type of the translated item.</typeparam>
    public class TranslatedItemResult<T> : PromiseResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TranslatedItemResult{T}"/> class.
        /// </summary>
        /// <param name="succeed">Whether the synchronization was success.</param>
        /// <param name="item">Translated item.</param>
        public TranslatedItemResult(bool succeed, T item) : base(succeed)
        {
            Item = item;
        }

        /// <summary>
        /// Translated item.
        /// </summary>
        public T Item { get; }

        /// <summary>
        /// Shortcut for a successful result; failures are built through the constructor.
        /// </summary>
        public static TranslatedItemResult<T> CreateSuccess(T item)
        {
            return new TranslatedItemResult<T>(true, item);
        }
    }
}
