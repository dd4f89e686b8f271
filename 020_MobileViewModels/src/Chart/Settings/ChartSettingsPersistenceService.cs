/*
 * Holds the current user's chart settings (option flags, plot type and indicator list) in a
 * per-user memento kept by the base class, and reports changes through three events. The property
 * setters write to that memento and raise their own event. Switching to another memento raises all
 * three events at once.
 */
using System;
using Common.Domain.Connection;
using Common.Infrastructure.Persistence.Initialization;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Chart.Settings
{
	[Export(InstanceKind.Single, typeof(IChartSettingsPersistenceService))]
	public sealed class ChartSettingsPersistenceService : PerPellaroPersistenceServiceBase<ChartSettingsServiceMemento>, IChartSettingsPersistenceService
	{
		public ChartSettingsPersistenceService(ChartSettingsServicePerPellaroMemento memento, ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IMementoFactory mementoFactory)
			: base(memento, cIdMainConnectionStatusProvider, mementoFactory)
		{
		}

		public event Action ChartPlotTypeUpdated;

		public event Action OptionsUpdated;

		public event Action IndicatorsUpdated;

		public ChartOption Options
		{
			get { return MementoForCurrentUser.Options; }
			set
			{
				// Equal values return early, so listeners only hear of real changes.
				if (MementoForCurrentUser.Options == value)
				{
					return;
				}

				MementoForCurrentUser.Options = value;
				OptionsUpdated.Raise();
			}
		}

		/// <summary>
		/// The list is returned as is; callers add and remove items on it directly, and those edits
		/// raise no event here.
		/// </summary>
		public System.Collections.Generic.IList<IndicatorSettingsMemento> Indicators
		{
			get { return MementoForCurrentUser.Indicators; }
		}

		public ChartPlotType ChartPlotType
		{
			get { return MementoForCurrentUser.ChartPlotType; }
			set
			{
				if (MementoForCurrentUser.ChartPlotType == value)
				{
					return;
				}

				MementoForCurrentUser.ChartPlotType = value;
				ChartPlotTypeUpdated.Raise();
			}
		}

		protected override void OnMementoForCurrentUserChanged()
		{
			OptionsUpdated.Raise();
			ChartPlotTypeUpdated.Raise();
			IndicatorsUpdated.Raise();
		}
	}
}
