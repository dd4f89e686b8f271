using Android.Runtime;

namespace Android.OS
{
    /// <summary>
    /// A thread's message loop. The main looper is prepared by the host (PrepareMainLooper) on its main thread; the host
    /// then runs it with Loop(), or calls RunDue() and WaitForDue() between reading input of its own.
    /// </summary>
    public sealed class Looper : Java.Lang.Object
    {
        private static readonly ThreadLocal<Looper> _current = new ThreadLocal<Looper>();
        private static Looper _mainLooper;

        private readonly object _lock = new object();
        private readonly List<Message> _queue = new List<Message>();
        private long _sequence;
        private bool _quitting;
        private bool _quitSafely;

        private Looper()
        {
            Thread = Thread.CurrentThread;
        }

        public static Looper MainLooper => _mainLooper;

        public Thread Thread { get; }

        public bool IsCurrentThread => Thread == Thread.CurrentThread;

        /// <summary>True once Quit or QuitSafely was called.</summary>
        public bool IsQuitting
        {
            get
            {
                lock (_lock)
                {
                    return _quitting;
                }
            }
        }

        /// <summary>Messages waiting in the queue, due or not.</summary>
        public int PendingCount
        {
            get
            {
                lock (_lock)
                {
                    return _queue.Count;
                }
            }
        }

        public static void Prepare()
        {
            if (_current.Value != null)
            {
                throw new Java.Lang.RuntimeException("Only one Looper may be created per thread");
            }

            _current.Value = new Looper();
        }

        /// <summary>Makes the calling thread the main thread: its looper, and the SynchronizationContext that posts to it.</summary>
        public static void PrepareMainLooper()
        {
            if (_mainLooper != null)
            {
                throw new Java.Lang.IllegalStateException("The main Looper has already been prepared.");
            }

            if (_current.Value == null)
            {
                Prepare();
            }

            _mainLooper = _current.Value;
            SynchronizationContext.SetSynchronizationContext(Android.App.Application.SynchronizationContext);
        }

        public static Looper MyLooper() => _current.Value;

        /// <summary>Runs the calling thread's queue until Quit (or QuitSafely once nothing is due).</summary>
        public static void Loop()
        {
            var looper = MyLooper() ?? throw new Java.Lang.RuntimeException("No Looper; Looper.Prepare() wasn't called on this thread.");
            while (true)
            {
                looper.RunDue();
                if (!looper.WaitForDue(Timeout.InfiniteTimeSpan))
                {
                    return;
                }
            }
        }

        /// <summary>Runs, on the looper's own thread, every message that is due now (and those they post that are due at once). Returns how many ran.</summary>
        public int RunDue()
        {
            if (!IsCurrentThread)
            {
                throw new Java.Lang.RuntimeException("Looper.RunDue must be called on the looper's thread.");
            }

            var count = 0;
            while (TryTakeDue(out var message))
            {
                Dispatch(message);
                count++;
            }

            return count;
        }

        /// <summary>Blocks until a message is due, the timeout passes, or the looper quits. False when the looper has quit (and, for QuitSafely, nothing is due).</summary>
        public bool WaitForDue(TimeSpan timeout)
        {
            var deadline = timeout == Timeout.InfiniteTimeSpan ? long.MaxValue : SystemClock.UptimeMillis() + (long)timeout.TotalMilliseconds;
            lock (_lock)
            {
                while (true)
                {
                    var now = SystemClock.UptimeMillis();
                    var due = _queue.Count > 0 && _queue[0].When <= now;
                    if (_quitting)
                    {
                        return _quitSafely && due;
                    }

                    if (due)
                    {
                        return true;
                    }

                    if (now >= deadline)
                    {
                        return false;
                    }

                    var wait = Math.Min(deadline, _queue.Count > 0 ? _queue[0].When : long.MaxValue) - now;
                    Monitor.Wait(_lock, wait > int.MaxValue ? Timeout.Infinite : (int)wait);
                }
            }
        }

        public void Quit()
        {
            lock (_lock)
            {
                _quitting = true;
                _queue.Clear();
                Monitor.PulseAll(_lock);
            }
        }

        public void QuitSafely()
        {
            lock (_lock)
            {
                _quitting = true;
                _quitSafely = true;
                _queue.RemoveAll(m => m.When > SystemClock.UptimeMillis());
                Monitor.PulseAll(_lock);
            }
        }

        internal bool Enqueue(Message message, long when, bool atFront = false)
        {
            lock (_lock)
            {
                if (_quitting)
                {
                    return false;
                }

                message.When = atFront ? long.MinValue : when;
                message.Sequence = _sequence++;
                var index = _queue.FindIndex(m => m.When > message.When);
                _queue.Insert(index < 0 ? _queue.Count : index, message);
                Monitor.PulseAll(_lock);
                return true;
            }
        }

        internal void Remove(Predicate<Message> match)
        {
            lock (_lock)
            {
                _queue.RemoveAll(match);
            }
        }

        internal bool Has(Predicate<Message> match)
        {
            lock (_lock)
            {
                return _queue.Exists(match);
            }
        }

        private bool TryTakeDue(out Message message)
        {
            lock (_lock)
            {
                if (_queue.Count > 0 && _queue[0].When <= SystemClock.UptimeMillis() && (!_quitting || _quitSafely))
                {
                    message = _queue[0];
                    _queue.RemoveAt(0);
                    return true;
                }

                message = null;
                return false;
            }
        }

        private static void Dispatch(Message message)
        {
            try
            {
                message.Target.DispatchMessage(message);
            }
            catch (Exception e) when (AndroidEnvironment.RaiseUnhandled(e))
            {
            }
        }

        public override string ToString() => $"Looper ({Thread.Name}, tid {Thread.ManagedThreadId})";
    }
}
