/*
 * Holds one named group of indicator item view models for the add-indicator list. It exposes the
 * array it was given as its expandable items and starts expanded or collapsed as the caller chose.
 */
using System.Collections.Generic;
using Common.ViewModels.Collections;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public class AddIndicatorGroupViewModel : ExpandableViewModelBase<IIndicatorItemViewModelBase>, IAddIndicatorGroupViewModel
    {
        readonly IIndicatorItemViewModelBase[] _items;

        public AddIndicatorGroupViewModel(string name, bool isExpanded, IIndicatorItemViewModelBase[] items,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(mobileRelayCommandFactory)
        {
            _items = items;
            Name = name;
            IsExpanded = isExpanded;
        }

        public override IEnumerable<IIndicatorItemViewModelBase> Items => _items;

        public string Name { get; }

        /// <summary>
        /// The group owns its items, so each one is disposed before the base class is disposed.
        /// </summary>
        public override void Dispose()
        {
            _items.DisposeAll();
            base.Dispose();
        }
    }
}
