/*
 * Holds one shared search on/off flag for the "Copy" scope and notifies subscribers whenever it is
 * set.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.Search
{
	[Export(InstanceKind.Single, "Copy", typeof(IStrategySearchModeService))]
	public class StrategySearchModeService : IStrategySearchModeService
	{
		private bool _isOn;

		public bool IsOn
		{
			get => _isOn;
			set
			{
				// The event is raised on every assignment, even when the value does not change, so
				// setting true twice notifies twice.
				_isOn = value;
				SearchToggled.Raise();
			}
		}

		public event Action SearchToggled;
	}
}
