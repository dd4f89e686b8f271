/*
 * Maps the two status panel flags, IsVisible and ShowStatusPanelSetting, under their property
 * names as plain bools with no converter.
 */
using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence
{
    public class StatusPanelMementoMap : ClassMap<StatusPanelMemento>
    {
        public StatusPanelMementoMap()
        {
            Map(nameof(StatusPanelMemento.IsVisible), t => t.IsVisible, (t, value) => t.IsVisible = value);
            Map(nameof(StatusPanelMemento.ShowStatusPanelSetting), t => t.ShowStatusPanelSetting, (t, value) => t.ShowStatusPanelSetting = value);
        }
    }
}
