/*
 * Queue with a fixed maximum size, an item snapshot, enqueue, dequeue and clear.
 */
namespace Core.Framework.Extension.Collections
{
	public interface IFixedSizeQueue<T>
	{
		int MaxSize { get; }
		int Count { get; }
		bool IsFull { get; }

		bool Any();

		T[] GetItems();

		void Enqueue(T value);

		T Dequeue();

		void Clear();
	}
}
