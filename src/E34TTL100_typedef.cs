/*
 * Describes one radio module model by keeping its current settings in a single E34_Parameter
 * object and moving them between three forms. Write_Param fills the object from an array of
 * setting indexes, clamping channel, address and resend count. Convert_from_Parameter_to_Bytes
 * packs the object into a six-byte frame headed by 0xC0, and Convert_from_Bytes_to_Parameter loads
 * it back from such a frame. The Get_ methods read the same object to produce a hex dump, a
 * carrier frequency drawn from two channel bands, and value or help text. The language-dependent
 * methods return null unless the language is "CN" or "EN", and the constructor sets the preset
 * frame and the label tables that those lookups index into.
 */
using System;

namespace RF_Setting
{
    //定义模块类的初始状态
    public class E34TTL100_typedef : Module
    {
        //E34基础频率是2400MHz+437MHz,
        ushort Freq_base0 = 2400;
        //E34另一段基础频率是2508MHz+437MHz,
        ushort Freq_base1 = 2508;

        /// <summary>
        /// Single working copy of the module's settings. Write_Param and
        /// Convert_from_Bytes_to_Parameter overwrite it, and every conversion and text method reads
        /// it, so whichever writer ran last decides what the Get_ methods report.
        /// </summary>
        E34_Parameter Param = new E34_Parameter();

        //频率对应频道中文提示
        string Freq_string_CN = "信道CH:0 - 11  对应频率:2400M - 2518M";
        //频率对应频道英文提示
        string Freq_string_EN = "Channel:0 - 11  Frequency:2400M -2518M";
        //地址对应频道中文提示
        string ADDR_string_CN = "地址AD: 0 - 0xFFF";
        //地址对应频道英文提示
        string ADDR_string_EN = "Address: 0 - 0xFFF";

        //模块的构造函数
        public E34TTL100_typedef()
        { 
            //模块的出厂设置数据为6字节
            Preset_Param = new byte[6];
            //E34的默认出厂设置
            Preset_Param[0] = 0xc0;
            // The preset has the same six-byte length and the same 0xC0 first byte as the frame
            // that Convert_from_Parameter_to_Bytes builds.
            Preset_Param[1] = 0xF0;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x00;
            Preset_Param[5] = 0x40;


            // Get_Param_String uses SPED.Air_rate directly as an index into this table, so
            // Air_rate must stay in 0–3 or the lookup throws IndexOutOfRangeException.
            Air_Rate_enum = new string[4];
            Air_Rate_enum[0] = "250Kbps";
            Air_Rate_enum[1] = "1Mbps";
            Air_Rate_enum[2] = "2Mbps";
            Air_Rate_enum[3] = "2Mbps";
            // Indexed by OPTION.PA_level for the Power lookup; with four entries, PA_level must be
            // 0–3.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "20dBm";
            PA_Level_enum[1] = "14dBm";
            PA_Level_enum[2] = "8dBm";
            PA_Level_enum[3] = "2dBm";


            Name = "E34";
            ID = 52;
            Additional = 20;
            IDname = "E34-2G4H20D";
            // Get_Freq_Now divides CHAN * Freq_step by 1000.0, so a step of 2000 puts adjacent
            // channels 2.0 MHz apart.
            Freq_step = 2000;

            // Turns the first reserved slot into the resend count. Write_Param reads it from
            // Param[10], and Get_Param_String and Get_Param_TXB answer Param_string.Reserved1 with
            // its value and its help text.
            Is_Reserved1_used = true;
            Reserved1_lable_CN = "重发次数";
            Reserved1_lable_EN = "Resend Times";
        }


        //根据输入的参数修改对应模块参数的字节数组
        public override void Write_Param(uint[] Param)
        {
            // Param holds one value per setting: 0 baud, 1 parity, 2 channel, 3 address, 4 air
            // rate, 5 power, 6 IO mode, 8 fixed mode and 10 resend count. Slots 7 and 9 are not
            // read for this model. Values that are not clamped are narrowed with a plain byte
            // cast, which keeps only their low eight bits.
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Channels above 11 are capped at 11, the last channel Get_Freq_Now maps; the capped
            // value is also written back into the caller's array.
            if (Param[2] > 11) Param[2] = 11;
            this.Param.CHAN = (byte)Param[2];
            // The address is capped at 12 bits so that ADDH never exceeds 0x0F and fits the low
            // nibble of frame byte 1. For example, 0x1234 becomes 0xFFF, giving ADDH 0x0F and ADDL
            // 0xFF.
            if (Param[3] > 0xFFF) Param[3] = 0xFFF;
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xFF);


            this.Param.SPED.Air_rate = (byte)Param[4];

            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];

