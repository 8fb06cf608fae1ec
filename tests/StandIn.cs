using System;
using System.Diagnostics;
using System.IO;

namespace RF_Setting.Tests
{
    /// <summary>
    /// The module stand-in (stubs/ModuleStandIn) as a process on the other end of a pseudo-terminal.
    /// </summary>
    sealed class StandIn : IDisposable
    {
        readonly Process process;
        public readonly string Path;

        public StandIn(string arguments)
        {
            string exe = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModuleStandIn.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            Path = process.StandardOutput.ReadLine();
        }

        /// <summary>
        /// Stops (false) or resumes (true) the stand-in, so that it answers nothing meanwhile.
        /// </summary>
        public void Answer(bool answer)
        {
            Process.Start("kill", (answer ? "-CONT " : "-STOP ") + process.Id).WaitForExit();
        }

        public bool Exited(int milliseconds)
        {
            return process.WaitForExit(milliseconds);
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
        }
    }
}
