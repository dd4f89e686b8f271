using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// The start as the README gives it: the host (examples/AndroidHost) does Android's part and prints the first
    /// screen, in a process of its own as on a device; on a first run (a fresh app-data folder) that is the sign-up screen.
    /// </summary>
    public class AppStartTests
    {
        [Fact]
        public void FirstRun_ShowsTheSignUpScreen()
        {
            var data = Path.Combine(Path.GetTempPath(), "AndroidHost-test-" + Guid.NewGuid().ToString("N"));
            var host = typeof(AndroidHost.Device).Assembly.Location;
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            foreach (var argument in new[] { host, "--app", AppDirectory(), "--data", data })
            {
                start.ArgumentList.Add(argument);
            }

            string screen;
            try
            {
                using var process = Process.Start(start);
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEndAsync();
                var error = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(180_000))
                {
                    process.Kill(true);
                    Assert.Fail("the host did not exit");
                }

                screen = output.Result;
                Assert.True(process.ExitCode == 0, $"exit code {process.ExitCode}\n{screen}\n{error.Result}");
            }
            finally
            {
                if (Directory.Exists(data))
                {
                    Directory.Delete(data, true);
                }
            }

            Assert.Contains("--- MainActivity ---", screen);
            Assert.Contains("PasswordDecoratedEditText", screen);
            Assert.Contains("SignUpButton", screen);
            Assert.Contains("LogInClickableTextView", screen);
        }

        private static string AppDirectory([CallerFilePath] string thisFile = null) =>
            Path.GetFullPath(Path.Combine(Path.GetDirectoryName(thisFile), "..", "..", "..", AndroidHost.Device.AppFolder));
    }
}
