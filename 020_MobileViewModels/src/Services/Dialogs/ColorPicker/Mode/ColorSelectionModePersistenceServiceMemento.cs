/*
 * Root memento holding the last color-picker mode, with a mapper class map that converts the mode
 * to and from an integer.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Mode
{
	public class ColorSelectionModePersistenceServiceMemento : IRootMemento
    {
        public ColorSelectionMode LastMode { get; set; }
    }

    public class ColorSelectionModePersistenceServiceMementoMap : ClassMap<ColorSelectionModePersistenceServiceMemento>
    {
        public ColorSelectionModePersistenceServiceMementoMap()
        {
            // Because the enum is stored as an integer, renumbering ColorSelectionMode members
            // changes how saved values are read back.
            Map(x => x.LastMode,
                memento => memento.LastMode,
                (memento, mode) => memento.LastMode = mode)
                .UseTypeConverter<EnumToIntConverter<ColorSelectionMode>>();
        }
    }
}
