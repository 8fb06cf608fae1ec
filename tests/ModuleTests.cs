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
            Assert.Equal(module.Preset_Param, module.Convert_from_Parameter_to_Bytes());
        }

        [Theory]
        [InlineData(typeof(E3ADTU50_typedef))]
        [InlineData(typeof(E3ADTU500_typedef))]
        [InlineData(typeof(E40T20S2_typedef))]
        public void Parity_hint_follows_each_parity_value(System.Type type)
        {
            var module = (Module)System.Activator.CreateInstance(type);
            string[] cn = { "无奇偶校验", "奇校验", "偶校验", "无奇偶校验" };
            string[] en = { "None Parity", "Odd Parity", "Even Parity", "None Parity" };
            for (int parity = 0; parity < 4; parity++)
            {
                byte[] frame = (byte[])module.Preset_Param.Clone();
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
            Assert.Equal(new[] { "打开", "开漏", "定点", "8O1", "115200bps" }, fields.Select(f => module.Get_Param_String(f, "CN")));
            Assert.Equal(new[] { "Enable", "OpenDrain", "Enable", "8O1", "115200bps" }, fields.Select(f => module.Get_Param_String(f, "EN")));
        }
    }
}
