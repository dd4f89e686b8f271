/*
 * A root memento for the status panel. IsVisible and ShowStatusPanelSetting are both set to true
 * in the constructor instead of being left false.
 */
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Persistence
{
    public class StatusPanelMemento : IRootMemento
    {
        public StatusPanelMemento()
        {
            IsVisible = true;
            ShowStatusPanelSetting = true;
        }

        public bool IsVisible { get; set; }

        public bool ShowStatusPanelSetting { get; set; }
    }
}
