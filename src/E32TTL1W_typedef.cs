/*
 * Models one radio module type for the settings tool; it differs from the lower-power variants
 * only in its identity values and power labels. A single E32_Parameter is filled either from a
 * ten-entry value array (Write_Param) or from a six-byte buffer (Convert_from_Bytes_to_Parameter).
 * It is packed back into six bytes and rendered as Chinese or English text, with the getters
 * reporting whatever was stored last. Labels come from tables indexed by raw field values. A
 * language other than "CN" or "EN" yields null.
 */
using System;

namespace RF_Setting
{
    public class E32TTL1W_typedef : Module
    {
        /// <summary>
        /// The single stored configuration. Method parameters also named Param hide it, so the
        /// methods use this.Param to reach it.
        /// </summary>
        private E32_Parameter Param = new E32_Parameter();
        
        /// <summary>
        /// These label strings give 410MHz as the base, the Freq_base that Get_Freq_Now uses.
        /// Change both together if either one changes.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:410MHz + CH*1MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:410MHz + CH*1MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E32TTL1W_typedef()
        {
            // Six bytes starting with 0xC0, the same length and lead byte that
            // Convert_from_Parameter_to_Bytes produces.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x1A;
            Preset_Param[4] = 0x17;
            Preset_Param[5] = 0x44;
            
            // Looked up by SPED.Air_rate, so each of the values 0–7 has a label, with 5, 6 and 7
            // all showing 19.2Kbps.
            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "0.3Kbps";
            Air_Rate_enum[1] = "1.2Kbps";
            Air_Rate_enum[2] = "2.4Kbps";
            Air_Rate_enum[3] = "4.8Kbps";
            Air_Rate_enum[4] = "9.6Kbps";
            Air_Rate_enum[5] = "19.2Kbps";
            Air_Rate_enum[6] = "19.2Kbps";
            Air_Rate_enum[7] = "19.2Kbps";

            // Looked up by OPTION.PA_level: 0 is the highest power, 30dBm, and each step down is
            // 3dB lower. A value above 3 throws IndexOutOfRangeException in Get_Param_String.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "30dBm";
            PA_Level_enum[1] = "27dBm";
            PA_Level_enum[2] = "24dBm";
            PA_Level_enum[3] = "21dBm";

            // Looked up by OPTION.WOR_timing; value n reads (n+1)*250ms, so 7 gives 2000ms.
            WOR_enum = new string[8];
            WOR_enum[0] = "250ms";
            WOR_enum[1] = "500ms";
            WOR_enum[2] = "750ms";
            WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms";
            WOR_enum[5] = "1500ms";
            WOR_enum[6] = "1750ms";
            WOR_enum[7] = "2000ms";
            
            Name = "E32";
            IDname = "E32-433T30S/D";
            ID = 0x32;
            Additional = 30;
            // Get_Freq_Now adds Freq_base to CHAN*Freq_step/1000, so these values put channel n at
            // 410+n MHz.
            Freq_base = 410;
            Freq_step = 1000;
        }

