/*
 * Carries the per-indicator inputs used to create a main-thread indicator instance: names, data
 * manager, algorithm type, parameter values and line styles. All values are set once in the
 * constructor. The parameter dictionary and the line style sequence are kept by reference, so
 * later changes the caller makes to them are visible here.
 */
using System.Collections.Generic;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators.LineStyles;

namespace Mobile.AlgoModel.PluginSystem
{
    public class MainThreadIndicatorInstanceParameters
    {
        public MainThreadIndicatorInstanceParameters(string uniqueIndicatorName, string symbolName,
            IMainThreadDataManager mainThreadDataManager, AlgoType algoType,
            Dictionary<string, object> instanceParameters, IEnumerable<IIndicatorLineStyle> linesStyle)
        {
            UniqueIndicatorName = uniqueIndicatorName;
            SymbolName = symbolName;
            MainThreadDataManager = mainThreadDataManager;
            AlgoType = algoType;
            InstanceParameters = instanceParameters;
            LinesStyle = linesStyle;
        }

        public string UniqueIndicatorName { get; }

        public string SymbolName { get; }

        public IMainThreadDataManager MainThreadDataManager { get; }

        public AlgoType AlgoType { get; }

        public Dictionary<string, object> InstanceParameters { get; }

        public IEnumerable<IIndicatorLineStyle> LinesStyle { get; }
    }
}
