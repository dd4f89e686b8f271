/*
 * Registers the storage migration steps, each keyed by a version built from three numbers, and
 * gives the whole map to callers through GetScripts. Each step is an action that receives an
 * IStorageCollection and changes the stored data held there. The container exports a single
 * instance, so the map is filled once in the constructor. Every call to GetScripts then returns
 * that same dictionary object.
 */
using System;
using System.Collections.Generic;
using Common.Infrastructure.Persistence;
using Common.Infrastructure.Persistence.Initialization;
using Core.Container.Attributes;
using Mobile.Infrastructure.Persistence.Migration.Migrations;

namespace Mobile.Infrastructure.Persistence.Migration
{
	[Export(InstanceKind.Single, typeof(IMigrationScriptsProvider))]
	public class MigrationScripts : IMigrationScriptsProvider
	{
		/// <summary>
		/// Maps each version to its migration step; it is filled only in the constructor.
		/// </summary>
		private readonly Dictionary<ScriptVersion, Action<IStorageCollection>> _scripts = new Dictionary<ScriptVersion, Action<IStorageCollection>>();

		public MigrationScripts()
		{
			// Dictionary.Add throws if a key equal to an existing one, under ScriptVersion
			// equality, is added, so each version may appear only once.
			_scripts.Add(ScriptVersion.BuildFrom(3, 0, 1), Script3001.RefreshLineStylesForIndicators);
			_scripts.Add(ScriptVersion.BuildFrom(3, 2, 1), Script3201.RefreshLineStyleForForecastIndicator);
			_scripts.Add(ScriptVersion.BuildFrom(3, 2, 2), Script3202.AddLevelsForFibonacciRetracement);
			_scripts.Add(ScriptVersion.BuildFrom(3, 7, 1), Script3701.UpdateTargetsOptionToBeOnByDefault);
			_scripts.Add(ScriptVersion.BuildFrom(3, 7, 2), Script3702.MigrateHubLoginMementoToCidLoginMemento);
			_scripts.Add(ScriptVersion.BuildFrom(3, 8, 1), Script3801.UpdatePositionsAndOrdersOptionToBeOnByDefault);
			_scripts.Add(ScriptVersion.BuildFrom(3, 8, 2), Script3802.SetDefaultShiftParameterValueForIndicators);
			_scripts.Add(ScriptVersion.BuildFrom(3, 10, 1), Script31001.AddTutorialMemento);
			_scripts.Add(ScriptVersion.BuildFrom(3, 10, 2), Script31002.AddLevelIdsForFibonacciRetracement);
			_scripts.Add(ScriptVersion.BuildFrom(3, 10, 3), Script31003.UpdateChartSettingsServiceMemento);
			_scripts.Add(ScriptVersion.BuildFrom(3, 11, 4), Script31104.ExtractMobileChartFramePeriodMemento);
			_scripts.Add(ScriptVersion.BuildFrom(3, 11, 5), Script31105.TurnOnIndicatorTitles);
			_scripts.Add(ScriptVersion.BuildFrom(3, 11, 7), Script31107.UpdateDisabledForFrSymbolStateToUnknownState);
			_scripts.Add(ScriptVersion.BuildFrom(3, 11, 8), Script31108.AddTimestampToRecentlyUsedIndicators);
			_scripts.Add(ScriptVersion.BuildFrom(3, 11, 9), Script31109.MigrateChartParametersToPerPellaroParameters);
		}

		/// <summary>
		/// Returns the live dictionary rather than a copy, so a caller that changes it changes the
		/// map every later caller sees.
		/// </summary>
		public Dictionary<ScriptVersion, Action<IStorageCollection>> GetScripts()
		{
			return _scripts;
		}
	}
}
