using Java.Lang;

namespace Android.OS
{
    /// <summary>Posts work to a looper's queue: at once, after a delay, or as messages for HandleMessage.</summary>
    public class Handler : Java.Lang.Object
    {
        private readonly Action<Message> _handler;
        private readonly ICallback _callback;

        public Handler()
            : this(Looper.MyLooper() ?? throw new RuntimeException("Can't create handler inside thread that has not called Looper.Prepare()"))
        {
        }

        public Handler(Looper looper)
        {
            Looper = looper ?? throw new ArgumentNullException(nameof(looper));
        }

        public Handler(Action<Message> handler)
            : this()
        {
            _handler = handler;
        }

        public Handler(Looper looper, ICallback callback)
            : this(looper)
        {
            _callback = callback;
        }

        public Looper Looper { get; }

        public interface ICallback : Android.Runtime.IJavaObject
        {
            bool HandleMessage(Message msg);
        }

        public bool Post(Action action) => Send(new Message { Action = action, Token = action }, 0);

        public bool Post(IRunnable r) => Send(new Message { Runnable = r, Token = r }, 0);

        public bool PostDelayed(Action action, long delayMillis) => Send(new Message { Action = action, Token = action }, delayMillis);

        public bool PostDelayed(IRunnable r, long delayMillis) => Send(new Message { Runnable = r, Token = r }, delayMillis);

        public bool PostAtTime(Action action, long uptimeMillis) => Enqueue(new Message { Action = action, Token = action }, uptimeMillis);

        public bool PostAtTime(IRunnable r, long uptimeMillis) => Enqueue(new Message { Runnable = r, Token = r }, uptimeMillis);

        public bool PostAtFrontOfQueue(Action action) => Looper.Enqueue(Target(new Message { Action = action, Token = action }), 0, true);

        public bool PostAtFrontOfQueue(IRunnable r) => Looper.Enqueue(Target(new Message { Runnable = r, Token = r }), 0, true);

        public void RemoveCallbacks(Action action) => Looper.Remove(m => m.Target == this && m.Token != null && m.Token.Equals(action));

        public void RemoveCallbacks(IRunnable r) => Looper.Remove(m => m.Target == this && ReferenceEquals(m.Token, r));

        public void RemoveCallbacksAndMessages(Java.Lang.Object token) =>
            Looper.Remove(m => m.Target == this && (token == null || ReferenceEquals(m.Obj, token)));

        /// <summary>
        /// Messages that carry an Action or Runnable are skipped here and by HasMessages below, so
        /// after Post(a), RemoveMessages(0) leaves a queued and HasMessages(0) gives false; Android
        /// matches on target and What alone, so posted callbacks, whose What is 0, are removed and
        /// found there.
        /// </summary>
        public void RemoveMessages(int what) => Looper.Remove(m => m.Target == this && m.Action == null && m.Runnable == null && m.What == what);

        public bool HasMessages(int what) => Looper.Has(m => m.Target == this && m.Action == null && m.Runnable == null && m.What == what);

        public Message ObtainMessage() => Message.Obtain(this, 0);

        public Message ObtainMessage(int what) => Message.Obtain(this, what);

        public Message ObtainMessage(int what, Java.Lang.Object obj) => Message.Obtain(this, what, obj);

        public bool SendMessage(Message msg) => Send(msg, 0);

        public bool SendMessageDelayed(Message msg, long delayMillis) => Send(msg, delayMillis);

        public bool SendEmptyMessage(int what) => Send(new Message { What = what }, 0);

        public bool SendEmptyMessageDelayed(int what, long delayMillis) => Send(new Message { What = what }, delayMillis);

        public virtual void HandleMessage(Message msg)
        {
            _handler?.Invoke(msg);
        }

        public virtual void DispatchMessage(Message msg)
        {
            if (msg.Action != null)
            {
                msg.Action();
                return;
            }

            if (msg.Runnable != null)
            {
                msg.Runnable.Run();
                return;
            }

            if (_callback != null && _callback.HandleMessage(msg))
            {
                return;
            }

            HandleMessage(msg);
        }

        private bool Send(Message msg, long delayMillis) => Enqueue(msg, SystemClock.UptimeMillis() + System.Math.Max(0, delayMillis));

        private bool Enqueue(Message msg, long uptimeMillis) => Looper.Enqueue(Target(msg), uptimeMillis);

        private Message Target(Message msg)
        {
            msg.Target = this;
            return msg;
        }
    }
}
