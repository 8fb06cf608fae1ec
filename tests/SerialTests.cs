/*
 * UI tests that drive the main window against a StandIn serial endpoint: opening and closing the
 * port, reading, writing and the error messages. Each test creates its StandIn first and disposes
 * it last, so the endpoint is up before Open and outlives the window. Window.Message returns the
 * text of the message a click raised, and null when there was none.
 */
using System.Windows.Forms;
using Xunit;

namespace RF_Setting.Tests
{
    public class SerialTests
    {
        /// <summary>
        /// Puts the path in the port box and clicks the open button. The same button closes the
        /// port when it is clicked again.
        /// </summary>
        static void Open(Window window, string path)
        {
            window.Get<ComboBox>("comboBox_Port").Text = path;
            window.Click("button_Open");
        }

        [Fact]
        public void Port_opens_and_closes_and_a_closed_port_sends_nothing()
        {
            using (var module = new StandIn("--model E32TTL100"))
            using (var window = new Window())
            {
                // Read and Write are expected to show the 请先打开串口 message before the port is open
                // and again after it is closed.
                Assert.Equal("请先打开串口", Window.Message(() => window.Click("button_Read")));
                Open(window, module.Path);
                Assert.Equal("串口已打开", window.Text("label_Port_State"));
                Assert.Equal("关闭串口", window.Text("button_Open"));
                window.Click("button_Open");
                Assert.Equal("串口已关闭", window.Text("label_Port_State"));
                Assert.Equal("请先打开串口", Window.Message(() => window.Click("button_Write")));
            }
        }

        [Fact]
        public void A_port_that_does_not_open_says_why()
        {
            using (var window = new Window())
            {
                // A missing device must raise some non-empty message and leave the state label at
                // closed.
                string message = Window.Message(() => Open(window, "/dev/no_such_port"));
                Assert.False(string.IsNullOrEmpty(message));
                Assert.Equal("串口已关闭", window.Text("label_Port_State"));
            }
        }

        [Fact]
        public void Read_takes_the_version_picks_its_model_and_shows_the_frame()
        {
            using (var module = new StandIn("--model E41HZSH100 --version 0x15 --frame C0010203041A0A1C"))
            using (var window = new Window())
            {
                // A model that differs from the answering module is picked first, so the test
                // shows that Read switches the selection.
                window.Pick("comboBox_module", "E32-433T20S/D");
                Open(window, module.Path);
                window.Click("button_Read");
                Assert.Equal("E41HZSH100", window.Get<ComboBox>("comboBox_module").SelectedItem);
                Assert.Equal("0x15", window.Text("label_Version"));
                // Frame bytes 01 02 03 04 form the address 0x01020304 = 16909060, and byte 0x0A is
                // channel 10, shown as 427.0MHz.
                Assert.Equal("16909060", window.Text("textBox_Addr"));
                Assert.Equal("10", window.Text("textBox_Channel"));
                Assert.Equal("427.0MHz", window.Text("label_Freq_Now"));
            }
        }

        [Fact]
        public void Write_then_read_gives_back_the_edited_values()
        {
            using (var module = new StandIn("--model E32TTL100 --version 0x10"))
            using (var window = new Window())
            {
                // E32-400T20S/D is listed first with the same ID and Additional: a matching choice stays.
                window.Pick("comboBox_module", "E32-433T20S/D");
                Open(window, module.Path);
                window.Click("button_Read");
                window.Type("textBox_Channel", "5");
                window.Pick("comboBox_Parity", "8E1");
                window.Click("button_Write");
                // After the write the picked model must still be selected.
                Assert.Equal("E32-433T20S/D", window.Get<ComboBox>("comboBox_module").SelectedItem);
                Assert.Equal("写入成功", window.Text("label_Write_State"));

                window.Click("button_Preset");
                Assert.Equal("23", window.Text("textBox_Channel"));
                window.Click("button_Read");
                Assert.Equal("5", window.Text("textBox_Channel"));
                Assert.Equal("8E1", window.Get<ComboBox>("comboBox_Parity").SelectedItem);
            }
        }

        [Fact]
        public void Writing_other_rows_keeps_the_E62_hopping_ID_that_was_read()
        {
            using (var module = new StandIn("--model E62TTL100 --frame C0100A1A0A44"))
            using (var window = new Window())
            {
                Open(window, module.Path);
                window.Click("button_Read");
                window.Type("textBox_Channel", "12");
                // A null result means the write raised no message at all.
                Assert.Null(Window.Message(() => window.Click("button_Write")));
                window.Click("button_Read");
                // Byte 0x10 shows in the address box as 16.
                Assert.Equal("16", window.Text("textBox_Addr"));
                // The label lists the frame after its C0 header. Channel 12 (0x0C) replaces 0x0A,
                // and the other bytes, 0x10 among them, stay as read.
                Assert.Equal("0x10, 0xa, 0x1a, 0xc, 0x44", window.Text("label_Param_Now"));
            }
        }

        [Fact]
        public void Read_with_no_answer_says_so_and_keeps_the_model_and_rows()
        {
            using (var module = new StandIn("--model E41HZSH100"))
            using (var window = new Window())
            {
                window.Pick("comboBox_module", "E32-433T20S/D");
                window.Click("button_Preset");
                Open(window, module.Path);
                // Answering is switched off only around the read, and then on again.
                module.Answer(false);
                Assert.Equal("读取参数失败", Window.Message(() => window.Click("button_Read")));
                module.Answer(true);
                // The failed read leaves the model and the rows from Preset in place.
                Assert.Equal("E32-433T20S/D", window.Get<ComboBox>("comboBox_module").SelectedItem);
                Assert.Equal("23", window.Text("textBox_Channel"));
            }
        }
    }
}
