using System;

namespace Common.Domain.ValueSources
{
    public interface IDisposableValueSource<out TValue> : IValueSource<TValue>, IDisposable
    {
    }
}
