/*
 * Value storage that keeps values in memory only: SetValue does nothing, so changes still raise
 * Changed but are written nowhere.
 */
namespace Common.ViewModels.ValueStorage
{
    public class DummyStorage<TValue> : ValueStorageBase<TValue>
    {
        private DummyStorage(TValue initialValue) : base(initialValue)
        {
        }

        protected override void SetValue(TValue value)
        {
        }

        public static DummyStorage<TValue> Create(TValue initialValue) => new DummyStorage<TValue>(initialValue);
    }
}
