using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Tabs;
using Google.Android.Material.TextField;

namespace AndroidHost
{
    /// <summary>
    /// The device the app runs on. It does Android's part of the start (the manifest, the app-data folder, the main
    /// looper, the Application, the launcher activity), shows the screen as text, and acts on the views as a finger and
    /// a keyboard do. Everything runs on the thread that called <see cref="Start"/>, which becomes the app's main thread.
    /// </summary>
    public sealed class Device
    {
        public const string AppFolder = "016_MobileDroidmiriNex/src";

        /// <summary>The assembly that holds the app's code (016 is built into Client).</summary>
        public const string AppAssembly = "Client";

        private readonly TextWriter _output;

        /// <summary>The views the user drew or touched (laid out at the screen's size), drawn again for each screen.</summary>
        private readonly List<View> _laidOut = new List<View>();

        /// <summary>The texts each view drew when last drawn, with the middle of where each went.</summary>
        private readonly Dictionary<View, List<(string Text, float X, float Y)>> _drawnTexts = new Dictionary<View, List<(string Text, float X, float Y)>>();

        /// <summary>
        /// The screens seen each second the app stayed busy after the last command and the one before it, as a user sees them while
        /// the app works: a popup that shows and closes again (4 s) before the app is idle is found by the next wait.
        /// </summary>
        private List<string> _seenWhileBusy = new List<string>(), _seenBefore = new List<string>();

        /// <summary>The screen a wait found its text on while the app was busy, printed for the command in place of the screen
        /// now when the text is gone again once the app is idle (one screen a command).</summary>
        private string _shownWhileBusy;

        /// <summary>When the last touch ended (uptime ms): a new touch comes later than a double tap would.</summary>
        private long _lastTouchUp = -1000;

        public Device(TextWriter output) => _output = output;

        /// <summary>How long the main loop and the thread pool must stay quiet to count as idle: under the server's 500 ms
        /// quote tick, so a screen fed live quotes is idle between ticks.</summary>
        public TimeSpan Idle { get; set; } = TimeSpan.FromMilliseconds(250);

        /// <summary>The longest a command waits for the app to become idle.</summary>
        public TimeSpan Patience { get; set; } = TimeSpan.FromSeconds(20);

        /// <summary>What ended the app when code on its main thread threw, else null.</summary>
        public Exception Crash { get; private set; }

        /// <summary>The app's folder (holding Properties/ and Resources/), looked for upwards from each folder given.</summary>
        public static string FindAppDirectory(params string[] startFolders)
        {
            foreach (var start in startFolders)
            {
                for (var folder = new DirectoryInfo(start); folder != null; folder = folder.Parent)
                {
                    var app = Path.Combine(folder.FullName, AppFolder);
                    if (Directory.Exists(app))
                    {
                        return app;
                    }
                }
            }

            throw new DirectoryNotFoundException($"No {AppFolder} above {string.Join(" or ", startFolders)}; name it with --app.");
        }

        /// <summary>Starts the app as Android does; the calling thread becomes its main thread.</summary>
        public void Start(string appDirectory, string appDataDirectory)
        {
            ResourceTable.ResourcesDirectory = Path.Combine(appDirectory, "Resources");
            ActivityThread.AppDataDirectory = appDataDirectory;
            ActivityThread.DeviceOutput = _output;
            var gallery = new Gallery(_output);
            Plugin.Media.CrossMedia.Current = gallery;
            ActivityThread.DocumentPicker = gallery.PickFile;

            // The app's code is loaded from its package before the manifest's classes are looked up in it.
            Assembly.Load(AppAssembly);
            Looper.PrepareMainLooper();
            var manifest = AppManifest.Load(Path.Combine(appDirectory, "Properties", "AndroidManifest.xml"));
            ActivityThread.StartApplication(manifest);
            ActivityThread.LaunchMainActivity();
        }

