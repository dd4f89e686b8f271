namespace Common.Infrastructure.Server.Orders
{
    using Core.Connection.Protobuf.Server.Common;
    using Core.Container.Attributes;

    /// <summary>
    /// Only an execution event that carries an order can update the order state.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IExecutionEventValidator))]
    public class ExecutionEventValidator : IExecutionEventValidator
    {
        public bool CanUpdateFrom(ProtoExecutionEvent protoExecutionEvent)
        {
            return protoExecutionEvent.Order != null;
        }
    }
}
