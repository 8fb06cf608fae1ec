/*
 * Describes one radio module model. It keeps the module's current settings in one
 * E32_900_30_Parameter object, fills the display tables and identity fields that the Module base
 * exposes, and converts settings between three forms. Write_Param copies ten raw values from the
 * caller into that object. Convert_from_Parameter_to_Bytes packs the object into a six-byte
 * command that starts with 0xC0, and Convert_from_Bytes_to_Parameter unpacks a six-byte buffer
 * back into it. The Get_ methods only read the object and give Chinese text for "CN" and English
 * text for "EN"; several of them return null for any other language code.
 */
using System;

namespace RF_Setting
{
    public class E32900T30S_typedef : Module
    {
        /// <summary>
        /// Shared by every method here: Write_Param and Convert_from_Bytes_to_Parameter overwrite
        /// it, and all the other overrides only read it.
        /// </summary>
        private E32_900_30_Parameter Param = new E32_900_30_Parameter();
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:862MHz + CH*1MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:862MHz + CH*1MHz";
        /// <summary>
        /// The 0xFFFF limit matches the 16-bit address that Write_Param splits into ADDH and ADDL.
        /// </summary>
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        /// <summary>
        /// 构造函数
        /// </summary>
        public E32900T30S_typedef()
        {
            // Default command in the same order that Convert_from_Parameter_to_Bytes emits: 0xC0,
            // ADDH, ADDL, SPED byte, CHAN, OPTION byte. Decoded by E32_900_30_Parameter, 0x1A
            // gives Parity 0, UART_Baud 3 and Air_rate 2. 0x44 gives IO_mode 1, FEC_enable 1 and 0
            // for the other option fields. Channel 0x06 shows as 868.0MHz.
            Preset_Param = new byte[6] { 0xC0, 0x00, 0x00, 0x1A, 0x06, 0x44 };

            // software parameters
            Air_Rate_enum = new string[8] { "300",
                                            "1200", 
                                            "2400", 
                                            "4800",
                                            "9600", 
                                            "19200", 
                                            "19200", 
                                            "19200" };
            // Indexed by the 2-bit OPTION.PA_level, so index 0 is the highest power and index 3
            // the lowest.
            PA_Level_enum = new string[4] { "30dBm",
                                            "27dBm", 
                                            "24dBm", 
                                            "21dBm" }; 
            // Indexed by the 3-bit OPTION.WOR_timing; entry n reads (n+1)*250ms, so index 3 is
            // 1000ms.
            WOR_enum = new string[8] { "250ms", 
                                       "500ms", 
                                       "750ms", 
                                       "1000ms", 
                                       "1250ms", 
                                       "1500ms", 
                                       "1750ms", 
                                       "2000ms" };

            // Freq_base and Freq_step feed Get_Freq_Now, which divides Freq_step by 1000, so 1000
            // means one MHz per channel.
            Name = "E32";
            IDname = "E32-900T30S/D";
            D_ID = 0x45;
            Additional = 30;
            CenterFreq = 11;
            Freq_base = 862;
            Freq_step = 1000;
           
        }
		
