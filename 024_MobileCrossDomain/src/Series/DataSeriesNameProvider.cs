/*
 * Names an indicator output series: a single-line indicator uses its unique name alone (empty when
 * null), otherwise name, space and line type, as in "MA Main".
 */
using Core.Container.Attributes;
using dorlaTor.API;

namespace Mobile.CrossDomain.Series
{
    [Export(InstanceKind.Single, typeof (IDataSeriesNameProvider))]
    public class DataSeriesNameProvider : IDataSeriesNameProvider
    {
        public string GetDataSeriesName(string lineType, string indicatorUniqueName, int linesCount)
        {
            if (linesCount == 1)
            {
                return indicatorUniqueName ?? "";
            }

            return indicatorUniqueName + " " + lineType;
        }
    }
}
