/*
 * Picks one indicator line out of a sequence by its line type. When no line matches, it logs the
 * available line types and the indicator metadata's declared lines before throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.Indicators;
using Mobile.CrossDomain.Metadata;

namespace Mobile.AlgoModel.Extensions {
    public static class LinesExtensions {
        public static TLine GetLineByLineType<TLine>(this IEnumerable<TLine> lines, string lineType, IIndicatorMetadata metadata)
            where TLine : ILineTypeHolder {
            var linesArray = lines.ToArray();
            // With exactly one line it is returned without checking its Type, so lineType is only
            // compared when there are several lines.
            if (linesArray.Length == 1) {
                return linesArray[0];
            }

            // If several lines share the type, the first one wins.
            var line = linesArray.FirstOrDefault(l => l.Type == lineType);
            if (line == null) {
                // These Info entries record the actual and the expected line types so that the
                // following Error can be diagnosed from the log.
                _logger.Info("lines: " + linesArray.Select(l => l.Type).JoinToString(", "));
                _logger.Info("metadata.Name: " + metadata.Name);
                _logger.Info("metadata.Lines: " + metadata.Lines.Select(l => l.Type).JoinToString(", "));
                _logger.Error("CA-2028. Cannot find line \"" + lineType + "\"");

                throw new Exception("CA-2028. Cannot find indicator line.");
            }

            return line;
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("LinesExtensions");
    }
}
