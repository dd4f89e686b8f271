/*
 * Reads and writes the five recent custom colours held in a memento. RestorePalette turns the
 * stored colours into a palette and fills missing slots with white. When a new current colour is
 * given, RestorePalette puts it in front. PersistPalette replaces the stored list with the five
 * palette colours.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.System;
using Common.Domain.Persistence;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Palette
{
    [Export(InstanceKind.Single, typeof(ICustomColorsPaletteService))]
    public class CustomColorsPaletteService : ICustomColorsPaletteService
    {
        /// <summary>
        /// Fill colour for slots that the stored list does not reach.
        /// </summary>
        private static readonly Color _white = Color.FromRgb(255, 255, 255);

        private readonly CustomColorsPaletteServiceMemento _memento;

        public CustomColorsPaletteService(CustomColorsPaletteServiceMemento memento)
        {
            _memento = memento;
        }

        public void RestorePalette(in Color? currentColor, out ColorPalette palette)
        {
            // Converted once up front, so the membership test and the slot lookups below read the
            // same array.
            var colors = _memento.Colors.SelectArray(memento => memento.ToPclColor());

            Color GetColorOrDefault(int index)
            {
                if (index >= colors.Length)
                {
                    return _white;
                }

                return colors[index];
            }

            // A missing current colour, or one that is already stored, keeps the stored order
            // unchanged.
            if (!currentColor.HasValue || colors.Contains(currentColor.Value))
            {
                palette = new ColorPalette(GetColorOrDefault(0), GetColorOrDefault(1), GetColorOrDefault(2),
                    GetColorOrDefault(3), GetColorOrDefault(4));
            }
            else
            {
                // A new colour goes first and the stored ones shift back one slot, dropping the
                // fifth: stored A, B, C plus a new X gives X, A, B, C, white.
                palette = new ColorPalette(currentColor.Value, GetColorOrDefault(0), GetColorOrDefault(1),
                    GetColorOrDefault(2), GetColorOrDefault(3));
            }
        }

        public void PersistPalette(in ColorPalette palette)
        {
            // Writes exactly five entries, whatever length was stored before.
            _memento.Colors = new List<ColorMemento>
            {
                palette.Color1.ToColorMemento(),
                palette.Color2.ToColorMemento(),
                palette.Color3.ToColorMemento(),
                palette.Color4.ToColorMemento(),
                palette.Color5.ToColorMemento()
            };
        }

        void ICustomColorsPaletteService.RestorePalette(in Color? currentColor, out ColorPalette palette)
        {
            RestorePalette(in currentColor, out palette);
        }

        void ICustomColorsPaletteService.PersistPalette(in ColorPalette palette)
        {
            PersistPalette(in palette);
        }
    }
}
