/*
 * A root memento holding one item per long user id, plus an optional DefaultItem. Items starts as
 * an empty dictionary, never null.
 */
using System.Collections.Generic;
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Persistence
{
    public class PerPellaroMementoBase<T> : IRootMemento where T : class
    {
        public T DefaultItem { get; set; }

        public Dictionary<long, T> Items { get; set; } = new Dictionary<long, T>();
    }
}
