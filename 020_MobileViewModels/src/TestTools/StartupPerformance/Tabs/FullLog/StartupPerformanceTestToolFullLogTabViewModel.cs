/*
 * Startup performance tab that shows the full report text and offers a command copying it to the
 * clipboard. The text is captured once in the constructor, so later changes to the log service's
 * report do not reach this tab. It has no toolbar items and no info message, and disposing it
 * disposes the copy command.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.FullLog
{
	[Export(InstanceKind.PerDependency, typeof(IStartupPerformanceTestToolFullLogTabViewModel))]
	public class StartupPerformanceTestToolFullLogTabViewModel : TabOrScreenViewModel, IStartupPerformanceTestToolFullLogTabViewModel
	{
		#region Fields

		private readonly ICopyTextToClipboardService _copyTextToClipboardService;

		#endregion

		#region Constructor

		public StartupPerformanceTestToolFullLogTabViewModel(
			ICopyTextToClipboardService copyTextToClipboardService,
			IStartupPerformanceLogService startupPerformanceLogService)
		{
			_copyTextToClipboardService = copyTextToClipboardService;


			// The copy command is created in the constructor and disposed in Dispose.
			CopyFullReportToClipboardCommand = new MobileRelayCommand(CopyFullReportToClipboard, null, true);

			// Read once here; FullLog has no setter, so the tab keeps this snapshot for its whole
			// life.
			FullLog = startupPerformanceLogService.FullReport;
		}

		#endregion

		#region IScreenAnalyticIdProvider impl

		public string AnalyticScreenId => nameof(StartupPerformanceTestToolFullLogTabViewModel);

		#endregion

		#region ITabViewModel impl

		/// <summary>
		/// Always empty; nothing in this class adds items.
		/// </summary>
		public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();
		
		#endregion

		#region Properties

		#region ITabViewModel impl

		/// <summary>
		/// Null, so this tab shows no info message.
		/// </summary>
		public string TabInfoMessage => null;

		#endregion

		#region ITitleProvider

		public string Title => "Full Log";

		#endregion

		public string FullLog { get; }

		#endregion

		#region Commands

		public IMobileCommand CopyFullReportToClipboardCommand { get; }

		#endregion

		#region Methods

		private void CopyFullReportToClipboard()
		{
			// Copies the text captured at construction, not a fresh read from the log service.
			_copyTextToClipboardService.CopyToClipboard(FullLog);
		}

		#endregion

		#region IDisposable impl

		public void Dispose()
		{
			// Only the copy command is owned here, so it is the only thing released.
			CopyFullReportToClipboardCommand.Dispose();
		}

		#endregion
	}
}