        /// <summary>Runs the main loop until nothing ran on it or finished on the thread pool for <see cref="Idle"/>, or for at most <paramref name="limit"/>. False once the app has ended.</summary>
        public bool RunUntilIdle(TimeSpan limit)
        {
            var clock = Stopwatch.StartNew();
            var quietSince = TimeSpan.Zero;
            var poolDone = ThreadPool.CompletedWorkItemCount;
            var seen = TimeSpan.Zero;
            while (clock.Elapsed < limit)
            {
                if (!Run(TimeSpan.FromMilliseconds(20), out var ran))
                {
                    return false;
                }

                if (clock.Elapsed - seen >= TimeSpan.FromSeconds(1))
                {
                    seen = clock.Elapsed;
                    _seenWhileBusy.Add(Screen());
                }

                var done = ThreadPool.CompletedWorkItemCount;
                if (ran > 0 || done != poolDone || ThreadPool.PendingWorkItemCount > 0)
                {
                    quietSince = clock.Elapsed;
                    poolDone = done;
                }
                else if (clock.Elapsed - quietSince >= Idle)
                {
                    break;
                }
            }

            return true;
        }

        /// <summary>Runs what is due on the main loop, waiting up to <paramref name="wait"/> for more. False once the app has ended.</summary>
        public bool Run(TimeSpan wait, out int ran)
        {
            ran = 0;
            var looper = Looper.MainLooper;
            try
            {
                ran = looper.RunDue();
                if (!looper.IsQuitting)
                {
                    looper.WaitForDue(wait);
                }
            }
            catch (Exception e)
            {
                Crash = e;
                _output.WriteLine($"[device] the app stopped: {e.GetType().Name}: {e.Message}");
                Console.Error.WriteLine(e);
                return false;
            }

            return !looper.IsQuitting;
        }

        /// <summary>
        /// The user leaves the app before its process ends (quit, or no more input): as on Android, the app goes to the
        /// background first (its top activity paused and stopped), and the main loop runs until idle so that what the app
        /// does on leaving (saving its settings) is done.
        /// </summary>
        public void Leave()
        {
            if (Crash != null || Looper.MainLooper.IsQuitting)
            {
                return;
            }

            new Handler(Looper.MainLooper).Post(() => ActivityThread.MoveToBackground(true));
            RunUntilIdle(Patience);
        }

        /// <summary>The screen as text: each shown window bottom to top (dialogs on top), its visible views top-down.</summary>
        public string Screen()
        {
            DrawLaidOut();
            var text = new StringBuilder();
            foreach (var root in ShownWindows.Roots.Where(r => r.Visibility == ViewStates.Visible))
            {
                text.AppendLine("--- " + WindowName(root) + " ---");
                foreach (var node in Nodes(root))
                {
                    node.Render(text, 0);
                }
            }

            return text.Length == 0 ? "--- nothing on the screen ---" + System.Environment.NewLine : text.ToString();
        }

        /// <summary>
        /// Carries out one command (screen, tap ID[#row], longtap ID[#row], type ID TEXT, back, drag ID FROM TO, draw ID, touch ID X Y,
        /// drag ID X1 Y1 X2 Y2, wait SECONDS ["TEXT"], quit), then runs the main loop until idle and prints the screen. False for quit or once the app has ended.
        /// </summary>
        public bool Execute(string line)
        {
            (_seenBefore, _seenWhileBusy, _shownWhileBusy) = (_seenWhileBusy, new List<string>(), null);
            var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return true;
            }

