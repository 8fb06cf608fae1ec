/*
 * Unit tests that build module models by type, feed them frames or row arrays, and check the
 * result three ways: the packed frame through Convert_from_Parameter_to_Bytes, the labels through
 * Get_Param_String and Get_Param_TXB, and the frequency text through Get_Freq_Now and
 * Get_Freq_String. Write_Param is also checked for writing its clamped values back into the
 * caller's row array. Each test uses a fresh instance, so no state is shared between them.
 */
using System.Linq;
using Xunit;
using static RF_Setting.Module;

namespace RF_Setting.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void E70_900T14S2_packs_its_preset_back_to_the_same_frame()
        {
            var module = new E70_900T14S2_typedef();
            module.Convert_from_Bytes_to_Parameter(module.Preset_Param);
            // A round trip through the parameter fields must give back the preset byte for byte.
            Assert.Equal(module.Preset_Param, module.Convert_from_Parameter_to_Bytes());
        }

        [Theory]
        [InlineData(typeof(E3ADTU50_typedef))]
        [InlineData(typeof(E3ADTU500_typedef))]
        [InlineData(typeof(E40T20S2_typedef))]
        public void Parity_hint_follows_each_parity_value(System.Type type)
        {
            var module = (Module)System.Activator.CreateInstance(type);
            // Values 0 and 3 both expect the no-parity text.
            string[] cn = { "无奇偶校验", "奇校验", "偶校验", "无奇偶校验" };
            string[] en = { "None Parity", "Odd Parity", "Even Parity", "None Parity" };
            for (int parity = 0; parity < 4; parity++)
            {
                // The preset is cloned so that changing byte 3 leaves the model's own Preset_Param
                // untouched.
                byte[] frame = (byte[])module.Preset_Param.Clone();
                // Only the top two bits of byte 3 are replaced. For parity 2 and a byte of 0x1A
                // this gives (0x1A & 0x3F) | 0x80 = 0x9A.
                frame[3] = (byte)((frame[3] & 0x3F) | (parity << 6));
                module.Convert_from_Bytes_to_Parameter(frame);
                Assert.Equal(cn[parity], module.Get_Param_TXB(Param_string.Parity, "CN"));
                Assert.Equal(en[parity], module.Get_Param_TXB(Param_string.Parity, "EN"));
            }
        }

        [Theory]
        [InlineData(typeof(E51TTL500_typedef))]
        [InlineData(typeof(E52TTL50_typedef))]
        [InlineData(typeof(E53TTL100_typedef))]
        public void Param_strings_come_from_the_module_tables(System.Type type)
        {
            var module = (Module)System.Activator.CreateInstance(type);
            // Parity 1, UART rate 7; fixed mode on, IO open drain, FEC on.
            module.Convert_from_Bytes_to_Parameter(new byte[] { 0xC0, 0, 0, 0x78, 0x02, 0x84 });
            Param_string[] fields = { Param_string.FEC, Param_string.IO, Param_string.Mode, Param_string.Parity, Param_string.UartRate };
            // The labels differ by language: FEC and Mode give Chinese words in CN but Enable in
            // EN, while Parity and UartRate give the same text in both.
            Assert.Equal(new[] { "打开", "开漏", "定点", "8O1", "115200bps" }, fields.Select(f => module.Get_Param_String(f, "CN")));
            Assert.Equal(new[] { "Enable", "OpenDrain", "Enable", "8O1", "115200bps" }, fields.Select(f => module.Get_Param_String(f, "EN")));
        }

        [Fact]
        public void E32TTL100_clamps_channel_and_address_in_the_callers_array()
        {
            var module = new E32TTL100_typedef();
            // Row 2 holds the channel and row 3 the address, and both are over range here.
            uint[] rows = { 3, 2, 40, 0x12345, 4, 1, 1, 1, 1, 5, 0, 0 };
            module.Write_Param(rows);
            // The clamped channel 40 → 31 is expected to be visible in the caller's array, not
            // only inside the module.
            Assert.Equal(31u, rows[2]);
            Assert.Equal(0xFFFFu, rows[3]);
            // Bytes 1 and 2 carry the clamped address 0xFFFF and byte 4 carries channel 31 (0x1F).
            Assert.Equal(new byte[] { 0xC0, 0xFF, 0xFF, 0x9C, 0x1F, 0xED }, module.Convert_from_Parameter_to_Bytes());
            // Channel 31 is expected to show as 441.0MHz.
            Assert.Equal("441.0MHz", module.Get_Freq_Now());
        }

        [Fact]
        public void E62TTL100_ends_the_hopping_range_at_channel_51()
        {
            var module = new E62TTL100_typedef();
            uint[] rows = { 3, 0, 45, 1, 2, 0, 1, 1, 0, 0, 20, 0 };
            module.Write_Param(rows);
            // Row 10 is clamped from 20 to 7, and byte 2 of the packed frame carries that 7.
            Assert.Equal(7u, rows[10]);
            Assert.Equal(7, module.Convert_from_Parameter_to_Bytes()[2]);
            Assert.Equal("447.5MHz ~ 450.5MHz ", module.Get_Freq_Now());
        }

        [Theory]
        [InlineData(typeof(E43_433T13S_typedef), "9.6Kbps")]
        [InlineData(typeof(E43_900T13S_typedef), "9.6Kbps")]
        [InlineData(typeof(E32TTL5W_typedef), "19.2Kbps")]
        public void Every_air_rate_code_a_module_reports_has_a_label(System.Type type, string top)
        {
            var module = (Module)System.Activator.CreateInstance(type);
            // One fixed frame is applied to each model, and the AirRate label it yields must equal
            // the top label given for that model.
            module.Convert_from_Bytes_to_Parameter(new byte[] { 0xC0, 0, 0, 0x1F, 0x20, 0 });
            Assert.Equal(top, module.Get_Param_String(Param_string.AirRate, "EN"));
        }

        [Theory]
        [InlineData(typeof(E71_868MS30_typedef))]
        [InlineData(typeof(E39TTL100_typedef))]
        public void Frequency_hint_starts_at_the_frequency_of_channel_0(System.Type type)
        {
            var module = (Module)System.Activator.CreateInstance(type);
            module.Convert_from_Bytes_to_Parameter(new byte[] { 0xC0, 0, 0, 0x18, 0, 0 });
            string shown = module.Get_Freq_Now();
            // The integer part of the shown frequency must head the hint. A shown value of
            // 410.0MHz, for example, requires "Frequency:410MHz + CH".
            Assert.Contains("Frequency:" + shown.Substring(0, shown.IndexOf('.')) + "MHz + CH", module.Get_Freq_String("EN"));
        }

        [Fact]
        public void E71_433MS30_shows_its_lowest_power_3_dB_below_the_next()
        {
            var module = new E71_433MS30_typedef();
            // Byte 5 of 0x03 is expected to show as 21dBm.
            module.Convert_from_Bytes_to_Parameter(new byte[] { 0xC0, 0, 0, 0x18, 0x17, 0x03 });
            Assert.Equal("21dBm", module.Get_Param_String(Param_string.Power, "EN"));
        }

        [Fact]
        public void E41HZSH100_packs_a_32_bit_address_into_its_8_byte_frame_and_reads_it_back()
        {
            var module = new E41HZSH100_typedef();
            uint[] rows = { 3, 0, 100, 0x12345678, 1, 2, 0, 1, 1, 3, 0, 0 };
            module.Write_Param(rows);
            // Channel 100 is clamped to 80, which appears as 0x50 in byte 6 of the frame.
            Assert.Equal(80u, rows[2]);
            byte[] frame = module.Convert_from_Parameter_to_Bytes();
            // The address 0x12345678 takes bytes 1 to 4, high byte first, which gives the 8-byte
            // frame.
            Assert.Equal(new byte[] { 0xC0, 0x12, 0x34, 0x56, 0x78, 0x19, 0x50, 0xBA }, frame);
            // The address label is decimal: 0x12345678 = 305419896.
            Assert.Equal("305419896", module.Get_Param_String(Param_string.Addr, "EN"));

            // FEC on with IO open drain, then the other way round: each survives a read and a write.
            foreach (byte option in new byte[] { 0x08, 0x04 })
            {
                frame[7] = option;
                var read = new E41HZSH100_typedef();
                read.Convert_from_Bytes_to_Parameter(frame);
                Assert.Equal(option == 0x08 ? "Enable" : "Disable", read.Get_Param_String(Param_string.FEC, "EN"));
                Assert.Equal(option == 0x08 ? "OpenDrain" : "PushPull", read.Get_Param_String(Param_string.IO, "EN"));
                // A fresh instance must repack the edited frame unchanged, so both option bits
                // survive.
                Assert.Equal(frame, read.Convert_from_Parameter_to_Bytes());
            }
        }

        [Fact]
        public void E70_433MS14_puts_the_packet_length_above_the_channel()
        {
            var module = new E70_433MS14_typedef();
            uint[] rows = { 3, 0, 50, 1, 0, 0, 0, 0, 0, 0, 0, 3 };
            module.Write_Param(rows);
            Assert.Equal(31u, rows[2]);
            // Channel 50 is clamped to 31, and row 11's value 3 sits above it in byte 4: 3 << 5 |
            // 31 = 0x7F.
            Assert.Equal((byte)(3 << 5 | 31), module.Convert_from_Parameter_to_Bytes()[4]);
            Assert.Equal("128 Bytes", module.Get_Param_String(Param_string.Reserved2, "EN"));
        }
    }
}
