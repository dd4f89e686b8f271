using System;
using Mobile.CrossDomain.NewChartApi;

namespace Mobile.CrossDomain.Metadata
{
    /// <summary>
    /// A filled area between two output lines, named by their line types.
    /// </summary>
    [Serializable]
    public class CloudMetadata
    {
        public CloudMetadata(string firstLine, string secondLine)
        {
            FirstLine = firstLine;
            SecondLine = secondLine;
        }

        public string FirstLine { get; }

        public string SecondLine { get; }

        public double Opacity { get; set; }

        public ColorData FirstColor { get; set; }

        public ColorData SecondColor { get; set; }
    }
}
