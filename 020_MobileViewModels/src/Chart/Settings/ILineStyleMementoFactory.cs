/*
 * Produces copies of a line style memento. A copy is either made as is or with one of color, line
 * dash or line width replaced by the given value.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Settings
{
	public interface ILineStyleMementoFactory
	{
		LineStyleMemento Copy(LineStyleMemento memento);

		LineStyleMemento CopyWithNewColor(LineStyleMemento memento, Color color);

		LineStyleMemento CopyWithNewLineDash(LineStyleMemento memento, int lineDash);

		LineStyleMemento CopyWithNewLineWidth(LineStyleMemento memento, int lineWidth);
	}
}
