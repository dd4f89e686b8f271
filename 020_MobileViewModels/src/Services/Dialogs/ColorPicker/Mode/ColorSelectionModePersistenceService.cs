/*
 * Exposes the last color-picker mode as a property that reads and writes the memento directly and
 * keeps no copy of its own.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Mode
{
	[Export(InstanceKind.Single, typeof(IColorSelectionModePersistenceService))]
	public class ColorSelectionModePersistenceService : IColorSelectionModePersistenceService
	{
		private readonly ColorSelectionModePersistenceServiceMemento _memento;

		public ColorSelectionModePersistenceService(ColorSelectionModePersistenceServiceMemento memento)
		{
			_memento = memento;
		}
		
		public ColorSelectionMode LastMode
		{
			get => _memento.LastMode;
			set => _memento.LastMode = value;
        }
	}
}
