/*
 * Describes one radio module variant to the settings code. It keeps the current register values in
 * an E30_Parameter and fills them either from a ten-value array or from a read-back byte buffer.
 * From those values it builds a six-byte frame, hex text, a frequency and per-field labels. The
 * constructor sets the preset frame and the lookup tables that Get_Param_String indexes with the
 * stored field values. Param starts with every field at 0, so the getters show zeros until
 * Write_Param or Convert_from_Bytes_to_Parameter has run. Only "CN" and "EN" are matched as
 * languages; any other value makes the text getters return null.
 */
using System;

namespace RF_Setting
{
    public class E30TTL100_typedef : Module
    {
        /// <summary>
        /// Holds the live register values that every getter below reads. Both write paths set its
        /// fields in place rather than creating a new object.
        /// </summary>
        private E30_Parameter Param = new E30_Parameter();
        private string Freq_string_CN = "信道CH:0 - 255  对应频率:425MHz + CH*0.1MHz";
        private string Freq_string_EN = "Channel:0 - 255  Frequency:425MHz + CH*0.1MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        public E30TTL100_typedef()
        {
            // Preset frame in the order Convert_from_Parameter_to_Bytes emits: head byte, ADDH,
            // ADDL, SPED, CHAN, OPTION. Split by the masks in E30_Parameter, 0x18 gives parity 0,
            // baud 3 and air rate 0. 0x50 is channel 80, which Get_Freq_Now shows as 433.0MHz, and
            // 0x44 gives IO mode 1 and FEC 1 with everything else 0.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x50;
            Preset_Param[5] = 0x44;
            // The index is the three-bit Air_rate field, so the table needs all eight entries.
            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "1Kbps";
            Air_Rate_enum[1] = "2Kbps";
            Air_Rate_enum[2] = "5Kbps";
            Air_Rate_enum[3] = "8Kbps";
            Air_Rate_enum[4] = "10Kbps";
            Air_Rate_enum[5] = "15Kbps";
            Air_Rate_enum[6] = "20Kbps";
            Air_Rate_enum[7] = "25Kbps";
            // The index is the two-bit PA_level field; this variant lists 20 down to 10 dBm.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "20dBm";
            PA_Level_enum[1] = "17dBm";
            PA_Level_enum[2] = "14dBm";
            PA_Level_enum[3] = "10dBm";
            // The index is the three-bit WOR_timing field.
            WOR_enum = new string[8];
            WOR_enum[0] = "250ms";
            WOR_enum[1] = "500ms";
            WOR_enum[2] = "750ms";
            WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms";
            WOR_enum[5] = "1500ms";
            WOR_enum[6] = "1750ms";
            WOR_enum[7] = "2000ms";
            Name = "E30";
            ID = 0x30;
            Additional = 20;
            // Get_Freq_Now computes Freq_base + CHAN * Freq_step / 1000 in MHz, so a step of 100
            // is 0.1 MHz per channel, matching Freq_string_EN.
            Freq_base = 425;
            Freq_step = 100;
        }

        /// <summary>
        /// Expects at least ten values in this order: baud, parity, channel, address, air rate, PA
        /// level, IO mode, FEC, fixed mode, WOR; a shorter array throws IndexOutOfRangeException.
        /// Only channel and address are clamped, and the clamp writes back into the caller's array.
        /// The other values are cast to byte as given and must already fit their bit widths,
        /// because Get_value shifts them without masking.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // A channel of 300 becomes 255, both in Param[2] and in CHAN.
            if (Param[2] > 0xFF) Param[2] = 0xFF;
            this.Param.CHAN = (byte)Param[2];
            // 0x12345 is clamped to 0xFFFF, giving ADDH 0xFF and ADDL 0xFF; 0x1234 gives ADDH 0x12
            // and ADDL 0x34.
            if (Param[3] > 0xFFFF) Param[3] = 0xFFFF;
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xFF);
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
        }
        /// <summary>
        /// Builds a new six-byte frame in the same layout as Preset_Param and as the buffer that
        /// Convert_from_Bytes_to_Parameter reads. Bytes that are read back and then re-encoded
        /// therefore keep their positions.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] temp = new byte[6];

            // The head byte is a fixed constant rather than a value taken from Param, and
            // E30_Parameter never reads buffer[0].
            temp[0] = 0xC0;
            temp[1] = this.Param.ADDH;
            temp[2] = this.Param.ADDL;
            temp[3] = this.Param.SPED.Get_value();
            temp[4] = this.Param.CHAN;
            temp[5] = this.Param.OPTION.Get_value();

            return temp;
        }
        /// <summary>
        /// The buffer must hold at least six bytes; buffer[0] is skipped and the fields are
        /// unpacked with the masks in E30_Parameter.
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
        /// Shows five of the six frame bytes, leaving out the head byte, as lowercase hex with no
        /// leading zeros; the preset frame prints as 0x0, 0x0, 0x18, 0x50, 0x44.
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
        /// Channel times step is divided by 1000.0, so the result is a double. With CHAN 23: 23 *
        /// 100 / 1000.0 + 425 = 427.3, shown as 427.3MHz to one decimal.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return (this.Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
        }
        /// <summary>
        /// Returns the display value of one field, mostly by indexing a table with the stored field
        /// value; a value beyond the table's length throws IndexOutOfRangeException. Reserved
        /// fields, and the FEC, IO and Mode cases with a language other than CN or EN, fall through
        /// to null.
        /// </summary>
        public override string Get_Param_String(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    // Recombines the two address bytes as a decimal number, since << binds tighter
                    // than |; ADDH 0x12 and ADDL 0x34 give 4660.
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
                case Module.Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Module.Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Module.Param_string.FEC:
                    if (language == "CN") return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if (language == "EN") return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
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
        /// Returns the help text shown beside a field. For IO and Parity the text follows the
        /// field's current value, so it changes after Write_Param or a read-back.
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
                    if (language == "CN") return "前向纠错算法";
                    else if (language == "EN") return "Forward Error Correction";
                    break;
                case Module.Param_string.IO:
                    if (language == "CN")
                    {
                        // Any IO mode other than 0 is treated as push-pull.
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
                        // Two parity codes both read as no parity. A code matching none of the
                        // three branches leaves the if-chain, reaches the break and returns null.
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
