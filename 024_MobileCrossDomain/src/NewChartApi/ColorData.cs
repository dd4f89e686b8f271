using System;

namespace Mobile.CrossDomain.NewChartApi
{
    /// <summary>
    /// A colour as its four ARGB components, so it can cross to the host without the API type.
    /// </summary>
    [Serializable]
    public class ColorData
    {
        public ColorData(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public byte A { get; }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }
    }
}
