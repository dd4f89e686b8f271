/*
 * Runs every inbound and outbound send as a step in one task chain on the given scheduler, so
 * sends run one at a time and in arrival order. Both directions share one lock, one chain and one
 * cancellation source. A failing step cancels the chain, marks the handler disconnected and pushes
 * a PipelineFailureMessage inbound. After that, only disconnect and failure messages are still
 * queued; any other message is disposed instead of being sent.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Pipelines;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Connection.Handlers
{
    public class EnqueueHandler : IOutboundHandler, IInboundHandler
    {
        public EnqueueHandler(TaskScheduler taskScheduler, ILogger logger)
        {
            _taskScheduler = taskScheduler;
            _logger = logger;
        }

        public void HandleInboundStream(IInboundHandlerContext context, IInboundPipelineMessage message)
        {
            lock (_syncObject)
            {
                // Disconnect and failure messages must still pass through after a fault, so they
                // skip cancellation and run whatever state the previous step ended in.
                var shouldKeepEnqueuingMessages = message is DisconnectedMessage || message is PipelineFailureMessage;
                if (!HandleMessage(context, () =>
                {
                    try
                    {
                        context.SendInboundStream(message);
                    }
                    catch (Exception)
                    {
                        // The exception is logged with the message type and rethrown, so the task
                        // faults and the fault continuation in SendMessage runs.
                        _logger.Warn(string.Format("Exception while handling message: {0}", message.GetType()));
                        throw;
                    }
                }, shouldKeepEnqueuingMessages))
                {
                    // HandleMessage refused the message because the handler is already
                    // disconnected, so it is disposed here instead of being sent on.
                    message.DisposeIfDisposable();
                }
            }
        }

        public void HandleOutboundStream(IOutboundHandlerContext context, IOutboundPipelineMessage message)
        {
            lock (_syncObject)
            {
                var shouldKeepEnqueuingMessages = message is DisconnectMessage;
                if (!HandleMessage(context, () => context.SendOutboundStream(message), shouldKeepEnqueuingMessages))
                {
                    message.DisposeIfDisposable();
                }
            }
        }

        /// <summary>
        /// Replaces the token source only when no step is pending. After a fault has cancelled the
        /// old source, the next message that starts a new chain gets a token that is not cancelled.
        /// </summary>
        private void RecreateCancellationTokenSourceIfNeeded()
        {
            if (_task != null && !_task.IsCompleted)
            {
                return;
            }

            _cancelationTokenSource?.Dispose();
            _cancelationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Returns false only when the handler is disconnected and the message is not a terminal
        /// one. Terminal messages use CancellationToken.None and TaskContinuationOptions.None, so
        /// they run even after an earlier step faulted or was cancelled. Other messages use
        /// NotOnCanceled and NotOnFaulted: if step A faults while B is queued, B's continuation is
        /// cancelled and B never runs.
        /// </summary>
        private bool HandleMessage(IPipelineHandlerContext context, Action sendAction, bool isFailureMessage)
        {
            if (_isDisconnected && !isFailureMessage)
            {
                return false;
            }

            RecreateCancellationTokenSourceIfNeeded();
            var cancellationTokenForThisMessage = isFailureMessage ? CancellationToken.None : _cancelationTokenSource.Token;
            TaskContinuationOptions continuationOptions = isFailureMessage
                                                              ? TaskContinuationOptions.None
                                                              : TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.NotOnFaulted;

            SendMessage(context, sendAction, cancellationTokenForThisMessage, continuationOptions);
            // Once a terminal message has been queued, every later non-terminal message is
            // dropped.
            _isDisconnected |= isFailureMessage;
            return true;
        }

        private void SendMessage(IPipelineHandlerContext context,
                                 Action sendAction,
                                 CancellationToken cancellationTokenForThisMessage,
                                 TaskContinuationOptions continuationOptions)
        {
            // A new chain starts when nothing is pending; otherwise the send is attached to the
            // current tail, which keeps the order.
            if (_task == null || _task.IsCompleted)
            {
                _task = new Task(sendAction, cancellationTokenForThisMessage);
                _task.Start(_taskScheduler);
            }
            else
            {
                _task = _task.ContinueWith(task =>
                {
                    sendAction.Invoke();
                }, cancellationTokenForThisMessage, continuationOptions, _taskScheduler);
            }

            // Attached to each step with that step's token. When the step faults, the continuation
            // cancels the shared source so queued normal steps are skipped, then reports the
            // exception inbound.
            _task.ContinueWith(task =>
            {
                lock (_syncObject)
                {
                    _cancelationTokenSource.Cancel();
                }
                _isDisconnected = true;
                context.SendInboundStream(new PipelineFailureMessage(task.Exception));
            }, cancellationTokenForThisMessage, TaskContinuationOptions.OnlyOnFaulted, _taskScheduler);
        }

        private readonly ILogger _logger;
        private readonly TaskScheduler _taskScheduler;
        private readonly object _syncObject = new object();
        private bool _isDisconnected;
        private Task _task;
        private CancellationTokenSource _cancelationTokenSource = new CancellationTokenSource();
    }
}