            var rest = words.Length > 1 ? words[1].Trim() : string.Empty;
            Action act;
            var keys = string.Empty;
            EditText typing = null;
            switch (words[0].ToLowerInvariant())
            {
                case "quit":
                    return false;
                case "screen":
                    act = null;
                    break;
                case "back":
                    act = ActivityThread.PressBack;
                    break;
                case "wait":
                    act = null;
                    var quote = rest.IndexOf('"');
                    if (!Wait(double.TryParse(quote < 0 ? rest : rest[..quote], out var seconds) ? seconds : 1, quote < 0 ? null : rest[(quote + 1)..^(rest.EndsWith('"') ? 1 : 0)]))
                    {
                        return false;
                    }

                    break;
                case "tap":
                case "longtap":
                    var target = Find(rest);
                    var longTap = words[0].Length > 3;
                    act = target == null ? null : () => Report(Touch(target, longTap));
                    break;
                case "type":
                    var parts = rest.Split(' ', 2);
                    var field = Find(parts[0]);
                    var text = parts.Length > 1 ? parts[1] : string.Empty;
                    if (field is DatePicker picker)
                    {
                        // A date picker's wheels turn to the date typed, YYYY-MM-DD.
                        act = DateTime.TryParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                            ? () => picker.DateTime = date : () => Report($"{parts[0]} takes a date, YYYY-MM-DD");
                        break;
                    }

                    var edit = field as EditText ?? Descendants(field).OfType<EditText>().FirstOrDefault();
                    act = field == null ? null : edit == null ? () => Report($"{parts[0]} is no text field") : !edit.Enabled ? () => Report($"{parts[0]} is disabled") : () => edit.TypeText(text[..Math.Min(1, text.Length)]);
                    (typing, keys) = (edit, edit?.Enabled != true ? string.Empty : text[Math.Min(1, text.Length)..]);
                    break;
                case "drag" when Words(rest).Count > 3 || Words(rest).Skip(1).Any(w => w.StartsWith('"')):
                case "touch":
                    act = null;
                    if (!Gesture(words[0].ToLowerInvariant() == "touch", Words(rest)))
                    {
                        return false;
                    }

                    break;
                case "drag":
                    act = Drag(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                    break;
                case "draw":
                    var drawn = Find(rest);
                    act = drawn == null ? null : () => LayOutAndDraw(drawn);
                    break;
                default:
                    Report("commands: screen, tap ID[#row], longtap ID[#row], type ID TEXT, back, drag ID FROM TO, draw ID, touch ID X Y, drag ID X1 Y1 X2 Y2, wait SECONDS [\"TEXT\"], quit");
                    return true;
            }

            if (act != null)
            {
                // Input reaches the app through its main loop, as Android's input events do.
                new Handler(Looper.MainLooper).Post(act);
            }

            if (!RunUntilIdle(Patience))
            {
                return false;
            }

            // The other keys of a typed text, one at a time with the app running between them (a second at most, as a
            // typist's next key comes), then until idle after the last.
            for (var i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                new Handler(Looper.MainLooper).Post(() => typing.PressKey(key));
                if (!RunUntilIdle(i < keys.Length - 1 ? TimeSpan.FromSeconds(1) : Patience))
                {
                    return false;
                }
            }

            _output.Write(_shownWhileBusy == null ? Screen() : "[device] shown while the app was busy:" + System.Environment.NewLine + _shownWhileBusy);
            _output.Flush();
            return true;
        }

        /// <summary>Lets the app run for <paramref name="seconds"/>, or until the screen shows <paramref name="until"/> when given.</summary>
        private bool Wait(double seconds, string until = null)
        {
            var seen = until == null ? null : _seenBefore.Find(screen => screen.Contains(until, StringComparison.Ordinal));
            if (seen != null)
            {
                if (!RunUntilIdle(Patience))
                {
                    return false;
                }

                _shownWhileBusy = Screen().Contains(until, StringComparison.Ordinal) ? null : seen;
                return true;
            }

            return RunUntil(until == null ? () => false : () => Screen().Contains(until, StringComparison.Ordinal), TimeSpan.FromSeconds(seconds));
        }

        /// <summary>Lets the app run until <paramref name="done"/> (looked at first and then every 250 ms), or for <paramref name="limit"/>. False once the app has ended.</summary>
        private bool RunUntil(Func<bool> done, TimeSpan limit)
        {
            var clock = Stopwatch.StartNew();
            var looked = TimeSpan.FromSeconds(-1);
            while (clock.Elapsed < limit)
            {
                if (clock.Elapsed - looked >= TimeSpan.FromMilliseconds(250))
                {
                    looked = clock.Elapsed;
                    if (done())
                    {
                        break;
                    }
                }

                if (!Run(TimeSpan.FromMilliseconds(50), out _))
                {
                    return false;
                }
            }

            return true;
        }

        private void Report(string message)
        {
            if (message != null)
            {
                _output.WriteLine("[device] " + message);
            }
        }

        /// <summary>A tap goes to the view under the finger and up to the first one that takes clicks, as Android's touch dispatch does.</summary>
        private static string Touch(View target, bool longTap)
        {
            for (var view = target; view != null; view = view.Parent as View)
            {
                var takesClicks = view.Clickable || view.LongClickable || view.HasOnClickListeners;
                if (!view.Enabled)
                {
                    if (takesClicks || view == target)
                    {
                        return $"{Describe(view)} is disabled";
                    }

                    continue;
                }

                var handled = longTap ? view.PerformLongClick() : view.PerformClick();
                if (handled || takesClicks)
                {
                    return null;
                }

                if (view.Parent is AdapterView list && view.Parent is not AbsSpinner)
                {
                    var position = list.GetPositionForView(view);
                    var id = list.GetItemIdAtPosition(position);
                    if (longTap ? list.PerformItemLongClick(view, position, id) : list.PerformItemClick(view, position, id))
                    {
                        return null;
                    }
                }
            }

            return $"nothing took the {(longTap ? "long tap" : "tap")} on {Describe(target)}";
        }

