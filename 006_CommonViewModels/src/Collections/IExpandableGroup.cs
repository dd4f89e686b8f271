/*
 * Expandable group contracts: a non-generic expanded flag, plus a covariant generic version that
 * adds items and an expansion change event.
 */
using System;
using System.Collections.Generic;

namespace Common.ViewModels.Collections
{
    public interface IExpandableGroup
    {
        bool IsExpanded { get; }
    }

    public interface IExpandableGroup<out T> : IExpandableGroup
    {
        IEnumerable<T> Items { get; }
        event Action<IExpandableGroup<T>> IsExpandedChanged;
    }
}
