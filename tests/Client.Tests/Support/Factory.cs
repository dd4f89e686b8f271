using System;
using Core.Container;

namespace Client.Tests.Support
{
    /// <summary>
    /// A factory that creates through the function it is given, in the place of the factories the
    /// container makes.
    /// </summary>
    public sealed class Factory<T> : IFactory<T>
    {
        private readonly Func<T> _create;
        public Factory(Func<T> create) => _create = create;
        public T Create() => _create();
    }

    public sealed class Factory<T1, T> : IFactory<T1, T>
    {
        private readonly Func<T1, T> _create;
        public Factory(Func<T1, T> create) => _create = create;
        public T Create(T1 parameter) => _create(parameter);
    }

    public sealed class Factory<T1, T2, T> : IFactory<T1, T2, T>
    {
        private readonly Func<T1, T2, T> _create;
        public Factory(Func<T1, T2, T> create) => _create = create;
        public T Create(T1 parameter1, T2 parameter2) => _create(parameter1, parameter2);
    }
}
