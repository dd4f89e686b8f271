/*
 * Collects inbound and outbound handlers in the order they are added and builds a pipeline from
 * copies of the two lists. The Add methods return the builder so calls can be chained.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.Pipelines
{
    /// <summary>
    /// Collects the handlers of one pipeline in order; the same handler may sit in both chains.
    /// </summary>
    public sealed class PipelineBuilder : IPipelineBuilder
    {
        private readonly List<IInboundHandler> _inboundHandlers = new List<IInboundHandler>();
        private readonly List<IOutboundHandler> _outboundHandlers = new List<IOutboundHandler>();

        /// <summary>
        /// Private, so Create is the only way to obtain a builder.
        /// </summary>
        private PipelineBuilder()
        {
        }

        public static IPipelineBuilder Create()
        {
            return new PipelineBuilder();
        }

        public IPipeline Build(ILogger logger)
        {
            // ToArray copies both lists, so handlers added after Build do not change the pipeline
            // that was built.
            return new Pipeline(_inboundHandlers.ToArray(), _outboundHandlers.ToArray(), logger);
        }

        public IPipelineBuilder AddOutboundStreamHandler(IOutboundHandler handler)
        {
            _outboundHandlers.Add(handler);
            return this;
        }

        public IPipelineBuilder AddInboundStreamHandler(IInboundHandler handler)
        {
            _inboundHandlers.Add(handler);
            return this;
        }
    }
}
