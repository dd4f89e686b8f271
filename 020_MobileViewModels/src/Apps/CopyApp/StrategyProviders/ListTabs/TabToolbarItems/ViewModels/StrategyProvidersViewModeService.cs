/*
 * Holds the card-or-list layout choice in the memento and notifies subscribers when it flips.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs.TabToolbarItems.ViewModels
{
	/// <summary>
	/// Single, so every switcher shares one layout value and one change event.
	/// </summary>
	[Export(InstanceKind.Single, "Copy", typeof(IStrategyProvidersViewModeService))]
	public class StrategyProvidersViewModeService : IStrategyProvidersViewModeService
	{
		private readonly StrategyProvidersViewModeMemento _memento;

		public event Action UseCardChanged;

		public StrategyProvidersViewModeService(StrategyProvidersViewModeMemento memento)
		{
			_memento = memento;
		}

		/// <summary>
		/// Flips the value: if UseCard is true, one call makes it false and raises UseCardChanged
		/// once.
		/// </summary>
		public void Switch()
		{
			UseCard = !UseCard;
		}

		public bool UseCard
		{
			get => _memento.UseCard;
			// Private setter, so Switch is the only way to change the value; the change is written
			// to the memento before the event fires.
			private set
			{
				_memento.UseCard = value;
				UseCardChanged.Raise();
			}
		}
	}
}
