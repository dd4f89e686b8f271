/*
 * Event data for a successful AlgoType.Update: the type, whose Metadata is already the new one,
 * and the metadata it replaced.
 */
using Mobile.CrossDomain.Metadata;
using System;

namespace Mobile.AlgoModel
{
    public class AlgoTypeChangedEventArgs : EventArgs
    {
        public AlgoTypeChangedEventArgs(AlgoType algoType, AlgoMetadata previousMetadata)
        {
            AlgoType = algoType;
            PreviousMetadata = previousMetadata;
        }

        public AlgoType AlgoType { get; }
        public AlgoMetadata PreviousMetadata { get; }
    }
}
