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
//
//   mono ModuleStandIn.exe --bootloader FILE [--link /tmp/rf_module]
//
// plays the module's bootloader instead: it sends C, receives a file over YModem (128- and
// 1024-byte blocks, each CRC checked with its own code, ACK or NAK), and writes it to FILE.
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
        [DllImport("libc")]
        static extern int poll(PollFd[] fds, uint count, int milliseconds);

        struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        const byte SOH = 0x01;
        const byte STX = 0x02;
        const byte EOT = 0x04;
        const byte ACK = 0x06;
        const byte NAK = 0x15;
        const byte C = 0x43;

        static int master;

        static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
                options[args[i]] = args[i + 1];
            if (options.ContainsKey("--bootloader"))
            {
                Console.WriteLine(Link(Open_Pty(), options));
                Console.Out.Flush();
                Bootloader(options["--bootloader"]);
                return 0;
            }
            if (!options.ContainsKey("--model"))
            {
                Console.Error.WriteLine("usage: ModuleStandIn.exe --model NAME [--version N] [--id N] [--additional N] [--frame HEX] [--link PATH]");
                Console.Error.WriteLine("       ModuleStandIn.exe --bootloader FILE [--link PATH]");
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

            Console.WriteLine(Link(Open_Pty(), options));
            Console.Out.Flush();
            Serve(id, version, additional, frame);
            return 0;
        }

        /// <summary>
        /// With --link, makes that path a link to the pseudo-terminal and returns it.
        /// </summary>
        static string Link(string path, Dictionary<string, string> options)
        {
            if (!options.ContainsKey("--link"))
                return path;
            File.Delete(options["--link"]);
            symlink(path, options["--link"]);
            return options["--link"];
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

        static Queue<byte> pending = new Queue<byte>();

        /// <summary>
        /// The next byte from the program, or -1 when none comes within the time.
        /// </summary>
        static int Next(int milliseconds)
        {
            if (pending.Count == 0)
            {
                PollFd[] fds = { new PollFd { fd = master, events = 1 } };
                if (poll(fds, 1, milliseconds) <= 0)
                    return -1;
                foreach (byte data in Receive())
                    pending.Enqueue(data);
            }
            return pending.Dequeue();
        }

        /// <summary>
        /// CRC-16 with polynomial 0x1021 and initial value 0, bit by bit.
        /// </summary>
        static ushort Crc(byte[] data, int offset, int count)
        {
            ushort crc = 0;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        /// <summary>
        /// YModem receiver: C until the sender starts; block 0 gives the name and size; data blocks
        /// follow in order; the first EOT is answered NAK, the second ACK; an empty block 0 ends.
        /// </summary>
        static void Bootloader(string output)
        {
            List<byte> file = null;
            long size = 0;
            byte expected = 1;
            bool eot = false;
            int head;
            while ((head = Next(300)) < 0)
                Send(new byte[] { C });
            while (true)
            {
                if (head == EOT && file != null)
                {
                    if (!eot)
                    {
                        eot = true;
                        Send(new byte[] { NAK });
                    }
                    else
                    {
                        File.WriteAllBytes(output, file.Take((int)size).ToArray());
                        Console.Error.WriteLine("bootloader wrote " + size + " bytes to " + output);
                        file = null;
                        Send(new byte[] { ACK, C });
                    }
                }
                else if (head == SOH || head == STX)
                {
                    int length = head == STX ? 1024 : 128;
                    byte[] block = new byte[length + 4];
                    int i;
                    for (i = 0; i < block.Length; i++)
                    {
                        int data = Next(1000);
                        if (data < 0)
                            break;
                        block[i] = (byte)data;
                    }
                    if (i < block.Length || block[0] != (byte)~block[1] || Crc(block, 2, length) != (block[length + 2] << 8 | block[length + 3]))
                        Send(new byte[] { NAK });
                    else if (block[0] == 0 && file == null)
                    {
                        if (block[2] == 0)
                        {
                            Send(new byte[] { ACK });
                            // A closed pseudo-terminal drops what the sender has not read yet.
                            System.Threading.Thread.Sleep(1000);
                            return;
                        }
                        string[] header = Encoding.ASCII.GetString(block, 2, length).Split('\0');
                        size = long.Parse(header[1].Split(' ')[0]);
                        Console.Error.WriteLine("bootloader receives " + header[0] + ", " + size + " bytes");
                        file = new List<byte>();
                        expected = 1;
                        eot = false;
                        Send(new byte[] { ACK, C });
                    }
                    else if (file != null && block[0] == expected)
                    {
                        file.AddRange(block.Skip(2).Take(length));
                        expected++;
                        Send(new byte[] { ACK });
                    }
                    else if (file != null && block[0] == (byte)(expected - 1))
                        Send(new byte[] { ACK });
                    else
                        Send(new byte[] { NAK });
                }
                head = Next(10000);
                if (head < 0)
                    throw new IOException("the sender stopped");
            }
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
