/*
 * Starts the Windows Forms message loop on an STA thread with Form1, and declares the CRC
 * initial-value modes and the two YModem block sizes.
 */
using System;
using System.Windows.Forms;

namespace RF_Setting
{
    //  CRC初始值模式
    public enum InitialCrcValue
    {
        Zeros,
        NonZero1 = 0xffff,
        NonZero2 = 0x1D0F,
    }

    public enum YModemType
    {
        YModem,
        YModem_1K

    }

    static class Program
    {
        /// <summary>
        ///  应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