        /// <summary>The words of a command, a quoted text kept as one word with its quotes.</summary>
        private static List<string> Words(string text) =>
            System.Text.RegularExpressions.Regex.Matches(text, "\"[^\"]*\"|\\S+").Select(m => m.Value).ToList();

        /// <summary>
        /// A finger on view ID at a point: X Y (its own pixels, as the screen lists what it draws) or "TEXT" (the middle of
        /// where that text was drawn in it): down, held 0.1 s and up (touch), or down, moved to the second point in small
        /// steps and up (drag), the app running between them. The view is laid out and drawn first, as it would be on a
        /// phone's screen. False once the app has ended.
        /// </summary>
        private bool Gesture(bool touch, List<string> words)
        {
            var usage = touch ? "touch ID X Y, touch ID \"TEXT\"" : "drag ID X1 Y1 X2 Y2 (a point may be \"TEXT\")";
            var view = words.Count > 1 ? Find(words[0]) : null;
            if (view == null)
            {
                Report(words.Count > 1 ? null : usage);
                return true;
            }

            LayOutAndDraw(view);
            var points = new List<(float X, float Y)>();
            for (var i = 1; i < words.Count; i++)
            {
                if (words[i].Length > 1 && words[i].StartsWith('"') && words[i].EndsWith('"'))
                {
                    // A text not drawn yet (the app still loading what it stands for) is waited for, as a view is.
                    var text = words[i][1..^1];
                    (string Text, float X, float Y) drawn = default;
                    RunUntil(() =>
                    {
                        LayOutAndDraw(view);
                        drawn = new[] { view }.Concat(Descendants(view)).Where(_drawnTexts.ContainsKey).SelectMany(v => _drawnTexts[v]).LastOrDefault(t => t.Text == text);
                        return drawn.Text != null;
                    }, Patience);

                    if (drawn.Text == null)
                    {
                        Report($"no {words[i]} drawn in {words[0]}");
                        return true;
                    }

                    points.Add((drawn.X, drawn.Y));
                }
                else if (i + 1 < words.Count && float.TryParse(words[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var x)
                         && float.TryParse(words[i + 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var y))
                {
                    points.Add((x, y));
                    i++;
                }
                else
                {
                    points.Clear();
                    break;
                }
            }

            if (points.Count != (touch ? 1 : 2))
            {
                Report(usage);
                return true;
            }

            if (!touch)
            {
                var (from, to) = (points[0], points[1]);
                float dx = to.X - from.X, dy = to.Y - from.Y;
                var steps = Math.Max(2, (int)Math.Ceiling(Math.Sqrt(dx * dx + dy * dy) / 8));
                points = new[] { from }.Concat(Enumerable.Range(1, steps).Select(i => (from.X + dx * i / steps, from.Y + dy * i / steps))).ToList();
            }

            // Not a double tap with the touch before.
            var sinceUp = SystemClock.UptimeMillis() - _lastTouchUp;
            if (sinceUp < 400 && !Wait((400 - sinceUp) / 1000.0))
            {
                return false;
            }

            var downTime = SystemClock.UptimeMillis();
            for (var i = 0; i <= points.Count; i++)
            {
                var (x, y) = points[Math.Min(i, points.Count - 1)];
                var action = i == 0 ? MotionEventActions.Down : i == points.Count ? MotionEventActions.Up : MotionEventActions.Move;
                new Handler(Looper.MainLooper).Post(() =>
                {
                    if (action == MotionEventActions.Down)
                    {
                        LayOutAndDraw(view);
                    }

                    view.DispatchTouchEvent(MotionEvent.Obtain(downTime, SystemClock.UptimeMillis(), action, x, y, 0));
                });
                // A tap is held 0.1 s; a drag moves every 50 ms and rests at its end before the finger lifts.
                if (!(i == points.Count - 1 && !touch ? RunUntilIdle(TimeSpan.FromSeconds(1)) : Wait(touch ? 0.1 : 0.05)))
                {
                    return false;
                }
            }

            _lastTouchUp = SystemClock.UptimeMillis();
            return true;
        }

        /// <summary>
        /// Lays the view out at its size, or the screen's when it has none, each view in it filling its parent, and draws it,
        /// keeping the texts drawn; from then on it is drawn again for each screen.
        /// </summary>
        private void LayOutAndDraw(View root)
        {
            if (!_laidOut.Contains(root))
            {
                _laidOut.Add(root);
            }

            var width = root.Width > 0 ? root.Width : root.RootView.Width;
            var height = root.Height > 0 ? root.Height : root.RootView.Height;
            Measure(root, width, height);
            root.Layout(root.Left, root.Top, root.Left + width, root.Top + height);
            var canvas = new Android.Graphics.Canvas(Android.Graphics.Bitmap.CreateBitmap(width, height, Android.Graphics.Bitmap.Config.Argb8888))
            {
                TextDrawn = (drawing, text, x, y) =>
                {
                    if (drawing == null)
                    {
                        return;
                    }

                    if (!_drawnTexts.TryGetValue(drawing, out var texts))
                    {
                        _drawnTexts[drawing] = texts = new List<(string Text, float X, float Y)>();
                    }

                    texts.Add((text, x, y));
                },
            };
            foreach (var view in new[] { root }.Concat(Descendants(root)))
            {
                _drawnTexts.Remove(view);
            }

            root.Draw(canvas);
        }

        private static void Measure(View view, int width, int height)
        {
            if (view.Visibility == ViewStates.Gone)
            {
                return;
            }

            view.Measure(View.MeasureSpec.MakeMeasureSpec(width, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(height, MeasureSpecMode.Exactly));
            foreach (var child in Children(view))
            {
                Measure(child, width, height);
            }
        }

        /// <summary>The laid-out views still shown are drawn again (what they show may have changed); the others are forgotten.</summary>
        private void DrawLaidOut()
        {
            _laidOut.RemoveAll(v => !v.IsAttachedToWindow);
            _drawnTexts.Clear();
            foreach (var view in _laidOut.Where(v => v.IsShown).ToList())
            {
                LayOutAndDraw(view);
            }
        }

        private Action Drag(string[] words)
        {
            if (words.Length != 3 || !int.TryParse(words[1], out var from) || !int.TryParse(words[2], out var to))
            {
                Report("drag ID FROM TO");
                return null;
            }

            if (Find(words[0]) is not RecyclerView list)
            {
                Report($"no list {words[0]} on the screen");
                return null;
            }

            var helper = Enumerable.Range(0, list.ItemDecorationCount).Select(list.GetItemDecorationAt).OfType<ItemTouchHelper>().FirstOrDefault();
            if (helper == null)
            {
                Report($"the rows of {words[0]} cannot be dragged");
                return null;
            }

            return () => Report($"row #{from} dropped at #{helper.Drag(from, to)}");
        }

        /// <summary>
        /// The view named by ID (its id name), ID#ROW (row ROW of the list ID, the view ID in row ROW of a list, or else the ROW-th view ID), #ROW (row
        /// ROW of the first list) or "TEXT" (the view showing that text), looked for in the top window only. One not on the screen
        /// yet (the app still loading it) is waited for, at most <see cref="Patience"/>.
        /// </summary>
        private View Find(string name)
        {
            var hash = name.LastIndexOf('#');
            if (hash >= 0 && !name.StartsWith('"') && !int.TryParse(name.Substring(hash + 1), out _))
            {
                Report($"no row number in {name}");
                return null;
            }

            View view = null;
            RunUntil(() => (view = FindShown(name)) != null, Patience);
            if (view == null)
            {
                Report($"no {name} on the screen");
            }

            return view;
        }

        private View FindShown(string name)
        {
            var hash = name.LastIndexOf('#');
            var row = -1;
            if (hash >= 0 && !name.StartsWith('"'))
            {
                row = int.Parse(name.Substring(hash + 1));
            }

            var id = hash >= 0 && !name.StartsWith('"') ? name.Substring(0, hash) : name;
            var text = id.Length > 1 && id.StartsWith('"') && id.EndsWith('"') ? id.Substring(1, id.Length - 2) : null;
            // Input reaches the top window only: a dialog or popup over the screen takes the touches and the keys.
            foreach (var root in ShownWindows.Roots.Where(r => r.Visibility == ViewStates.Visible).Reverse().Take(1))
            {
                var visible = Visible(root).ToList();
                if (text != null)
                {
                    var shown = visible.FirstOrDefault(v => TextOf(v) == text || v.ContentDescription == text);
                    if (shown != null)
                    {
                        return shown;
                    }

                    continue;
                }

                if (row < 0)
                {
                    // A view with no id is named by its class, as the screen shows it (a dialog's DatePicker).
                    var found = visible.FirstOrDefault(v => IdName(v.Id) == id) ?? visible.FirstOrDefault(v => IdName(v.Id) == null && v.GetType().Name == id);
                    if (found != null)
                    {
                        return found;
                    }

                    continue;
                }

                foreach (var list in visible)
                {
                    var rowView = Rows(list)?.Where(r => r.Position == row).Select(r => r.View).FirstOrDefault();
                    if (rowView == null)
                    {
                        continue;
                    }

                    if (id.Length == 0 || IdName(list.Id) == id)
                    {
                        return rowView;
                    }

                    var inRow = Visible(rowView).FirstOrDefault(v => IdName(v.Id) == id);
                    if (inRow != null)
                    {
                        return inRow;
                    }
                }

                var nth = visible.Where(v => IdName(v.Id) == id).ElementAtOrDefault(row);
                if (nth != null)
                {
                    return nth;
                }
            }

            return null;
        }

        private static string WindowName(View root)
        {
            var activity = ActivityThread.Activities.FirstOrDefault(a => a.Window?.DecorView == root);
            if (activity != null)
            {
                return activity.GetType().Name;
            }

            var dialog = ActivityThread.ShownDialogs.FirstOrDefault(d => d.Window?.DecorView == root);
            if (dialog != null)
            {
                return "dialog " + dialog.GetType().Name + (string.IsNullOrEmpty(dialog.Title) ? string.Empty : " " + Quote(dialog.Title));
            }

            return "popup";
        }

        /// <summary>What a view adds to the screen: its own line with its content below it, or, when it shows nothing of its own, the lines of what it holds (itself as a group when it holds several).</summary>
        private List<Node> Nodes(View view)
        {
            var nodes = new List<Node>();
            if (view.Visibility != ViewStates.Visible)
            {
                return nodes;
            }

            var children = new List<Node>();
            var rows = Rows(view);
            if (rows != null)
            {
                children.AddRange(rows.Select(r => Node.Row(r.Position, Nodes(r.View))));
            }
            else if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    children.AddRange(Nodes(group.GetChildAt(i)));
                }
            }

            var label = Label(view);
            if (label == null && (rows == null || rows.Count == 0) && children.Count < 2)
            {
                return children;
            }

            nodes.Add(label == null ? new Node(view.GetType().Name, children, true) : new Node(label, children));
            return nodes;
        }

        /// <summary>The line of a view that has an id or shows a text: id name, class, text, hint, error, check and enabled state. Null for one that has neither.</summary>
        private string Label(View view)
        {
            var drew = _drawnTexts.TryGetValue(view, out var texts) ? "drew " + string.Join(", ", texts.Select(t => $"{Quote(t.Text)} at {t.X:0},{t.Y:0}")) : null;
            var id = IdName(view.Id);
            var text = TextOf(view);
            var hint = (view as TextView)?.Hint ?? (view as TextInputLayout)?.Hint;
            var error = (view as TextView)?.Error ?? (view as TextInputLayout)?.Error;
            var description = string.IsNullOrEmpty(text) ? view.ContentDescription : null;
            if (id == null && string.IsNullOrEmpty(text) && string.IsNullOrEmpty(hint) && string.IsNullOrEmpty(description) && drew == null)
            {
                return null;
            }

            var line = new StringBuilder(id == null ? view.GetType().Name : id + " " + view.GetType().Name);
            if (text != null && (text.Length > 0 || view is EditText))
            {
                line.Append(' ').Append(Quote(text));
            }

            Append(line, "hint", hint);
            Append(line, "error", error);
            Append(line, "desc", description);
            var isChecked = (view as CompoundButton)?.Checked ?? (view as CheckedTextView)?.Checked;
            if (isChecked != null)
            {
                line.Append(isChecked.Value ? " [x]" : " [ ]");
            }

            if (view.Selected || (view as TabLayout.TabView)?.Tab.IsSelected == true)
            {
                line.Append(" (selected)");
            }

            if (!view.Enabled)
            {
                line.Append(" (disabled)");
            }

            if (drew != null)
            {
                line.Append(' ').Append(drew);
            }

            return line.ToString();
        }

        private static void Append(StringBuilder line, string name, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                line.Append(' ').Append(name).Append(' ').Append(Quote(value));
            }
        }

