/*
 * Checks Form1's parameter panel through the Window helper: the model list, how picking a model
 * relabels and refills its rows, how typed rows are clamped or refused, how the preset and band
 * rows set the shown frequency, and that a language switch changes only texts. Each test builds a
 * fresh window and disposes it at the end, and Window.Type moves focus on to comboBox_module
 * before any row is read back.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RF_Setting.Tests
{
    public class WindowTests
    {
        [Fact]
        public void Every_model_is_listed_once_and_shows_its_rows()
        {
            using (var window = new Window())
            {
                ComboBox models = window.Get<ComboBox>("comboBox_module");
                // Count and distinct count both being 73 means each model appears once; adding or
                // renaming a model changes these numbers.
                Assert.Equal(73, models.Items.Count);
                Assert.Equal(73, models.Items.Cast<string>().Distinct().Count());
                Assert.Contains("E32-433T20S/D", models.Items.Cast<string>());

                window.Pick("comboBox_module", "E41HZSH100");
                // Its channel label gives the rule 425MHz + CH*0.2MHz that the preset test below
                // relies on.
                Assert.Equal("地址AD: 0 - 0xFFFFFFFF", window.Text("label_Addr"));
                Assert.Equal("信道CH:0 - 80  对应频率:425MHz + CH*0.2MHz", window.Text("label_Channel"));
                Assert.Equal(new[] { "2000", "5000", "10000", "25000" }, window.Get<ComboBox>("comboBox_AirRate").Items.Cast<string>());

                window.Pick("comboBox_module", "E43_433T13S");
                Assert.False(window.Get<ComboBox>("comboBox_Parity").Enabled);
                Assert.True(window.Get<ComboBox>("comboBox_UartRate").Enabled);
            }
        }

        [Fact]
        public void Edited_rows_go_through_Write_Param_and_show_the_clamped_frame()
        {
            using (var window = new Window())
            {
                window.Pick("comboBox_module", "E32-433T20S/D");
                window.Pick("comboBox_UartRate", "115200bps");
                // Channel 40 is clamped to 31; address 4660 is 0x1234, seen as the first two frame
                // bytes 0x12, 0x34, and the clamped channel 31 appears as 0x1f.
                window.Type("textBox_Channel", "40");
                window.Type("textBox_Addr", "4660");
                Assert.Equal("31", window.Text("textBox_Channel"));
                Assert.Equal("0x12, 0x34, 0x38, 0x1f, 0x0", window.Text("label_Param_Now"));
                Assert.Equal("441.0MHz", window.Text("label_Freq_Now"));
            }
        }

        [Fact]
        public void A_row_that_is_not_a_number_is_refused_and_nothing_changes()
        {
            using (var window = new Window())
            {
                window.Pick("comboBox_module", "E34-2G4H20D");
                // Typing 20 leaves 15, and that value and the frame text are the baseline the
                // refused input must not change.
                window.Type("textBox_Reserved1", "20");
                Assert.Equal("15", window.Text("textBox_Reserved1"));
                string before = window.Text("label_Param_Now");

                // Message catches the prompt raised when the row is left holding abc; the row
                // returns to 15 and the frame stays as before.
                string message = Window.Message(() => window.Type("textBox_Reserved1", "abc"));
                Assert.Equal("请输入10进制数字", message);
                Assert.Equal("15", window.Text("textBox_Reserved1"));
                Assert.Equal(before, window.Text("label_Param_Now"));
            }
        }

        [Fact]
        public void The_band_row_of_a_900_model_sets_its_base_frequency()
        {
            using (var window = new Window())
            {
                window.Pick("comboBox_module", "E70-900T14S2");
                // With channel 4 kept, switching the band from 915 to 868 moves the shown
                // frequency from 909.0MHz to 863.0MHz.
                window.Type("textBox_Channel", "4");
                window.Pick("comboBox_Reserved1", "915");
                Assert.Equal("909.0MHz", window.Text("label_Freq_Now"));
                window.Pick("comboBox_Reserved1", "868");
                Assert.Equal("863.0MHz", window.Text("label_Freq_Now"));
                Assert.Equal("868", window.Get<ComboBox>("comboBox_Reserved1").SelectedItem);
            }
        }

        [Fact]
        public void Preset_shows_the_models_preset_frame()
        {
            using (var window = new Window())
            {
                window.Pick("comboBox_module", "E41HZSH100");
                window.Click("button_Preset");
                // The preset sets channel 40, and by the label rule 425 + 40 * 0.2 gives the
                // 433.0MHz shown.
                Assert.Equal("40", window.Text("textBox_Channel"));
                Assert.Equal("433.0MHz", window.Text("label_Freq_Now"));
            }
        }

        [Fact]
        public void Language_switch_redraws_texts_and_keeps_values()
        {
            using (var window = new Window())
            {
                window.Pick("comboBox_module", "E70_433MS14");
                window.Click("button_Preset");
                string frame = window.Text("label_Param_Now");
                // The radio button is clicked and pumped here because Window.Click casts to
                // Button, which a RadioButton is not.
                window.Get<RadioButton>("radioButton_EN").PerformClick();
                Application.DoEvents();
                Assert.Equal("UART Rate", window.Text("label_UartRate"));
                Assert.Equal("Set PLength", window.Text("label_Reserved2"));
                Assert.Equal("Forward Error Correction", window.Text("label_FEC_TXB"));
                Assert.Equal("Enable", window.Get<ComboBox>("comboBox_FEC").SelectedItem);
                // The frame read after the preset must be unchanged, so the switch redraws texts
                // without rewriting values.
                Assert.Equal(frame, window.Text("label_Param_Now"));
            }
        }
    }
}
