/*
 * Drives Form1's firmware upgrade panel against a StandIn process, whose pseudo-terminal path goes
 * into the port box, and checks Crc16Ccitt on its own. Each upgrade test writes a temporary file,
 * opens the port before choosing the file and clicking upgrade, and deletes its files in finally
 * even when an assertion fails.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace RF_Setting.Tests
{
    public class UpgradeTests
    {
        [Theory]
        [InlineData("YModem")]
        [InlineData("YModem-1K")]
        public void A_file_sent_from_the_window_arrives_byte_for_byte(string type)
        {
            string sent = Path.GetTempFileName();
            string received = Path.GetTempFileName();
            byte[] firmware = new byte[5000];
            // The fixed seed 7 gives the same 5000 bytes on every run, so a failing comparison can
            // be repeated.
            new Random(7).NextBytes(firmware);
            File.WriteAllBytes(sent, firmware);
            try
            {
                using (var bootloader = new StandIn("--bootloader " + received))
                using (var window = new Window())
                {
                    window.Get<ComboBox>("comboBox_Port").Text = bootloader.Path;
                    window.Click("button_Open");
                    window.Get<TextBox>("textBox_File").Text = sent;
                    window.Pick("comboBox_YModem", type);
                    window.Click("button_Upgrade");
                    Assert.Equal("升级成功", window.Text("label_Upgrade_State"));
                    Assert.True(bootloader.Exited(5000));
                    Assert.Equal(firmware, File.ReadAllBytes(received));
                }
            }
            finally
            {
                File.Delete(sent);
                File.Delete(received);
            }
        }

        [Fact]
        public void No_receiver_gives_a_message_and_the_upgrade_fails()
        {
            string sent = Path.GetTempFileName();
            File.WriteAllBytes(sent, new byte[300]);
            try
            {
                using (var module = new StandIn("--model E32TTL100"))
                using (var window = new Window())
                {
                    window.Get<ComboBox>("comboBox_Port").Text = module.Path;
                    window.Click("button_Open");
                    window.Get<TextBox>("textBox_File").Text = sent;
                    // Window.Message closes the box raised during the click and returns its text,
                    // the no-answer message.
                    Assert.Equal("接收端无应答", Window.Message(() => window.Click("button_Upgrade")));
                    Assert.Equal("升级失败", window.Text("label_Upgrade_State"));
                }
            }
            finally
            {
                File.Delete(sent);
            }
        }

        [Fact]
        public void Crc16Ccitt_with_initial_zero_gives_the_known_check_value()
        {
            byte[] data = Encoding.ASCII.GetBytes("123456789");
            // 0x31C3 is the standard check value of CRC-16 with polynomial 0x1021 and zero initial
            // value over the ASCII digits 1 to 9.
            Assert.Equal(0x31C3, new Crc16Ccitt(InitialCrcValue.Zeros).ComputeChecksum(data, data.Length));
        }
    }
}
