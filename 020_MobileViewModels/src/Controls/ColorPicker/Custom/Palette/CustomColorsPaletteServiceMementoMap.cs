/*
 * Maps the memento's Colors list as a collection under the name Colors, reading through the getter
 * and replacing the whole list through the setter.
 */
using Core.Mapper.Configuration;
using Common.Domain.Persistence;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Palette
{
    public class CustomColorsPaletteServiceMementoMap : ClassMap<CustomColorsPaletteServiceMemento>
    {
        public CustomColorsPaletteServiceMementoMap()
        {
            MapAsCollection("Colors", memento => memento.Colors,
                (memento, list) => memento.Colors = list);
        }
    }
}
