using System;

namespace Mobile.CrossDomain.Metadata
{
    /// <summary>
    /// A custom attribute found on an algo type; the extractor reports none so far.
    /// </summary>
    [Serializable]
    public class AttributeMetadata
    {
    }
}
