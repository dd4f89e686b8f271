/*
 * Event data for an AlgoType.Update refused because the type was locked: the type and the metadata
 * that was not applied.
 */
using Mobile.CrossDomain.Metadata;
using System;

namespace Mobile.AlgoModel
{
    public class AlgoTypeChangeFailedEventArgs : EventArgs
    {
        public AlgoType AlgoType { get; private set; }
        public AlgoMetadata NewMetadata { get; private set; }

        public AlgoTypeChangeFailedEventArgs(AlgoType algoType, AlgoMetadata newMetadata)
        {
            AlgoType = algoType;
            NewMetadata = newMetadata;
        }
    }
}
