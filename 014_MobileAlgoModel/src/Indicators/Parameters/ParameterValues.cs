/*
 * Holds the current parameter values of an indicator for the UI thread and announces each
 * replacement through Updated.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.AlgoModel.Indicators.Parameters {
    public class ParameterValues : IUIThreadParameterValues {
        public event Action Updated;

        public void Update(IReadOnlyDictionary<string, object> values) {
            // Update must run on the UI thread.
            ThreadAssert.IsUI();

            Values = values;

            Updated.Raise();
        }

        /// <summary>
        /// Starts as an empty dictionary, so readers see no parameters before the first Update.
        /// </summary>
        public IReadOnlyDictionary<string, object> Values { get; private set; } = new Dictionary<string, object>();
    }
}
