/*
 * Provides the array of leverages a demo account may choose, read from the allowed leverages in
 * the cached GUI settings section. The ValueSource base computes the value through CalculateValue.
 * Each settings update calls Invalidate, so the next read picks up the new list.
 */
using Common.Domain.GuiSettings;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.GuiSettings.Model;

namespace Mobile.ViewModels.Login.Demo
{
	[Export(InstanceKind.Single, typeof(ICreateDemoAccountLeveragesValueSource))]
	public class CreateDemoAccountLeveragesValueSource : ValueSource<int[]>, ICreateDemoAccountLeveragesValueSource
	{
		readonly ICachedGuiSettings<LeveragesSettingsSection> _leveragesSettings;

		/// <summary>
		/// A single instance for the whole session, so the subscription is never removed.
		/// </summary>
		public CreateDemoAccountLeveragesValueSource(ICachedGuiSettings<LeveragesSettingsSection> leveragesSettings)
		{
			_leveragesSettings = leveragesSettings;
			_leveragesSettings.Updated += Invalidate;
		}

		protected override int[] CalculateValue()
		{
			return _leveragesSettings.Section.AllowedLeverages;
		}
	}
}
