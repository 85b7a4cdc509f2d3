using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Arena.Tests
{
    /// <summary>
    /// Puts the test process on a pseudo-terminal of 120x30, so that the game's Console.ReadKey and
    /// ReadLine read the keys that a test types, and what the game writes can be read back.
    /// </summary>
    static class Terminal
    {
        public const string Enter = "\r", Up = "\u001b[A", Down = "\u001b[B", Right = "\u001b[C", Left = "\u001b[D";

        [StructLayout(LayoutKind.Sequential)]
        struct WinSize { public ushort Rows, Cols, XPixels, YPixels; }

        [DllImport("libc", SetLastError = true)]
        static extern int openpty(out int master, out int slave, IntPtr name, IntPtr termios, ref WinSize size);
        [DllImport("libc", SetLastError = true)]
        static extern int dup2(int from, int to);
        [DllImport("libc", SetLastError = true)]
        static extern nint read(int fd, byte[] buffer, nint count);
        [DllImport("libc", SetLastError = true)]
        static extern nint write(int fd, byte[] buffer, nint count);

        static int master = -1;
        static readonly StringBuilder output = new StringBuilder();

        /// <summary>
        /// Clears the game's state and the keys left unread, seeds the game's rng and starts the
        /// output afresh.
        /// </summary>
        public static void Reset(int seed)
        {
            lock (output)
            {
                if (master < 0)
                {
                    WinSize size = new WinSize { Rows = 30, Cols = 120 };
                    if (openpty(out master, out int slave, IntPtr.Zero, IntPtr.Zero, ref size) != 0 || dup2(slave, 0) < 0 || dup2(slave, 1) < 0)
                        throw new InvalidOperationException("no pseudo-terminal: " + Marshal.GetLastPInvokeError());
                    new Thread(Drain) { IsBackground = true }.Start();
                }
                output.Clear();
            }
            while (Console.KeyAvailable) Console.ReadKey(true);
            BasicFunctions.rng = new Random(seed);
            Program.player = null;
            Program.enemy = null;
            Program.battlefield = null;
            Program.Descend = false;
        }

        static void Drain()
        {
            byte[] buffer = new byte[4096];
            while (true)
            {
                nint n = read(master, buffer, buffer.Length);
                if (n <= 0) return;
                lock (output) output.Append(Encoding.UTF8.GetString(buffer, 0, (int)n));
            }
        }

        public static void Keys(params string[] keys)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(string.Concat(keys));
            write(master, bytes, bytes.Length);
        }

        /// <summary>
        /// What the game has written since Reset; it waits a moment for the reader to catch up.
        /// </summary>
        public static string Output()
        {
            Console.Out.Flush();
            Thread.Sleep(100);
            lock (output) return output.ToString();
        }

        /// <summary>
        /// Moves closer, then attacks until the foe falls; the Enters left over go on through
        /// level-ups and Respite.
        /// </summary>
        public static readonly string[] Fight = new[] { Down, Enter }.Concat(Enumerable.Repeat(Enter, 40)).ToArray();

        /// <summary>
        /// A new player named Hero, made as Main makes him: every point goes to strength.
        /// </summary>
        public static PC NewPlayer(int seed = 1)
        {
            Reset(seed);
            Keys("Hero", Enter, Enter, Enter, Enter, Enter, Enter);
            Program.player = new PC();
            return Program.player;
        }

        /// <summary>
        /// A player who hits 90 times in 100, closes any distance in one move, fells any foe in one
        /// hit and outlives any battle.
        /// </summary>
        public static PC Fighter()
        {
            PC player = NewPlayer();
            player.Atributes.arr[1] = 25;
            player.Atributes.arr[4] = 25;
            player.meleeDmg = 1000;
            player.MaxHealth = 10000;
            player.Health = 10000;
            return player;
        }
    }
}
