using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// The program as its user runs it (README "Start"): the server stand-in (stubs/Server, one for the test run, on the
    /// loopback ports of the app's settings file as installed beside the app) and the app on the device stand-in (examples/AndroidHost) in a process
    /// of its own, driven by the device's commands, one a line, as typed there.
    /// </summary>
    public static class OnDevice
    {
        private static readonly Lazy<string> TrustFile = new(StartServer, LazyThreadSafetyMode.ExecutionAndPublication);
        private static readonly List<string> DataFolders = new();

        /// <summary>The commands that sign in from the first screen of a new install, waiting (at most a minute) for <paramref name="until"/>.</summary>
        public static string[] SignIn(string email, string password, string until = "TradeAppMenuItem") =>
            [WaitFor("LogInClickableTextView", 60), "tap LogInClickableTextView", .. SignInAgain(email, password, until)];

        /// <summary>The commands that sign in from the sign-in screen (where the app opens once a user has signed in).</summary>
        public static string[] SignInAgain(string email, string password, string until = "TradeAppMenuItem") =>
        [
            WaitFor("LoginButton Button", 60),
            $"type EmailOrCTraderIdDecoratedEditText {email}",
            $"type PasswordDecoratedEditText {password}",
            "tap LoginButton",
            WaitFor(until, 60)
        ];

        /// <summary>What the trading screen's toolbar shows once the trading server's connection is up (the account's name): signing in waits for it where the job needs the account's data.</summary>
        public const string Connected = "LinkedTraderAccountLogin";

        /// <summary>Lets the app run until the screen shows <paramref name="text"/>, at most <paramref name="seconds"/> (a server's answer may be slow to come).</summary>
        public static string WaitFor(string text, int seconds = 30) => $"wait {seconds} \"{text}\"";

        /// <summary>The subjects of the reports the app sent to the test run's server stand-in so far (an error report is a fault).</summary>
        public static string Reports() => string.Concat(Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(TrustFile.Value), "reports"))
            .GetFiles("*Subject.txt", SearchOption.AllDirectories).Select(f => File.ReadAllText(f.FullName) + "\n"));

        /// <summary>A new app-data folder (a new install); removed when the test run ends.</summary>
        public static string NewInstall()
        {
            var data = Path.Combine(Path.GetTempPath(), "AndroidHost-test-" + Guid.NewGuid().ToString("N"));
            lock (DataFolders)
            {
                DataFolders.Add(data);
            }
            return data;
        }

        /// <summary>Runs the app on a new install with <paramref name="commands"/>; returns what the device printed.</summary>
        public static string Run(params string[] commands) => Run(NewInstall(), commands);

        /// <summary>Runs the app on the install <paramref name="data"/> (kept between runs as a device keeps it).</summary>
        public static string Run(string data, params string[] commands) => RunProgram(typeof(AndroidHost.Device).Assembly.Location, data, commands);

        /// <summary>
        /// Runs a dev build of the app (its settings file with ShowTestTools on, the test tools shown) on the install
        /// <paramref name="data"/>: a copy of the device and app of its own, so other tests keep the plain build.
        /// </summary>
        public static string RunDevBuild(string data, params string[] commands) => RunProgram(DevBuild.Value, data, commands);

        private static readonly Lazy<string> DevBuild = new(() => CopyOfTheApp(settings => settings.Replace("\"ShowTestTools\": false", "\"ShowTestTools\": true")),
            LazyThreadSafetyMode.ExecutionAndPublication);

        /// <summary>
        /// Runs the app on a new install against a server stand-in of its own, on the stand-in's data.json changed by
        /// <paramref name="editData"/>: for a job that changes what every user of the shared stand-in sees (a maintenance
        /// period). The app is a copy whose settings file names the own server's ports (the shared one's plus 50).
        /// </summary>
        public static string RunWithOwnServer(Func<string, string> editData, params string[] commands)
        {
            var serverData = Path.Combine(Directory.CreateDirectory(NewInstall()).FullName, "data.json");
            File.WriteAllText(serverData, editData(File.ReadAllText(Source("stubs/Server/data.json"))));
            var settingsFile = Path.Combine(AppContext.BaseDirectory, "Assets", "BuildConfiguration.json");
            var settings = File.ReadAllText(settingsFile);
            foreach (var port in Regex.Matches(settings, @"(?:Port"": |127\.0\.0\.1:)(\d+)").Select(m => m.Groups[1].Value).Distinct())
            {
                settings = Regex.Replace(settings, $@"\b{port}\b", (int.Parse(port) + 50).ToString());
            }
            var program = CopyOfTheApp(_ => settings);
            var trustFile = StartServer(Path.Combine(Path.GetDirectoryName(program), "Assets", "BuildConfiguration.json"), serverData, out var server);
            try
            {
                return RunProgram(program, NewInstall(), commands, trustFile);
            }
            finally
            {
                server.Kill(true);
            }
        }

        /// <summary>A copy of the device and app, its settings file changed by <paramref name="edit"/>.</summary>
        private static string CopyOfTheApp(Func<string, string> edit)
        {
            var from = Path.GetDirectoryName(typeof(AndroidHost.Device).Assembly.Location);
            var to = NewInstall();
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                var copy = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            var settings = Path.Combine(to, "Assets", "BuildConfiguration.json");
            File.WriteAllText(settings, edit(File.ReadAllText(settings)));
            return Path.Combine(to, Path.GetFileName(typeof(AndroidHost.Device).Assembly.Location));
        }

        private static string RunProgram(string program, string data, string[] commands, string trustFile = null)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            foreach (var argument in new[] { program, "--app", Source(AndroidHost.Device.AppFolder), "--data", data })
            {
                start.ArgumentList.Add(argument);
            }
            start.Environment["SSL_CERT_FILE"] = trustFile ?? TrustFile.Value;

            using var process = Process.Start(start);
            var output = process.StandardOutput.ReadToEndAsync();
            var error = process.StandardError.ReadToEndAsync();
            foreach (var command in commands)
            {
                process.StandardInput.WriteLine(command);
            }
            process.StandardInput.Close();
            if (!process.WaitForExit(600_000))
            {
                process.Kill(true);
                Assert.Fail("the app did not end\n" + output.Result);
            }
            Assert.True(process.ExitCode == 0, $"exit code {process.ExitCode}\n{output.Result}\n{error.Result}");
            return output.Result;
        }

        /// <summary>The screen printed after the last command, without the command's own line (or the first screen when none was given).</summary>
        public static string LastScreen(string transcript)
        {
            var last = transcript.LastIndexOf("\n> ", StringComparison.Ordinal);
            return last < 0 ? transcript : transcript[(transcript.IndexOf('\n', last + 1) + 1)..];
        }

        private static string StartServer() =>
            StartServer(Path.Combine(AppContext.BaseDirectory, "Assets", "BuildConfiguration.json"), Source("stubs/Server/data.json"), out _);

        private static string StartServer(string settingsFile, string dataFile, out Process server)
        {
            var folder = Path.Combine(Path.GetTempPath(), "stub-server-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var trustFile = Path.Combine(folder, "ca.pem");
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (var argument in new[]
                     {
                         typeof(global::Server.Program).Assembly.Location,
                         "--settings", settingsFile,
                         "--data", dataFile,
                         "--trust-file", trustFile,
                         "--until-input-ends" // ends with the test run's process, however that ends
                     })
            {
                start.ArgumentList.Add(argument);
            }

            var process = server = Process.Start(start);
            var ready = new ManualResetEventSlim();
            process.OutputDataReceived += (_, e) =>
            {
                if (e.Data?.EndsWith(" ready") == true)
                {
                    ready.Set();
                }
            };
            process.ErrorDataReceived += (_, _) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            AppDomain.CurrentDomain.ProcessExit += (_, _) =>
            {
                if (!process.HasExited)
                {
                    process.Kill(true);
                }
                lock (DataFolders)
                {
                    foreach (var data in DataFolders.Append(folder).Where(Directory.Exists))
                    {
                        Directory.Delete(data, true);
                    }
                }
            };
            Assert.True(ready.Wait(60_000) && !process.HasExited, "the server stand-in did not start");
            return trustFile;
        }

        private static string Source(string path, [CallerFilePath] string thisFile = null) =>
            Path.GetFullPath(Path.Combine(Path.GetDirectoryName(thisFile), "..", "..", "..", path));
    }
}