        /// <summary>A text view's text; a web view's page address (the device renders no page); the date a date picker's wheels show.</summary>
        private static string TextOf(View view) => (view as TextView)?.Text ?? (view as Android.Webkit.WebView)?.Url ?? (view as DatePicker)?.DateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

        private static string Describe(View view) => IdName(view.Id) ?? (TextOf(view) is { Length: > 0 } text ? Quote(text) : view.GetType().Name);

        private static string Quote(string text) => "\"" + text.Replace("\r", string.Empty).Replace("\n", "\\n") + "\"";

        /// <summary>The name of a view id: the app's (Resource.Id) or Android's (android:NAME); null for none.</summary>
        private static string IdName(int id)
        {
            if (id == View.NoId || id == 0 || id == Android.Resource.Id.Content)
            {
                return null;
            }

            var name = ResourceTable.GetName(id, "Id");
            if (name != null)
            {
                return name;
            }

            var field = typeof(Android.Resource.Id).GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == id);
            return field == null ? null : "android:" + char.ToLowerInvariant(field.Name[0]) + field.Name.Substring(1);
        }

        /// <summary>The numbered rows of a list (RecyclerView, ListView) or the tabs of a TabLayout; null for other views.</summary>
        private static List<(int Position, View View)> Rows(View view)
        {
            switch (view)
            {
                case RecyclerView recycler:
                    return Children(recycler).Select(c => (recycler.GetChildAdapterPosition(c), c)).ToList();
                case AdapterView list when list is not AbsSpinner:
                    return Children(list).Select(c => (list.GetPositionForView(c), c)).ToList();
                case TabLayout tabs:
                    return Enumerable.Range(0, tabs.TabCount).Select(i => (i, (View)tabs.GetTabAt(i).View)).ToList();
                default:
                    return null;
            }
        }

