/*
 * Describes one radio module for the settings tool. A private E31_Parameter holds address,
 * channel, UART and option fields. It is filled either from a ten-slot UInt32 array by Write_Param
 * or from a byte buffer by Convert_from_Bytes_to_Parameter, and it is packed back into a six-byte
 * frame that starts with 0xC0. The display methods read that same object: Get_Param_Now shows the
 * data bytes in hex, Get_Freq_Now turns the channel into a carrier frequency, and Get_Param_String
 * and Get_Param_TXB turn each field into a label or help text in CN or EN. The label tables filled
 * in the constructor are indexed directly by the stored codes.
 */
using System;


namespace RF_Setting
{
    public class E3ADTU2W_typedef : Module
    {
            /// <summary>
            /// Single copy of the module settings that every method below reads or writes, so
            /// whichever of Write_Param or Convert_from_Bytes_to_Parameter ran last decides what
            /// the getters report.
            /// </summary>
            private E31_Parameter Param = new E31_Parameter();

        public E3ADTU2W_typedef()
        {
            // Laid out like the frame Convert_from_Parameter_to_Bytes builds (0xC0, ADDH, ADDL,
            // SPED, channel, OPTION); read in that order, byte 4 is channel 0x50 = 80, which
            // Get_Freq_Now would show as 425 + 80 * 0.1 = 433.0MHz.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x50;
            Preset_Param[5] = 0x44;

            // Get_Param_String indexes this table directly with SPED.Air_rate, so Air_rate must
            // stay within 0-7.
            Air_Rate_enum = new string[8];   //18h = 000 11 000 
            Air_Rate_enum[0] = "1.2Kbps";
            Air_Rate_enum[1] = "2.4Kbps";
            Air_Rate_enum[2] = "4.8Kbps";
            Air_Rate_enum[3] = "9.6Kbps";
            Air_Rate_enum[4] = "19.2Kbps";
            Air_Rate_enum[5] = "38.4Kbps";
            Air_Rate_enum[6] = "50Kbps";
            Air_Rate_enum[7] = "70Kbps";

            // Only four power labels, so OPTION.PA_level must be 0-3 whenever Get_Param_String
            // reads it.
            PA_Level_enum = new string[4];  //44h = 0 1 0 00 100
            PA_Level_enum[0] = "33dBm";
            PA_Level_enum[1] = "30dBm";
            PA_Level_enum[2] = "27dBm";
            PA_Level_enum[3] = "24dBm";

            WOR_enum = new string[8];
            WOR_enum[0] = "250ms";
            WOR_enum[1] = "500ms";
            WOR_enum[2] = "750ms";
            WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms";
            WOR_enum[5] = "1500ms";
            WOR_enum[6] = "1750ms";
            WOR_enum[7] = "2000ms";

            Name = "E3A";
            ID = 0x3A;
            Additional = 33;
            // Freq_base is in MHz and Freq_step in thousandths of a MHz, because Get_Freq_Now
            // divides CHAN * Freq_step by 1000: a step of 100 gives 0.1MHz per channel.
            Freq_base = 425;
            Freq_step = 100;   //当前工作信道转换引起的发射频率偏差为：425 + CH * 0.1M
        }
        /// <summary>
        /// Copies a ten-slot array into the settings: 0 baud code, 1 parity, 2 channel, 3 16-bit
        /// address, 4 air rate, 5 power, 6 IO mode, 7 FEC, 8 fixed mode, 9 WOR timing. Only channel
        /// and address are range-limited; the rest are cast to byte as given and must already fit
        /// the label tables. The parameter shadows the field, hence this.Param.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Clamping before the byte cast keeps a large channel at 255 instead of wrapping (300
            // would otherwise become 44); the clamped value is also written back into the caller's
            // array.
            if (Param[2] > 255) Param[2] = 255;
            this.Param.CHAN = (byte)Param[2];
            if (Param[3] > 65535) Param[3] = 65535;
            // Splits the address big-endian: 0x1234 gives ADDH 0x12 and ADDL 0x34, which
            // Get_Param_String rejoins as 4660.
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
        /// Builds a new six-byte frame from the current settings, packing SPED and OPTION through
        /// their Get_value methods; byte 0 is always 0xC0 whatever the state.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes() 
        {
            byte[] buf = new byte[6];
            buf[0] = 0xC0;
            buf[1] = Param.ADDH;
            buf[2] = Param.ADDL;
            buf[3] = Param.SPED.Get_value();
            buf[4] = Param.CHAN;
            buf[5] = Param.OPTION.Get_value();

            return buf;
        }


        /// <summary>
        /// Parsing is left entirely to E31_Parameter, which overwrites the settings held in Param.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
           Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        private string Freq_string_CN = "信道CH:0 - 255  对应频率:425MHz + CH*0.1MHz";
        private string Freq_string_EN = "Channel:0 - 255  Frequency:425MHz + CH*0.1MHz";
        /// <summary>
        /// Returns the channel help text for "CN" or "EN"; any other language code, including null,
        /// yields null.
        /// </summary>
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

        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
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

        public override string Get_Param_Now()
        {
            // Lists ADDH, ADDL, SPED, channel and OPTION in hex without the leading 0xC0 and
            // without zero padding, so a byte of 0 prints as 0x0 and 0x05 as 0x5.
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // Casting CHAN to double first keeps the fraction: channel 5 gives 5 * 100 / 1000 +
            // 425 = 425.5, printed with one decimal as 425.5MHz, where integer arithmetic would
            // give 425.
            return (((double)Param.CHAN * Freq_step / 1000) + Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// Maps one field to its display text; the Param argument shadows the field, hence
        /// this.Param. Addr, channel, air rate, parity, power, baud and WOR ignore language, while
        /// FEC, IO and Mode pick a CN or EN table and break to null for any other language.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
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
                default:
                    break;
            }
            return null;
        }

        public override string Get_Param_TXB(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    if (language == "CN")return "10进制";
                    else if (language == "EN")return "Decimal Format";
                    break;
                case Param_string.AirRate:
                    if (language == "CN")return "数据在空中传输的速率";
                    else if (language == "EN")return "Data rate in the air";
                    break;
                case Param_string.Channel:
                    if (language == "CN")return "不同信道对应不同频率,10进制";
                    else if (language == "EN")return "Carrier Frequency,Decimal";
                    break;
                case Param_string.FEC:
                    if (language == "CN")return "前向纠错算法";
                    else if (language == "EN")return "Forward Error Correction";
                    break;
                case Param_string.IO:
                    // The help text follows the stored IO_mode: 0 gives the open-drain wording and
                    // any other value the push-pull wording.
                    if (language == "CN")
                        if (this.Param.OPTION.IO_mode == 0)return "开漏,浮空";
                        else return "推挽,上拉";
                    else if (language == "EN")
                        if (this.Param.OPTION.IO_mode == 0)return "OpenDrain,Floating";
                        else return "PushPull,PullUp";
                    break;
                case Param_string.Mode:
                    if (language == "CN")return "透传或定点";
                    else if (language == "EN")return "Open FixedMode or not";
                    break;
                case Param_string.Parity:
                    if (language == "CN")
                    {
                        // Two parity codes both count as no parity; a value that matches none of
                        // the four compared codes drops out to the final null.
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2) return "无奇偶校验";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd) return "奇校验";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even) return "偶校验";
                    }
                    else if (language == "EN") 
                    {
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2) return "None Parity";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd) return "Odd Parity";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even) return "Even Parity";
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
                default:
                    break;
            }
            // Reached for an unknown language, an unmatched parity code, or a field not handled
            // above.
            return null;
        }
    }
}
