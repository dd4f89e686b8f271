using Common.Domain.GuiSettings;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.GuiSettings.Model;

namespace Mobile.ViewModels.Login.Demo
{
	/// <summary>
	/// Supplies the leverage choices for demo accounts from the allowed list in the GUI settings.
	/// </summary>
	[Export(InstanceKind.Single, typeof(ICreateDemoAccountLeveragesValueSource))]
	public class CreateDemoAccountLeveragesValueSource : ValueSource<int[]>, ICreateDemoAccountLeveragesValueSource
	{
		readonly ICachedGuiSettings<LeveragesSettingsSection> _leveragesSettings;

		protected override int[] CalculateValue()
		{
			return _leveragesSettings.Section.AllowedLeverages;
		}
	}
}
