/*
 * Holds a settable is-processing flag plus an event for listeners of its changes.
 */
using System;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services.Files.Compressors
{
    public interface ICompressingStatusProvider
    {
        bool IsProcessing { get; set; }

        [UsedImplicitly]
        event Action IsProcessingChanged;
    }
}
