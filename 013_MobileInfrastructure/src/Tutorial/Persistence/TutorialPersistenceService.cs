/*
 * Exposes the tutorial memento's fields as properties that save whenever a value changes. Each
 * getter reads from the memento, which the Lazy creates on first access. Each setter returns early
 * when the value is unchanged. Otherwise it writes the memento field and starts SaveAsync without
 * awaiting it. SelectedSymbolForPosition is the only property that also raises an event, and it
 * does so after the save has been started.
 */
using System;
using Common.Domain;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;

namespace Mobile.Infrastructure.Tutorial.Persistence
{
	[Export(InstanceKind.Single, typeof(ITutorialPersistenceService))]
	public class TutorialPersistenceService : ITutorialPersistenceService
	{
		private readonly IPersistenceService _persistenceService;
		/// <summary>
		/// Because the memento is deferred, it is not built until a property is first read or
		/// written, not when this service is constructed.
		/// </summary>
		private readonly Lazy<TutorialMemento> _tutorialMementoLazy;
		private TutorialMemento TutorialMemento => _tutorialMementoLazy.Value;

		public TutorialPersistenceService(Lazy<TutorialMemento> tutorialMemento, IPersistenceService persistenceService)
		{
			// Construction must happen on the main thread, as this assertion requires.
			ThreadAssert.IsMain();
			_tutorialMementoLazy = tutorialMemento;
			_persistenceService = persistenceService;
		}

		public TutorialStep CurrentStep
		{
			get => TutorialMemento.LastStep;
			set
			{
				// The equality check stops repeated assignments of the same step from triggering
				// another save.
				if (TutorialMemento.LastStep == value)
				{
					return;
				}

				TutorialMemento.LastStep = value;
				// The save is started and not awaited, so the setter returns before the write
				// completes.
				_persistenceService.SaveAsync();
			}
		}

		public TradeSide? SelectedTradeSide
		{
			get => TutorialMemento.SelectedTradeSide;
			set
			{
				// Nullable comparison treats two nulls as equal, so assigning null twice saves
				// only once.
				if (TutorialMemento.SelectedTradeSide == value)
				{
					return;
				}

				TutorialMemento.SelectedTradeSide = value;
				_persistenceService.SaveAsync();
			}
		}

		public string SelectedSymbolForPosition
		{
			get => TutorialMemento.SelectedSymbolForPosition;
			set
			{
				// String == compares by value, so an equal string in a different instance does not
				// trigger a save.
				if (TutorialMemento.SelectedSymbolForPosition == value)
				{
					return;
				}

				TutorialMemento.SelectedSymbolForPosition = value;
				_persistenceService.SaveAsync();
				
				// Handlers run after the memento already holds the new symbol, so reading the
				// property inside a handler returns the new value.
				SelectedSymbolForPositionChanged.Raise();
			}
		}

		public event Action SelectedSymbolForPositionChanged;

		public int ProgressBarValue
		{
			get => TutorialMemento.ProgressBarValue;
			set
			{
				if (TutorialMemento.ProgressBarValue == value)
				{
					return;
				}
				
				TutorialMemento.ProgressBarValue = value;
				_persistenceService.SaveAsync();
			}
		}

		public string ShownFrom
		{
			get => TutorialMemento.ShownFrom;
			set
			{
				if (TutorialMemento.ShownFrom == value)
				{
					return;
				}
				
				TutorialMemento.ShownFrom = value;
				_persistenceService.SaveAsync();
			}
		}

		public string TradeResult
		{
			get => TutorialMemento.TradeResult;
			set
			{
				if (TutorialMemento.TradeResult == value)
				{
					return;
				}
				
				TutorialMemento.TradeResult = value;
				_persistenceService.SaveAsync();
			}
		}

		public int CountOfSteps
		{
			get => TutorialMemento.CountOfSteps;
			set
			{
				if (TutorialMemento.CountOfSteps == value)
				{
					return;
				}

				TutorialMemento.CountOfSteps = value;
				_persistenceService.SaveAsync();
			}
		}

		public bool TutorialShownEventSent
		{
			get => TutorialMemento.TutorialShownEventSent;
			set
			{
				if (TutorialMemento.TutorialShownEventSent == value)
				{
					return;
				}

				TutorialMemento.TutorialShownEventSent = value;
				_persistenceService.SaveAsync();
			}
		}
	}
}