        /// <summary>
        /// Array order is 0 UART baud, 1 parity, 2 channel, 3 address, 4 air rate, 5 power, 6 IO
        /// mode, 7 FEC, 8 fixed mode, 9 WOR timing. The array needs at least ten entries. Each
        /// value is cast to byte without masking, so it must already fit its field.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // A channel above 0x45 is replaced by 0x45 in the caller's own array before it is
            // stored.
            if (Param[2] > 0x45) Param[2] = 0x45;
            this.Param.CHAN = (byte)Param[2];
            // The address is clamped to 16 bits and then split: 0x1234 gives ADDH 0x12 and ADDL
            // 0x34, and 70000 becomes 65535, that is 0xFF and 0xFF.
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
        /// The byte order must match the offsets 1 to 5 that Convert_from_Bytes_to_Parameter reads
        /// back; the fixed 0xC0 at offset 0 is not part of the stored settings.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] buffer = new byte[6];
            buffer[0] = 0xC0;
            buffer[1] = Param.ADDH;
            buffer[2] = Param.ADDL;
            buffer[3] = Param.SPED.Get_value();
            buffer[4] = Param.CHAN;
            buffer[5] = Param.OPTION.Get_value();
            return buffer;
        }
        /// <summary>
        /// The parameter object reads offsets 1 to 5 and never reads offset 0, so the buffer needs
        /// at least six bytes.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Any code other than "CN" or "EN", including null, yields null; Get_ADDR_String follows
        /// the same rule.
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
        /// Prints the five setting bytes as lowercase hex with no padding and no 0xC0 header, so
        /// ADDL 5 appears as "0x5" and a SPED byte of 0x1A appears as "0x1a".
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// Channel 6 gives 6 * 1000 / 1000 + 862 = 868, formatted with one decimal as "868.0MHz";
        /// the decimal separator follows the current culture.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return (((double)(Param.CHAN) * Freq_step / 1000) + Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// Looks up display text by indexing the tables with the stored field values. FEC, IO and
        /// Mode return null unless the language is "CN" or "EN", while the other settings ignore
        /// the language. Reserved entries return null.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                // Rebuilds the 16-bit address in decimal: ADDH 0x12 and ADDL 0x34 give "4660".
                case Param_string.Addr: return Convert.ToString(((this.Param.ADDH & 0xFF) << 8) | this.Param.ADDL, 10);
                // An Air_rate of 8 or more stored through Write_Param falls outside the
                // eight-entry table and throws IndexOutOfRangeException.
                case Param_string.AirRate: return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel: return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC: if (language == "CN") return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]); else if (language == "EN") return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]); break;
                case Param_string.IO: if (language == "CN") return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]); else if (language == "EN") return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]); break;
                case Param_string.Mode: if (language == "CN") return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]); else if (language == "EN") return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]); break;
                case Param_string.Parity: return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power: return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate: return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR: return WOR_enum[this.Param.OPTION.WOR_timing];
                case Param_string.Reserved1: break;
                case Param_string.Reserved2: break;
            }
            return null;
        }

        /// <summary>
        /// Returns a fixed caption for each setting. Only the IO and Parity captions depend on the
        /// stored values. An unknown language, a reserved entry or an unmatched parity value falls
        /// through to null.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr: if (language == "CN") return "10进制";else if (language == "EN") return "Decimal Format"; break;
                case Param_string.AirRate: if (language == "CN") return "数据在空中传输的速率"; else if (language == "EN") return "Data rate in the air"; break;
                case Param_string.Channel: if (language == "CN") return "不同信道对应不同频率,10进制"; else if (language == "EN") return "Carrier Frequency,Decimal"; break;
                case Param_string.FEC: if (language == "CN") return "前向纠错算法"; else if (language == "EN") return "Forward Error Correction"; break;
                case Param_string.IO:
                    {
                        if (language == "CN")
                        {
                            // IO_mode 0 gets the open-drain caption, and any other value gets the
                            // push-pull caption.
                            if (this.Param.OPTION.IO_mode == 0) return "开漏,浮空";
                            return "推挽,上拉";
                        }
                        else if (language == "EN")
                        {
                            if (this.Param.OPTION.IO_mode == 0) return "OpenDrain,Floating";
                            return "PushPull,PullUp";
                        }

                    }
                    break;
                case Param_string.Mode: if (language == "CN") return "透传或定点"; else if (language == "EN") return "Open FixedMode or not"; break;
                case Param_string.Parity:
                    {
                        if (language == "CN")
                        {
                            // Two distinct parity codes both mean no parity. A value that matches
                            // none of the four listed codes leaves the block and returns null.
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

                    }
                    break;
                case Param_string.Power:
                    {
                        if (language == "CN")
                        {
                            return "模块发射功率";
                        }
                        else if (language == "EN")
                        {
                            return "RF Output Power";
                        }
                    }
                    break;
                case Param_string.UartRate:
                    {
                        if (language == "CN")
                        {
                            return "串口波特率";
                        }
                        else if (language == "EN")
                        {
                            return "Uart BaudRate";
                        }
                    }
                    break;
                case Param_string.WOR:
                    {
                        if (language == "CN")
                        {
                            return "无线唤醒时间";
                        }
                        else if (language == "EN")
                        {
                            return "Work On Radio Timing";
                        }
                    }
                    break;
                case Param_string.Reserved1: break;
                case Param_string.Reserved2: break;
            }
            return null;
        }
    }
}