            // The resend count is capped at 15 so that it fits the high nibble of frame byte 1,
            // beside ADDH.
            if (Param[10] > 15) Param[10] = 15;
            this.Param.ReSend_times = (byte)Param[10];


        }

        //将模块的参数结构体转换为模块对应的参数字节数组
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // A new array is built on every call, in this order: 0xC0 header, resend/address-high
            // byte, address low, packed SPED byte, channel, packed OPTION byte.
            byte[] RF_Param_buff = new byte[6];

            RF_Param_buff[0] = 0xC0;
            // Packs two fields into one byte, with the resend count in bits 7–4 and ADDH in bits
            // 3–0. With resend 3 and ADDH 0x0F this gives 0x30 | 0x0F = 0x3F. The packing relies
            // on both values being at most 15, which Write_Param enforces.
            RF_Param_buff[1] = (byte)(Param.ReSend_times << 4 | Param.ADDH);
            RF_Param_buff[2] = Param.ADDL;
            RF_Param_buff[3] = Param.SPED.Get_value();
            RF_Param_buff[4] = Param.CHAN;
            RF_Param_buff[5] = Param.OPTION.Get_value();


            return RF_Param_buff;
        }

        //将模块的参数字节数组转换为模块对应的参数结构体
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Parsing is delegated to E34_Parameter, which fills the working settings that every
            // Get_ method reads.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Returns the channel range hint for "CN" or "EN"; any other string, including null,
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
            else
                return null;
        }

        /// <summary>
        /// Chooses the address range hint by language in the same way, with null for unknown
        /// languages.
        /// </summary>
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
            else
                return null;
        }

        /// <summary>
        /// Prints frame bytes 1–5 as lowercase hex without the 0xC0 header, building byte 1 the
        /// same way Convert_from_Parameter_to_Bytes does. Convert.ToString(x, 16) drops leading
        /// zeros, so 0x05 appears as 0x5.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString((Param.ReSend_times << 4 | Param.ADDH), 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // Channels 0–5 count up from 2400 MHz in 2 MHz steps. For example, channel 3 gives
            // 3*2000/1000.0 + 2400 = 2406.0MHz, and "f1" keeps one decimal place.
            if (Param.CHAN <= 5)
            {
                return (Param.CHAN * Freq_step / 1000.0 + Freq_base0).ToString("f1") + "MHz";
            }
            else
            {
                // Channels from 6 upward restart from the second base. For example, channel 8
                // gives (8-6)*2 + 2508 = 2512.0MHz, and channel 11 gives 2518.0MHz, the top of the
                // hint range.
                return ((Param.CHAN - 6) * Freq_step / 1000.0 + Freq_base1).ToString("f1") + "MHz";
            }
        }
        /// <summary>
        /// Returns the current value of one setting as display text, mostly by using the stored
        /// field as an index into a label table. FEC, WOR and Reserved2 have no value on this model
        /// and return null, as do IO and Mode for languages other than "CN" or "EN".
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            // The argument Param hides the field of the same name, so the stored settings are
            // reached through this.Param.
            switch (Param)
            {
                // Rebuilds the 12-bit address from its two bytes and prints it in decimal; for
                // example, ADDH 0x0F and ADDL 0xFF give 4095.
                case Param_string.Addr: return Convert.ToString((this.Param.ADDH << 8 | this.Param.ADDL), 10);
                case Param_string.AirRate: return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel: return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC: break;
                case Param_string.IO:
                    if (language == "CN") return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    else if (language == "EN") return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Param_string.Mode:
                    if (language == "CN") return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN") return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                case Param_string.Parity: return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power: return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate: return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR: break;
                // Reserved1 reports the resend count as a plain decimal number.
                case Param_string.Reserved1: return Convert.ToString(this.Param.ReSend_times);
                case Param_string.Reserved2:  break;
            }
            return null;

        }
        //返回各个参数对应的说明的字符串，中文,语言设置传入是CN
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Returns fixed help text for each setting, except IO and Parity, whose text follows
            // the current value. Any case falls through to the final null when the language is
            // neither "CN" nor "EN".
            switch (Param)
            {
                case Param_string.Addr:
                    {
                        if (language == "CN")
                        {
                            return "10进制";
                        }
                        else if (language == "EN")
                        {
                            return "Decimal Format";
                        }
                        break;
                    }
                case Param_string.AirRate:
                    {
                        if (language == "CN")
                        {
                            return "数据在空中传输的速率";
                        }
                        else if (language == "EN")
                        {
                            return "Data rate in the air";
                        }
                        break;
                    }
                case Param_string.Channel:
                    {
                        if (language == "CN")
                        {
                            return "不同信道对应不同频率,10进制";
                        }
                        else if (language == "EN")
                        {
                            return "Carrier Frequency,Decimal";
                        }
                        break;
                    }
                // FEC and WOR are described as unsupported, which matches Get_Param_String
                // returning null for both.
                case Param_string.FEC:
                    {
                        if (language == "CN")
                        {
                            return "不支持";
                        }
                        else if (language == "EN")
                        {
                            return "Not Supported";
                        }
                        break;
                    }
                case Param_string.IO:
                    {
                        if (language == "CN")
                        {
                            // IO_mode 0 selects the open-drain text; every other value, not just
                            // 1, gets the push-pull text.
                            if (this.Param.OPTION.IO_mode == 0)
                            {
                                return "开漏,浮空";
                            }
                            return "推挽,上拉";
                        }

                        else if (language == "EN")
                        {
                            if (this.Param.OPTION.IO_mode == 0)
                            {
                                return "OpenDrain,Floating";
                            }
                            return "PushPull,PullUp";
                        }
                        break;
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN")
                        {
                            return "透传或定点";
                        }
                        else if (language == "EN")
                        {
                            return "Open FixedMode or not";
                        }
                        break;
                    }
                case Param_string.Parity:
                    {
                        if (language == "CN")
                        {
                            // Two enum values both mean no parity. A Parity value that matches
                            // none of the four comparisons breaks out of the case, and the method
                            // returns null.
                            if ((this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free) || (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2))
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
                            if ((this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free) || (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2))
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
                    }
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
                        break;
                    }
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
                        break;
                    }
                case Param_string.WOR:
                    {
                        if (language == "CN")
                        {
                            return "不支持";
                        }
                        else if (language == "EN")
                        {
                            return "Not Supported";
                        }
                        break;
                    }
                // On this model the first reserved slot carries the resend count, so it gets its
                // own help text; Reserved2 has none and returns null.
                case Param_string.Reserved1: 
                    {
                        if (language == "CN")
                        {
                            return "发送失败后重发的次数";
                        }
                        else if (language == "EN")
                        {
                            return "Resend times after send failed";
                        }
                        break;
                    }
                case Param_string.Reserved2:
                    {
                        break;
                    }
            }
            return null;
        }

    }
}
