/*
 * Queues messages from Invoke, and during EndWait drains them on the calling thread until the
 * predicate set by BeginWait matches or a stop is requested. Messages that are processable in data
 * mode go to the handler from Init as they are dequeued. Other messages are held in
 * _notHandledMessages, and DequeueAll hands them back ahead of the messages still queued.
 * ForceStop and Dispose both set a break event that is never reset and clear the predicate, so the
 * current EndWait loop ends and any later one exits at once.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Core.Framework.Extension.Extensions;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.Messages;
using Mobile.CrossDomain.Threading;

namespace Mobile.CrossDomain.Dispatchers
{
  public class WaitingStrategy : IWaitingStrategy
  {
    private readonly List<Message> _notHandledMessages;
    private readonly ConcurrentQueue<Message> _queue;
    private readonly ManualResetEventSlim _addedEvent = new ManualResetEventSlim(true);
    private readonly ManualResetEventSlim _breakEvent = new ManualResetEventSlim(false);
    private Action<Message> _messageHandler;
    private Func<Message, bool> _predicate;

    public WaitingStrategy()
    {
      _notHandledMessages = new List<Message>();
      _queue = new ConcurrentQueue<Message>();
    }

    #region IInvokingStrategy Members

    public event EventHandler<ExceptionEventArgs> ExecutionError;

    public void Init(Action<Message> messageHandler)
    {
      _messageHandler = messageHandler;
    }

    public void Invoke(Message message)
    {
      _queue.Enqueue(message);
      _addedEvent.Set();
    }

    public void ForceStop()
    {
      _breakEvent.Set();

      _predicate = null;
    }

    #endregion

    #region IWaitingStrategy Members

    /// <summary>
    /// Lazy iterator. The held-back list is cleared only once enumeration gets past it, and queued
    /// items are removed as they are yielded, so a partial enumeration leaves the rest in place.
    /// </summary>
    public IEnumerable<Message> DequeueAll()
    {
      foreach(var message in _notHandledMessages)
      {
        yield return message;
      }

      _notHandledMessages.Clear();
      Message m;
      while(_queue.TryDequeue(out m))
      {
        yield return m;
      }
    }

    public bool IsWaiting => _predicate != null;

    public void BeginWait<TMessage>(Func<TMessage, bool> predicate) where TMessage : Message
    {
      // Waiting may begin only when no predicate is pending and nothing is queued or held back;
      // otherwise this throws InvalidOperationException.
      if(_predicate != null || _notHandledMessages.Count > 0 || _queue.Count > 0)
      {
        throw new InvalidOperationException();
      }

      // Wraps the typed predicate so that messages of any other type never match.
      _predicate = message => message is TMessage && predicate((TMessage) message);
    }

    public void EndWait()
    {
      var handles = new[] {_breakEvent.WaitHandle, _addedEvent.WaitHandle};

      while (!_breakEvent.IsSet)
      {
        // Reset before the queue is checked; an Invoke landing after the reset sets the event
        // again, so the wake-up is not lost.
        _addedEvent.Reset();
        if(_queue.IsEmpty)
        {
          // Index 0 is the break handle, which ends the loop; a signal on the added handle goes on
          // to retry the dequeue.
          var handleIndex = WaitHandle.WaitAny(handles);
          if(handleIndex == 0)
          {
            break;
          }
        }

        if(_queue.TryDequeue(out var message))
        {
          if(message.IsProcessableInDataMode())
          {
            _messageHandler.Raise(message);

            // A null predicate, from EndWait without BeginWait or after ForceStop, ends the loop
            // after the first data-mode message.
            if(_predicate == null || _predicate(message))
            {
              _predicate = null;
              break;
            }
          }
          else
          {
            // Deferred rather than handled here; these messages come back later through
            // DequeueAll, before any queued messages.
            _notHandledMessages.Add(message);
          }
        }
      }
    }

    #endregion

    public void Dispose()
    {
      _breakEvent.Set();

      _predicate = null;
    }
  }
}
