/*
 * Holds a growable list of struct values that reads as a default value outside its bounds and can
 * be written at any index, padding with that default to reach it. Writes go through the indexer
 * and the insert, add and replace methods. Those without the Silent prefix raise ValueChanged with
 * the first affected index, or AllValuesChanged for whole-series rewrites; Silent methods change
 * the list without any event. Most mutators first pass the thread kind fixed at construction to
 * the thread assertion. The constructor is protected, so only subclasses create series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.TestInstrumentation;

// ReSharper disable once CheckNamespace
namespace Common.Domain.DataSeries
{
    public class WritableDataSeries<TValue> : MemoryTrackingObject where TValue : struct
    {
        #region Fields and Properties

        private readonly TValue _defaultValue;
        private readonly string _identity;
        private readonly ThreadKind _threadKind;

        private string _name;

        private List<TValue> _data = new List<TValue>();

        public List<TValue> Data
        {
            get => _data;
            private set => _data = value;
        }

        public string Identity => _identity;

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public int Count => Data.Count;

        /// <summary>
        /// On an empty series Count - 1 is -1, so this returns the default value rather than
        /// throwing.
        /// </summary>
        public TValue LastValue => this[Count - 1];

        public TValue this[int index]
        {
            get 
            {
                if (index < 0 || index >= Data.Count)
                {
                    return _defaultValue;
                }
                return Data[index];
            }
            set
            {
                // Pads with defaults so that index exists: with Count 3 and index 5, three
                // defaults are added, giving Count 6. The padding itself raises no event.
                AdjustSize(index);

                // Writing a value equal to the current one is a no-op, so no ValueChanged fires.
                if (Data[index].Equals(value))
                {
                    return;
                }

                Data[index] = value; 
                ValueChanged.Raise(this, index);
            }
        }

        #endregion

        #region Events

        public event Action<WritableDataSeries<TValue>> AllValuesChanged;
        public event Action<WritableDataSeries<TValue>, int> ValueChanged;

        #endregion

        protected WritableDataSeries(string identity, TValue defaultValue, ThreadKind threadKind = ThreadKind.Main)
        {
            ThreadAssert.AlwaysThreadIs(threadKind);

            _threadKind = threadKind;
            _identity = identity;
            _defaultValue = defaultValue;
        }

        public bool IsEmpty(int index)
        {
            if (index < 0 || index >= Data.Count)
            {
                return true;
            }
            // A slot holding the default value counts as empty, the same as an index outside the
            // list.
            TValue @default = _defaultValue;
            return (@default.Equals(Data[index]));
        }
        public void ReplaceData(int startIndex, TValue[] newArray)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            AdjustSize(startIndex + newArray.Length);
            // Replace keeps only the first startIndex old values followed by the new array, so
            // anything after them is dropped: with Count 10, startIndex 4 and three new values,
            // the result has Count 7.
            Data = Replace(Data.ToArray(), newArray, startIndex).ToList();
            AllValuesChanged.Raise(this);
        }

        private static T[] Replace<T>(T[] source, T[] newArray, int startIndex)
        {

            T[] output = new T[startIndex + newArray.Length];
            Array.Copy(source, output, startIndex);
            Array.Copy(newArray, 0, output, startIndex, newArray.Length);

            return output;
        }

        public void Insert(int index, TValue value)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            Data.Insert(index, value);

            ValueChanged.Raise(this, index);
        }

        public void InsertRange(IEnumerable<TValue> values)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            Data.InsertRange(0, values);

            ValueChanged.Raise(this, 0);
        }

        public void SilentInsertRange(IEnumerable<TValue> values)
        {
            SilentInsertRange(0, values);
        }

        public void AddRange(TValue[] values)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            if (values.Length == 0)
            {
                return;
            }

            Data.AddRange(values);

            // Reports the first appended position: with Count 5, adding 3 values raises index 5.
            ValueChanged.Raise(this, Count - values.Length);
        }

        public void SilentAddRange(IEnumerable<TValue> values)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            Data.AddRange(values);
        }

        public void SilentInsert(int index, TValue value)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            Data.Insert(index, value);
        }

        public void SilentInsertRange(int index, IEnumerable<TValue> value)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            if (index == 0)
            {
                // At index 0 the new values become a fresh list with the old items appended after
                // them, so Data then refers to a different List; callers holding the earlier
                // reference keep the old list.
                var oldData = Data;
                Data = value.ToList();
                Data.AddRange(oldData);
                return;
            }
            Data.InsertRange(index, value);
        }

        private void AdjustSize(int index)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            // Adds just enough defaults to make index valid; an index already inside the list adds
            // none.
            var count = Math.Max(0, index - Data.Count + 1);
            Data.AddRange(Enumerable.Repeat(_defaultValue, count));
        }

        public void ClearData()
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            Data.Clear();
            AllValuesChanged.Raise(this);
        }

        public void RaiseAllValuesChanged()
        {
            AllValuesChanged.Raise(this);
        }

        public TValue[] GetData(int startIndex = 0)
        {
            ThreadAssert.AlwaysThreadIs(_threadKind);

            // A start past the end yields an empty array, and a negative start returns every
            // value.
            return Data.Skip(startIndex).ToArray();
        }
    }
}
