// Stand-in for a radio module on the other end of the serial line: no module is attached here.
// It makes a pseudo-terminal pair, prints the path the program should open, and plays one module
// model on the other end: C1 C1 C1 gives the frame it holds, C3 C3 C3 gives C3, ID, version and
// additional byte, and C0 + frame stores the frame and echoes it.
//
//   mono ModuleStandIn.exe --model E32TTL100 [--version 0x12] [--id 0x32] [--additional 20]
//                          [--frame C0001A1A1744] [--link /tmp/rf_module]
//
// The model names a Module class of the program (with or without "_typedef"); its ID, Additional
// and Preset_Param are the defaults of --id, --additional and --frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace RF_Setting.StandIn
{
    static class Program
    {
        [DllImport("libc", SetLastError = true)]
        static extern int openpty(out int master, out int slave, StringBuilder name, IntPtr termios, IntPtr winsize);
        [DllImport("libc")]
        static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")]
        static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc")]
        static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")]
        static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")]
        static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")]
        static extern int symlink(string target, string link);

        static int master;

        static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
                options[args[i]] = args[i + 1];
            if (!options.ContainsKey("--model"))
            {
                Console.Error.WriteLine("usage: ModuleStandIn.exe --model NAME [--version N] [--id N] [--additional N] [--frame HEX] [--link PATH]");
                return 2;
            }
            string name = options["--model"];
            Type type = typeof(Module).Assembly.GetType("RF_Setting." + name) ?? typeof(Module).Assembly.GetType("RF_Setting." + name + "_typedef");
            if (type == null || !type.IsSubclassOf(typeof(Module)))
            {
                Console.Error.WriteLine("no module model " + name);
                return 2;
            }
            Module model = (Module)Activator.CreateInstance(type);
            byte id = options.ContainsKey("--id") ? Number(options["--id"]) : model.ID;
            byte version = options.ContainsKey("--version") ? Number(options["--version"]) : (byte)0;
            byte additional = options.ContainsKey("--additional") ? Number(options["--additional"]) : model.Additional;
            byte[] frame = options.ContainsKey("--frame") ? Hex(options["--frame"]) : (byte[])model.Preset_Param.Clone();

            string path = Open_Pty();
            if (options.ContainsKey("--link"))
            {
                File.Delete(options["--link"]);
                symlink(path, options["--link"]);
                path = options["--link"];
            }
            Console.WriteLine(path);
            Console.Out.Flush();
            Serve(id, version, additional, frame);
            return 0;
        }

        static byte Number(string text)
        {
            return text.StartsWith("0x") ? Convert.ToByte(text.Substring(2), 16) : byte.Parse(text);
        }

        static byte[] Hex(string text)
        {
            return Enumerable.Range(0, text.Length / 2).Select(i => Convert.ToByte(text.Substring(i * 2, 2), 16)).ToArray();
        }

        /// <summary>
        /// Makes the pseudo-terminal pair in raw mode and returns the path of the program's end. The
        /// stand-in keeps that end open too, so the pair lives while the program opens and closes it.
        /// </summary>
        static string Open_Pty()
        {
            int slave;
            StringBuilder name = new StringBuilder(4096);
            if (openpty(out master, out slave, name, IntPtr.Zero, IntPtr.Zero) != 0)
                throw new IOException("openpty failed: " + Marshal.GetLastWin32Error());
            byte[] termios = new byte[256];
            tcgetattr(slave, termios);
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            return name.ToString();
        }

        static void Send(byte[] data)
        {
            Console.Error.WriteLine("module -> " + BitConverter.ToString(data));
            write(master, data, (IntPtr)data.Length);
        }

        /// <summary>
        /// Blocks until bytes come from the program.
        /// </summary>
        static byte[] Receive()
        {
            byte[] buffer = new byte[4096];
            int count = (int)read(master, buffer, (IntPtr)buffer.Length);
            if (count <= 0)
                throw new IOException("the serial line is closed");
            return buffer.Take(count).ToArray();
        }

        static void Serve(byte id, byte version, byte additional, byte[] frame)
        {
            List<byte> received = new List<byte>();
            while (true)
            {
                received.AddRange(Receive());
                while (received.Count >= 3)
                {
                    if (received[0] == 0xC1 && received[1] == 0xC1 && received[2] == 0xC1)
                    {
                        received.RemoveRange(0, 3);
                        Send(frame);
                    }
                    else if (received[0] == 0xC3 && received[1] == 0xC3 && received[2] == 0xC3)
                    {
                        received.RemoveRange(0, 3);
                        Send(new byte[] { 0xC3, id, version, additional });
                    }
                    else if (received[0] == 0xC0)
                    {
                        if (received.Count < frame.Length)
                            break;
                        frame = received.Take(frame.Length).ToArray();
                        received.RemoveRange(0, frame.Length);
                        Console.Error.WriteLine("module holds " + BitConverter.ToString(frame));
                        Send(frame);
                    }
                    else
                        received.RemoveAt(0);
                }
            }
        }
    }
}
