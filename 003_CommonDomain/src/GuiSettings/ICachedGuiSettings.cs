using System;
using Core.GuiSettings.Model;

namespace Common.Domain.GuiSettings
{
	/// <summary>
	/// Cached settings section of type TSection with an Updated event; TSection is covariant.
	/// </summary>
	public interface ICachedGuiSettings<out TSection> where TSection : ISettingsSection
    {
        TSection Section { get; }

        event Action Updated;
    }
}
