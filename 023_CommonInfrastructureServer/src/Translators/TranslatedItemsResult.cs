using System.Collections.Generic;
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Translators
{
    /// <summary>
    /// Promise result which consists of set of translated items of the given type.
    /// </summary>
    /// <typeparam name="T">Type of the translated item.</typeparam>
    public class TranslatedItemsResult<T> : PromiseResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TranslatedItemsResult{T}"/> class.
        /// </summary>
        /// <param name="succeed">Whether the synchronization was success.</param>
        /// <param name="items">Set of translated items.</param>
        public TranslatedItemsResult(bool succeed, IReadOnlyCollection<T> items) : base(succeed)
        {
            Items = items;
        }

        /// <summary>
        /// Set of translated items.
        /// </summary>
        public IReadOnlyCollection<T> Items { get; }

        /// <summary>
        /// Shortcut for a successful result. Failed results built elsewhere carry null Items, so
        /// callers check success before reading them.
        /// </summary>
        public static TranslatedItemsResult<T> CreateSuccess(IReadOnlyCollection<T> items)
        {
            return new TranslatedItemsResult<T>(true, items);
        }
    }
}
