/*
 * Maps each drawing type to the one handler that declares support for it. The map is built once in
 * the constructor, and GetHandler only looks types up in it.
 */
using System.Linq;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.MessageStrategies
{
	[Export(InstanceKind.Single, typeof(IMessageHandlerProvider))]
	public class MessageHandlerProvider : IMessageHandlerProvider
	{
        #region Fields

        private readonly Dictionary<UIThreadDrawingType, IDrawingTypeMessageHandler> _handlerByDrawingType;

        #endregion

        #region Constructors

        public MessageHandlerProvider(IAllMessageHandlersProvider allMessageHandlersProvider)
        {
            // Materializing the handlers once lets the SelectMany and the per-type Single scans
            // run over the same fixed set.
            var allHandlers = allMessageHandlersProvider.AllHandlers.ToArray();
            var allSupportedDrawingTypes = allHandlers.SelectMany(h => h.SupportedDrawingTypes);
            // Each supported type must be claimed by exactly one handler. If two handlers claim a
            // type, or one lists a type twice, construction throws.
            _handlerByDrawingType = allSupportedDrawingTypes.ToDictionary(type => type, type => allHandlers.Single(h => h.SupportedDrawingTypes.Contains(type)));
        }

        #endregion

        #region Interface Implementations
        #region IMessageHandlerProvider

        /// <summary>
        /// A type that no handler declared throws NotSupportedException rather than returning null.
        /// </summary>
        public IDrawingTypeMessageHandler GetHandler(UIThreadDrawingType drawingType)
        {
            if (_handlerByDrawingType.TryGetValue(drawingType, out var handler))
            {
                return handler;
            }

            throw new System.NotSupportedException($"There is no message handler for {drawingType}");
        }

        #endregion
        #endregion
    }
}