        /// <summary>
        /// Reads ten positions of the caller's array in order: baud, parity, channel, address, air
        /// rate, power, IO mode, FEC, fixed mode, WOR timing. Fewer elements throw. Values other
        /// than channel and address are only cast to byte, keeping their low eight bits in the
        /// default unchecked context.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Clamps the channel to 31. This also writes the clamped value back into the caller's
            // array.
            if (Param[2] > 31) Param[2] = 31;
            this.Param.CHAN = (byte)Param[2];
            // Limited to 0xFFFF, written back into the caller's array, then split into high and
            // low bytes: 0xABCD gives ADDH 0xAB and ADDL 0xCD.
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
        /// Returns a new array laid out as 0xC0, ADDH, ADDL, packed SPED, CHAN, packed OPTION,
        /// leaving Param as it was.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] buffer = new byte[6];
            buffer[0] = 0xC0;
            buffer[1] = this.Param.ADDH;
            buffer[2] = this.Param.ADDL;
            buffer[3] = this.Param.SPED.Get_value();
            buffer[4] = this.Param.CHAN;
            buffer[5] = this.Param.OPTION.Get_value();
            return buffer;
        }
        /// <summary>
        /// The stored fields are replaced by what E32_Parameter decodes from the buffer.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Compares the language exactly, so "cn" or null falls through to null.
        /// </summary>
        public override string Get_Freq_String(string language)
        {
            if (language == "CN") { return Freq_string_CN; }
            else if (language == "EN") { return Freq_string_EN; }
            else return null;
        }
        public override string Get_ADDR_String(string language)
        {
            if (language == "CN") { return ADDR_string_CN; }
            else if (language == "EN") { return ADDR_string_EN; }
            else return null;
        }
        /// <summary>
        /// Lists ADDH, ADDL, SPED, CHAN and OPTION, the packed layout minus its 0xC0 lead, in
        /// lowercase hex without padding; e.g. CHAN 31 shows as 0x1f.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(this.Param.ADDH, 16) + ", 0x" + Convert.ToString(this.Param.ADDL, 16) + ", 0x"
                        + Convert.ToString(this.Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(this.Param.CHAN, 16) + ", 0x" + Convert.ToString(this.Param.OPTION.Get_value(), 16);
        }
        /// <summary>
        /// For CHAN 31: 31*1000/1000.0 + 410 = 441.0, giving "441.0MHz". The "f1" format uses the
        /// current culture's decimal separator.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return ((this.Param.CHAN * Freq_step)/1000.0d + Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// Numbers for address and channel are printed in decimal. Other fields index a label table
        /// by their raw stored value, and a value past the table end throws. FEC, IO and Mode need
        /// "CN" or "EN"; otherwise, as for reserved fields, the result is null.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // ADDH shifted up eight bits and ORed with ADDL, e.g. 0xFF and 0xFF give
                    // "65535".
                    return Convert.ToString((this.Param.ADDH << 8) | (this.Param.ADDL), 10);
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
                    if (language == "CN")
                        return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if (language == "EN")
                        return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    break;
                case Param_string.IO:
                    if (language == "CN")
                        return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    else if (language == "EN")
                        return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Param_string.Mode:
                    if (language == "CN")
                        return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN")
                        return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                case Param_string.Parity:
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Returns the helper text shown for a field. The IO and Parity texts change with the
        /// stored value, while the others depend only on the language. An unmatched language or a
        /// reserved field gives null.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    if (language == "CN")
                        return "10进制";
                    else if (language == "EN")
                        return "Decimal Format";
                    break;
                case Param_string.AirRate:
                    if (language == "CN")
                        return "数据在空中传输的速率";
                    else if (language == "EN")
                        return "Data rate in the air";
                    break;
                case Param_string.Channel:
                    if (language == "CN")
                        return "不同信道对应不同频率,10进制";
                    else if (language == "EN")
                        return "Carrier Frequency,Decimal";
                    break;
                case Param_string.FEC:
                    if (language == "CN")
                        return "前向纠错算法";
                    else if (language == "EN")
                        return "Forward Error Correction";
                    break;
                case Param_string.IO:
                    if (language == "CN")
                    {
                        // Only IO_mode 0 picks the open-drain text; every other value picks
                        // push-pull.
                        if (this.Param.OPTION.IO_mode == 0x00)
                        {
                            return "开漏,浮空";
                        }
                        else
                        {
                            return "推挽,上拉";
                        }
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0x00)
                        {
                            return "OpenDrain,Floating";
                        }
                        else
                        {
                            return "PushPull,PullUp";
                        }
                    }
                    break;
                case Param_string.Mode:
                    if (language == "CN")
                        return "透传或定点";
                    else if (language == "EN")
                        return "Open FixedMode or not";
                    break;
                case Param_string.Parity:
                    if(language == "CN")
                    {
                        // Both "free" parity codes map to the no-parity text; a code equal to none
                        // of the four listed values ends at break and null.
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2)
                        {
                            return "无奇偶校验";
                        }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd)
                        {
                            return "奇校验";
                        }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even)
                        {
                            return "偶校验";
                        }
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2)
                        {
                            return "None Parity";
                        }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd)
                        {
                            return "Odd Parity";
                        }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even)
                        {
                            return "Even Parity";
                        }
                    }
                    break;
                case Param_string.Power:
                    if (language == "CN")
                    {
                        return "模块发射功率";
                    }
                    else if (language == "EN")
                    {
                        return "RF Output Power";
                    }
                    break;
                case Param_string.UartRate:
                    if (language == "CN")
                    {
                        return "串口波特率";
                    }
                    else if (language == "EN")
                    {
                        return "Uart BaudRate";
                    }
                    break;
                case Param_string.WOR:
                    if (language == "CN")
                    {
                        return "无线唤醒时间";
                    }
                    else if (language == "EN")
                    {
                        return "Work On Radio Timing";
                    }
                    break;
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
                default:
                    break;
            }
            return null;
        }
    }


}
