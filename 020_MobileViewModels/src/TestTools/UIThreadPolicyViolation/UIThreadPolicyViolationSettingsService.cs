using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.TestTools.UIThreadPolicyViolation
{
	/// <summary>
	/// Single, so the flag and its Changed event are shared by every command and listener in the
	/// app.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IUIThreadPolicyViolationSettingsService))]
	public class UIThreadPolicyViolationSettingsService : IUIThreadPolicyViolationSettingsService
	{
		private bool _isEnabled;

		public bool IsEnabled
		{
			get => _isEnabled;
			set
			{
				// Setting the same value raises nothing, so listeners see only real changes.
				if (_isEnabled == value)
				{
					return;
				}
				_isEnabled = value;
				Changed.Raise();
			}
		}
			
		public event System.Action Changed;
	}
}
