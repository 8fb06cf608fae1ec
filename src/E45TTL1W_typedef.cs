/*
 * Describes a radio module whose settings live in a private E45_Parameter. Write_Param fills it
 * from a ten-slot UInt32 array, Convert_from_Bytes_to_Parameter fills it from a byte frame, and
 * Convert_from_Parameter_to_Bytes packs it into a six-byte frame headed by 0xC0. Get_Param_Now,
 * Get_Freq_Now, Get_Param_String and Get_Param_TXB all read that single object, so they show
 * whichever fill ran last. Frequencies start at 862MHz in 1MHz channel steps, and the label tables
 * set in the constructor are indexed directly by the stored codes.
 */
using System;


namespace RF_Setting
{
    public class E45TTL1W_typedef : Module
    {
            /// <summary>
            /// The only copy of the settings; the parameter names in Write_Param and
            /// Get_Param_String shadow it, which is why those methods write this.Param.
            /// </summary>
            private E45_Parameter Param = new E45_Parameter();

        public E45TTL1W_typedef()
        {
            // Laid out like the frame Convert_from_Parameter_to_Bytes builds; read that way,
            // channel 0x06 gives 862 + 6 * 1 = 868.0MHz in Get_Freq_Now.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x1A;
            Preset_Param[4] = 0x06;
            Preset_Param[5] = 0x44;

            // The labels carry no unit, and codes 5-7 all read 19200, so all eight codes 0-7 have
            // an entry.
            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "300";
            Air_Rate_enum[1] = "1200";
            Air_Rate_enum[2] = "2400";
            Air_Rate_enum[3] = "4800";
            Air_Rate_enum[4] = "9600";
            Air_Rate_enum[5] = "19200";
            Air_Rate_enum[6] = "19200";
            Air_Rate_enum[7] = "19200";

            // Four levels 3dB apart, indexed by OPTION.PA_level, which must therefore be 0-3.
            PA_Level_enum = new string[4];  //44h = 0 1 0 00 100
            PA_Level_enum[0] = "30dBm";
            PA_Level_enum[1] = "27dBm";
            PA_Level_enum[2] = "24dBm";
            PA_Level_enum[3] = "21dBm";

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
            ID = 0x45;
            // Additional equals the dBm figure of PA_Level_enum[0].
            Additional = 30;
            Freq_base = 862;
            Freq_step = 1000;   //当前工作信道转换引起的发射频率偏差为：862 + CH * 1M
        }
        /// <summary>
        /// Slots follow the same order as the other module classes: 0 baud, 1 parity, 2 channel, 3
        /// address, 4 air rate, 5 power, 6 IO, 7 FEC, 8 fixed mode, 9 WOR. The array needs at least
        /// ten entries; codes other than channel and address are cast to byte unchecked and must
        /// fit the label tables.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Clamps to 31, the top channel quoted in Freq_string, before the byte cast; the
            // clamped value is also written back into the caller's array.
            if (Param[2] > 31) Param[2] = 31;
            this.Param.CHAN = (byte)Param[2];
            // An address above 65535 is capped, then split big-endian: 513 (0x0201) gives ADDH 2
            // and ADDL 1.
            if (Param[3] > 65535) Param[3] = 65535;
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
        /// Byte 0 is fixed at 0xC0; bytes 3 and 5 come from the E45 SPED and OPTION packings, so
        /// their bit layout is whatever their Get_value defines.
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
        /// Hands the whole buffer to E45_Parameter, replacing the settings the getters read.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
           Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        private string Freq_string_CN = "信道CH:0 - 31  对应频率:862MHz + CH*1MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:862MHz + CH*1MHz";
        /// <summary>
        /// Unrecognised language codes return null rather than falling back to EN.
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
            // Five bytes in hex with no zero padding: ADDH 0 and channel 6 print as 0x0 and 0x6.
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // Step 1000 divided by 1000 is exactly 1MHz per channel, so channel 31 gives 893.0MHz.
            return (((double)Param.CHAN * Freq_step / 1000)+Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// Addr prints in decimal from the rejoined bytes; FEC, IO and Mode need language CN or EN
        /// and otherwise break to null, while the other fields come straight from tables that
        /// ignore language.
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
                    // The IO help depends on the stored IO_mode: 0 gives the open-drain wording,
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
                        // Parity_Free and Parity_Free2 both map to the no-parity text; any code
                        // outside the four compared falls through to null.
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
            // Final fallback for unhandled fields, unmatched parity codes and unknown languages.
            return null;
        }
    }
}
