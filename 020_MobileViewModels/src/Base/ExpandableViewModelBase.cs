/*
 * Base for a group view model whose items can be expanded or collapsed. ToggleIsExpandedCommand
 * flips IsExpanded, and each real change raises both the property-change notification and
 * IsExpandedChanged with the group as its argument.
 */
using System;
using System.Collections.Generic;
using Common.ViewModels.Collections;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Base
{
	public abstract class ExpandableViewModelBase<T> : ViewModel, IExpandableGroup<T>
	{
		private bool _isExpanded;

		protected ExpandableViewModelBase(IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			ToggleIsExpandedCommand = mobileRelayCommandFactory.Create(ToggleIsExpanded);
		}

		public abstract IEnumerable<T> Items { get; }

		public IMobileCommand ToggleIsExpandedCommand { get; }
		public bool IsExpanded
		{
			get { return _isExpanded; }
			protected set
			{
				// Setting the current value again raises neither notification.
				if (_isExpanded == value)
					return;

				_isExpanded = value;
				RaisePropertyChanged(() => IsExpanded);
				IsExpandedChanged.Raise(this);
			}
		}

		public event Action<IExpandableGroup<T>> IsExpandedChanged;

		private void ToggleIsExpanded()
		{
			IsExpanded = !IsExpanded;
		}

		/// <summary>
		/// Subclasses that override this should call the base so the toggle command is disposed.
		/// </summary>
		public virtual void Dispose()
		{
			ToggleIsExpandedCommand.Dispose();
		}
	}
}
