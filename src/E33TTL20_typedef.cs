/*
 * Describes a module variant whose channel plan and fields differ from the E30 ones: 32 channels
 * at 0.5 MHz spacing, four air rates, eight PA levels and no FEC field. It keeps values in an
 * E33_Parameter and fills them from a ten-value array or from read-back bytes. From those values
 * it emits a six-byte frame plus text for the settings view. The FEC slot is kept in the shared
 * methods but carries no value: Write_Param skips it, Get_Param_String returns null for it, and
 * its help text says it is not supported.
 */
using System;

namespace RF_Setting
{
    public class E33TTL20_typedef : Module
    {
        private E33_Parameter Param = new E33_Parameter();
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:425MHz + CH*0.5MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:425MHz + CH*0.5MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        public E33TTL20_typedef()
        {
            // Preset frame of head byte, address 0, SPED 0x18, channel 0x10 and OPTION 0x40.
            // Channel 16 shows as 16 * 500 / 1000.0 + 425 = 433.0MHz, and OPTION 0x40 sets only
            // the IO mode.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x10;
            Preset_Param[5] = 0x40;
            // Four entries match the two bits that E33_Parameter reads back for air rate.
            Air_Rate_enum = new string[4];
            Air_Rate_enum[0] = "2Kbps";
            Air_Rate_enum[1] = "5Kbps";
            Air_Rate_enum[2] = "10Kbps";
            Air_Rate_enum[3] = "15Kbps";
            // Eight entries match the three-bit PA field, which here takes bit 2, the bit the E30
            // layout uses for FEC.
            PA_Level_enum = new string[8];
            PA_Level_enum[0] = "12dBm";
            PA_Level_enum[1] = "9dBm";
            PA_Level_enum[2] = "6dBm";
            PA_Level_enum[3] = "3dBm";
            PA_Level_enum[4] = "0dBm";
            PA_Level_enum[5] = "-3dBm";
            PA_Level_enum[6] = "-6dBm";
            PA_Level_enum[7] = "-9dBm";
            WOR_enum = new string[8];
            WOR_enum[0] = "250ms";
            WOR_enum[1] = "500ms";
            WOR_enum[2] = "750ms";
            WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms";
            WOR_enum[5] = "1500ms";
            WOR_enum[6] = "1750ms";
            WOR_enum[7] = "2000ms";
            Name = "E33";
            ID = 0x33;
            Additional = 12;
            Freq_base = 425;
            // A step of 500 gives 0.5 MHz per channel in Get_Freq_Now.
            Freq_step = 500;
            // One-entry FEC tables with an empty label; the FEC case in Get_Param_String breaks
            // before indexing them.
            FEC_enum_CN = new string[1];
            FEC_enum_CN[0] = "";
            FEC_enum_EN = new string[1];
            FEC_enum_EN[0] = "";
        }

