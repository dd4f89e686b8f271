using System.Collections.Concurrent;

namespace AndroidHost
{
    /// <summary>
    /// Starts the Android app (016) as Android does and is its device: prints the screen as text and takes the user's
    /// commands on stdin (README.md "Start"). With no more input it quits.
    /// Options: --app DIR (016's src folder), --data DIR (the app-data folder, kept between runs), --fresh (empties it
    /// first, as a new install), --idle MS (quiet time that counts as idle), --start SECONDS (longest wait for the first screen).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The screen is the device's stdout; what the app itself writes to the console goes to the log (stderr), as on Android.
            var screen = Console.Out;
            Console.SetOut(Console.Error);
            string app = null;
            var data = Path.Combine(Path.GetTempPath(), "AndroidHost", "app-data");
            var fresh = false;
            var device = new Device(screen);
            var start = TimeSpan.FromSeconds(60);
            for (var i = 0; i < args.Length; i++)
            {
                var value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--app":
                        app = value;
                        i++;
                        break;
                    case "--data":
                        data = Path.GetFullPath(value ?? data);
                        i++;
                        break;
                    case "--fresh":
                        fresh = true;
                        break;
                    case "--idle":
                        device.Idle = TimeSpan.FromMilliseconds(int.Parse(value ?? "250"));
                        i++;
                        break;
                    case "--start":
                        start = TimeSpan.FromSeconds(int.Parse(value ?? "60"));
                        i++;
                        break;
                    default:
                        Console.Error.WriteLine("usage: AndroidHost [--app DIR] [--data DIR] [--fresh] [--idle MS] [--start SECONDS]");
                        return 2;
                }
            }

            if (fresh && Directory.Exists(data))
            {
                Directory.Delete(data, true);
            }

            // An exception no thread of the app catches ends the process, as on a device; the device says so first.
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                screen.WriteLine($"[device] the app stopped: {e.ExceptionObject.GetType().Name}: {(e.ExceptionObject as Exception)?.Message}");
                screen.Flush();
            };

            var commands = ReadLines(Console.In);
            try
            {
                device.Start(app ?? Device.FindAppDirectory(Environment.CurrentDirectory, AppContext.BaseDirectory), data);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[device] the app failed to start: " + e);
                return 1;
            }

            var running = device.RunUntilIdle(start);
            if (running)
            {
                screen.Write(device.Screen());
                screen.Flush();
            }

            while (running)
            {
                if (!commands.TryTake(out var line, 0))
                {
                    if (commands.IsCompleted)
                    {
                        break;
                    }

                    // The app keeps running while the user thinks.
                    running = device.Run(TimeSpan.FromMilliseconds(50), out _);
                    continue;
                }

                if (Console.IsInputRedirected)
                {
                    screen.WriteLine("> " + line);
                }

                running = device.Execute(line);
            }

            device.Leave();
            screen.Flush();
            if (Android.App.ActivityThread.Restarting)
            {
                return StartAgain(args, commands);
            }

            // The app's own threads do not hold the process, as on a device where the process ends with the app.
            Environment.Exit(device.Crash == null ? 0 : 1);
            return 0;
        }

        /// <summary>
        /// The app's process was killed while Android still had an activity of it (a restart): as Android starts the app's
        /// process again, the device starts itself again on the same install (not --fresh) and hands it the input still to come.
        /// </summary>
        private static int StartAgain(string[] args, BlockingCollection<string> commands)
        {
            var start = new System.Diagnostics.ProcessStartInfo(Environment.ProcessPath) { RedirectStandardInput = true };
            if (Path.GetFileNameWithoutExtension(Environment.ProcessPath) == "dotnet")
            {
                start.ArgumentList.Add(typeof(Program).Assembly.Location);
            }

            foreach (var arg in args.Where(a => a != "--fresh"))
            {
                start.ArgumentList.Add(arg);
            }

            using var process = System.Diagnostics.Process.Start(start);
            foreach (var line in commands.GetConsumingEnumerable())
            {
                process.StandardInput.WriteLine(line);
            }

            process.StandardInput.Close();
            process.WaitForExit();
            Environment.Exit(process.ExitCode);
            return process.ExitCode;
        }

        /// <summary>The lines typed on stdin, read on a thread of their own so that the main loop runs meanwhile.</summary>
        private static BlockingCollection<string> ReadLines(TextReader input)
        {
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = input.ReadLine()) != null)
                {
                    lines.Add(line);
                }

                lines.CompleteAdding();
            }) { IsBackground = true, Name = "stdin" }.Start();
            return lines;
        }
    }
}