        private static IEnumerable<View> Children(View view)
        {
            var group = view as ViewGroup;
            for (var i = 0; i < (group?.ChildCount ?? 0); i++)
            {
                yield return group.GetChildAt(i);
            }
        }

        private static IEnumerable<View> Descendants(View view) => view == null ? Enumerable.Empty<View>() : Children(view).SelectMany(c => new[] { c }.Concat(Descendants(c)));

        /// <summary>The visible views under a root that a finger reaches, top-down: an open drawer covers its layout's content.</summary>
        private static IEnumerable<View> Visible(View view)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                yield break;
            }

            yield return view;
            var drawers = view is AndroidX.DrawerLayout.Widget.DrawerLayout layout ? Children(view).Where(layout.IsDrawerOpen).ToList() : null;
            foreach (var child in (drawers?.Count > 0 ? drawers : Children(view)).SelectMany(Visible))
            {
                yield return child;
            }
        }

        private sealed class Node
        {
            private readonly string _line;
            private readonly List<Node> _children;
            private readonly bool _group;

            public Node(string line, List<Node> children, bool group = false)
            {
                _line = line;
                _children = children;
                _group = group;
            }

            /// <summary>A numbered row: what it shows below its number, or on the number's line when that is one view.</summary>
            public static Node Row(int position, List<Node> content) =>
                content.Count != 1 ? new Node("#" + position, content)
                : content[0]._group ? new Node("#" + position, content[0]._children)
                : new Node($"#{position} {content[0]._line}", content[0]._children);

            public void Render(StringBuilder text, int depth)
            {
                text.Append(' ', depth * 2).AppendLine(_line);
                foreach (var child in _children)
                {
                    child.Render(text, depth + 1);
                }
            }
        }
    }
}