        /// <summary>
        /// Uses the same ten-position array as the E30 variants, but ignores position 7 (FEC),
        /// because E33_OPTION_typedef has no FEC field. Channel is clamped to 31 and address to
        /// 0xFFFF, both written back into the caller's array. The other values are truncated to
        /// byte and must fit their bit widths.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // A channel of 40 becomes 31, the last channel, which is 440.5MHz.
            if (Param[2] > 31) Param[2] = 31;
            this.Param.CHAN = (byte)Param[2];
            if (Param[3] > 0xFFFF) Param[3] = 0xFFFF;
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xFF);
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
        }
        /// <summary>
        /// OPTION is packed without a FEC bit, so bit 2 carries the top bit of PA level.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] temp = new byte[6];

            temp[0] = 0xC0;
            temp[1] = this.Param.ADDH;
            temp[2] = this.Param.ADDL;
            temp[3] = this.Param.SPED.Get_value();
            temp[4] = this.Param.CHAN;
            temp[5] = this.Param.OPTION.Get_value();

            return temp;
        }
        /// <summary>
        /// E33_Parameter reads bytes 1-5, so the buffer must be at least six bytes long.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        public override string Get_Freq_String(string language)
        {
            if (language == "CN")
            {
                return Freq_string_CN;
            }
            else if (language == "EN")
            {
                return Freq_string_EN;
            }
            else return null;
        }
        public override string Get_ADDR_String(string language)
        {
            if (language == "CN")
            {
                return ADDR_string_CN;
            }
            else if (language == "EN")
            {
                return ADDR_string_EN;
            }
            else return null;
        }
        /// <summary>
        /// Hex text of the five data bytes, with the head byte left out and no leading zeros.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(this.Param.ADDH, 16) +
                   ", 0x" + Convert.ToString(this.Param.ADDL, 16) +
                   ", 0x" + Convert.ToString(this.Param.SPED.Get_value(), 16) +
                   ", 0x" + Convert.ToString(this.Param.CHAN, 16) +
                   ", 0x" + Convert.ToString(this.Param.OPTION.Get_value(), 16);
        }
        /// <summary>
        /// Channel 31 gives 31 * 500 / 1000.0 + 425 = 440.5, printed as 440.5MHz.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return (this.Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
        }
        /// <summary>
        /// Gives the display value for each field from the tables. The FEC case breaks to null
        /// because this module has no FEC setting, and a field value past its table's length
        /// throws.
        /// </summary>
        public override string Get_Param_String(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
                case Module.Param_string.AirRate:
                    // The air rate must be 0-3 to index this four-entry table.
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Module.Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Module.Param_string.FEC:
                    break;
                case Module.Param_string.IO:
                    if (language == "CN") return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    else if (language == "EN") return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Module.Param_string.Mode:
                    if (language == "CN") return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN") return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                case Module.Param_string.Parity:
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Module.Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Module.Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Module.Param_string.WOR:
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                case Module.Param_string.Reserved1:
                    break;
                case Module.Param_string.Reserved2:
                    break;
                default:
                    break;
            }

            return null;
        }
        /// <summary>
        /// Help text, as in the E30 variants except that FEC reports it is unsupported.
        /// </summary>
        public override string Get_Param_TXB(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    if (language == "CN") return "10进制";
                    else if (language == "EN") return "Decimal Format";
                    break;
                case Module.Param_string.AirRate:
                    if (language == "CN") return "数据在空中传输的速率";
                    else if (language == "EN") return "Data rate in the air";
                    break;
                case Module.Param_string.Channel:
                    if (language == "CN") return "不同信道对应不同频率,10进制";
                    else if (language == "EN") return "Carrier Frequency,Decimal";
                    break;
                case Module.Param_string.FEC:
                    if (language == "CN") return "不支持";
                    else if (language == "EN") return "Not supported";
                    break;
                case Module.Param_string.IO:
                    if (language == "CN")
                    {
                        // Any non-zero IO mode reads as push-pull.
                        if (this.Param.OPTION.IO_mode == 0) { return "开漏,浮空"; }
                        else { return "推挽,上拉"; }
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0) { return "OpenDrain,Floating"; }
                        else { return "PushPull,PullUp"; }
                    }
                    break;
                case Module.Param_string.Mode:
                    if (language == "CN") return "透传或定点";
                    else if (language == "EN") return "Open FixedMode or not";
                    break;
                case Module.Param_string.Parity:
                    if (language == "CN")
                    {
                        // A parity code that matches no branch reaches the break and returns null.
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2) { return "无奇偶校验"; }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd) { return "奇校验"; }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even) { return "偶校验"; }
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2) { return "None Parity"; }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd) { return "Odd Parity"; }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even) { return "Even Parity"; }
                    }
                    break;
                case Module.Param_string.Power:
                    if (language == "CN")
                    {
                        return "模块发射功率";
                    }
                    else if (language == "EN")
                    {
                        return "RF Output Power";
                    }
                    break;
                case Module.Param_string.UartRate:
                    if (language == "CN")
                    {
                        return "串口波特率";
                    }
                    else if (language == "EN")
                    {
                        return "Uart BaudRate";
                    }
                    break;
                case Module.Param_string.WOR:
                    if (language == "CN")
                    {
                        return "无线唤醒时间";
                    }
                    else if (language == "EN")
                    {
                        return "Work On Radio Timing";
                    }
                    break;
                case Module.Param_string.Reserved1:
                    break;
                case Module.Param_string.Reserved2:
                    break;
                default:
                    break;
            }

            return null;
        }
    }

}
