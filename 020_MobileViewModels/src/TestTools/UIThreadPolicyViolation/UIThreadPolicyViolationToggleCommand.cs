/*
 * Test-tool command that flips the shared UI-thread policy violation flag each time it runs.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.TestTools.UIThreadPolicyViolation
{
	[Export(InstanceKind.PerDependency, typeof(IUIThreadPolicyViolationToggleCommand))]
	public class UIThreadPolicyViolationToggleCommand : MobileCommandBase, IUIThreadPolicyViolationToggleCommand
	{
		private readonly IUIThreadPolicyViolationSettingsService _uiThreadPolicyViolationSettingsService;
		
		public UIThreadPolicyViolationToggleCommand(
			IUIThreadPolicyViolationSettingsService uiThreadPolicyViolationSettingsService)
			: base(true)
		{
			_uiThreadPolicyViolationSettingsService = uiThreadPolicyViolationSettingsService;
		}

		protected override void ExecuteForMainThread()
		{
			// Writing the negated value always passes the service's equality check, so listeners
			// of Changed hear each toggle.
			_uiThreadPolicyViolationSettingsService.IsEnabled = !_uiThreadPolicyViolationSettingsService.IsEnabled;
		}
	}
}
