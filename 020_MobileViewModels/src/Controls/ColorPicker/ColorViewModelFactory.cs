/*
 * Creates ColorViewModel instances for a given color, and is exported as a single shared
 * IColorViewModelFactory.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    [Export(InstanceKind.Single, typeof(IColorViewModelFactory))]
    public class ColorViewModelFactory : IColorViewModelFactory
    {
        /// <summary>
        /// This explicit interface member forwards to the public Create, so both paths build the
        /// same view model.
        /// </summary>
        IColorViewModel IColorViewModelFactory.Create(in Color color)
        {
            return Create(in color);
        }


        public IColorViewModel Create(in Color color)
        {
            return new ColorViewModel(in color);
        }
    }
}
