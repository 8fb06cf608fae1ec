/*
 * Keeps one E51 parameter set in Param and moves it between the caller's uint array, the six-byte
 * write frame and the bytes read back from the module, then renders it as text for display.
 * Write_Param and Convert_from_Bytes_to_Parameter both overwrite the same Param object, and every
 * getter reads from it, so the most recent of those two calls decides what the getters show. The
 * constructor sets up lookup tables indexed by raw field values, plus the base frequency and step
 * for a channel range of 0 to 63. Text lookups accept only the exact codes "CN" and "EN" and
 * otherwise return null.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// 模块一的类定义,E51-TTL-5W,等等
    /// </summary>
    public class E51TTL5W_typedef : Module
    {
        /// <summary>
        /// 参数定义
        /// </summary>
        private E51_Parameter Param = new E51_Parameter();

        /// <summary>
        /// 频率(信道)的说明,中文
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 63  对应频率:225MHz + CH*0.2MHz";

        /// <summary>
        /// 频率(信道)的说明,英文
        /// </summary>
        private string Freq_string_EN = "Channel:0 - 63  Frequency:225MHz + CH*0.2MHz";

        /// <summary>
        /// 地址AD的说明,中文
        /// </summary>
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";

        /// <summary>
        /// 地址AD的说明,英文
        /// </summary>
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        /// <summary>
        /// 模块类定义的构造函数.在构造函数中对于会被覆盖的参数赋予默认值
        /// </summary>
        public E51TTL5W_typedef()
        {
            //预置参数
            this.Preset_Param = new Byte[6];
            // Same six-byte order as the frame from Convert_from_Parameter_to_Bytes: header 0xC0,
            // ADDH, ADDL, SPED byte, CHAN, OPTION byte, with a zero address.
            this.Preset_Param[0] = 0xc0;
            this.Preset_Param[1] = 0x00;
            this.Preset_Param[2] = 0x00;
            this.Preset_Param[3] = 0x18;//串口9600 8N1 空速2.4k
            this.Preset_Param[4] = 0x19;//信道25(230MHz)
            this.Preset_Param[5] = 0x44;// 透传,推挽上拉,不使用前向纠错,定点,1s

            //变量初始化
            this.Air_Rate_enum = new string[8];
            // Indexed directly by SPED.Air_rate in Get_Param_String, so entry order must match the
            // module's encoding and values 0 to 7 are the only ones that do not throw.
            this.Air_Rate_enum[0] = "1.2Kbps";
            this.Air_Rate_enum[1] = "2.4Kbps";
            this.Air_Rate_enum[2] = "4.8Kbps";
            this.Air_Rate_enum[3] = "9.6Kbps";
            this.Air_Rate_enum[4] = "19.2Kbps";
            this.Air_Rate_enum[5] = "38.4Kbps";
            this.Air_Rate_enum[6] = "50Kbps";
            this.Air_Rate_enum[7] = "70Kbps";

            // A single entry means Get_Param_String can render only PA_level 0; any other stored
            // value throws IndexOutOfRangeException on the Power lookup.
            this.PA_Level_enum = new string[1];
            this.PA_Level_enum[0] = "37dBm";

            // Indexed by OPTION.WOR_timing in 250ms steps; value 0 shows "250ms" and 7 shows
            // "2000ms".
            this.WOR_enum = new string[8];
            this.WOR_enum[0] = "250ms";
            this.WOR_enum[1] = "500ms";
            this.WOR_enum[2] = "750ms";
            this.WOR_enum[3] = "1000ms";
            this.WOR_enum[4] = "1250ms";
            this.WOR_enum[5] = "1500ms";
            this.WOR_enum[6] = "1750ms";
            this.WOR_enum[7] = "2000ms";

            // These identifying values are stored in base-class fields; no member of this class
            // reads them.
            this.Name = "E31-DTU";
            this.ID = 0x51;
            this.Additional = 0xa5;

            //频率计算公式(Freq_base+step*CHANNEL/1000)
            this.Freq_base = 225;
            // Get_Freq_Now divides this step by 1000, so 200 means 0.2MHz per channel, which
            // matches the CH*0.2MHz text.
            this.Freq_step = 200;
        }

        /// <summary>
        /// 接收窗口发过来的信息,将其中的数据存入到参数类中
        /// </summary>
        /// <param name="Param"> 传入的参数</param>
        public override void Write_Param(uint[] Param)
        {
            // The array is read by fixed position and must hold at least 10 elements, in the order
            // baud, parity, channel, address, air rate, power, IO, FEC, fixed mode, WOR. Unclamped
            // entries are cast to byte and keep only their low 8 bits, so 257 is stored as 1.
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];

            // This module allows 63 as the highest channel; the clamp also rewrites the caller's
            // array, so 100 becomes 63 there as well.
            if (Param[2] > 63) Param[2] = 63;
            this.Param.CHAN = (byte)Param[2];

            // The cap at 65535 keeps ADDH within a byte before the split; 70000 is stored as ADDH
            // 0xFF and ADDL 0xFF.
            if (Param[3] > 65535) Param[3] = 65535;
            // High byte first: address 0x0102 (258) gives ADDH 0x01 and ADDL 0x02.
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0x00ff);

            // Air rate, power, IO, FEC, fixed mode and WOR get no range check here, so a value the
            // lookup tables cannot index survives until Get_Param_String reads it.
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
        }

        /// <summary>
        /// 将参数转化为设置模块所需的字节
        /// </summary>
        /// <returns>转化后的字节</returns>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] data;

            // The write frame always has six bytes, with the 0xC0 header ahead of the address, the
            // packed SPED byte, the channel and the packed OPTION byte.
            data = new byte[6];

            data[0] = 0xc0;
            data[1] = this.Param.ADDH;
            data[2] = this.Param.ADDL;
            // Get_value packs the SPED sub-fields into one byte; how they are laid out is decided
            // by that type.
            data[3] = this.Param.SPED.Get_value();
            data[4] = this.Param.CHAN;
            data[5] = this.Param.OPTION.Get_value();

            return data;
        }

        /// <summary>
        /// 将读取模块参数后得到的字节解析为参数类
        /// </summary>
        /// <param name="buffer">存放从模块获得的参数</param>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // All parsing happens in E51_Parameter; this method only forwards the buffer, so its
            // length and layout rules are the ones that class enforces.
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// 获得当前模块频率(信道)对应的频率string，比如信道2应该对应445MHz
        /// </summary>
        /// <param name="language">目前支持CN,EN</param>
        /// <returns>频率说明的字符串</returns>
        public override string Get_Freq_String(string language)
        {
            // Returns fixed range text rather than the frequency of the current channel; an
            // unsupported or differently cased language code returns null.
            if (language == "CN")
            {
                return this.Freq_string_CN;
            }
            else if (language == "EN")
            {
                return this.Freq_string_EN;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得当前模块ADDR所表示的地址，寻址模式会使用
        /// </summary>
        /// <param name="language">目前支持CN,EN</param>
        /// <returns>地址说明的字符串</returns>
        public override string Get_ADDR_String(string language)
        {
            // Language handling matches Get_Freq_String; the 0 to 0xFFFF range in the text is the
            // same limit Write_Param clamps the address to.
            if (language == "CN")
            {
                return this.ADDR_string_CN;
            }
            else if (language == "EN")
            {
                return this.ADDR_string_EN;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得当前模块的参数
        /// </summary>
        /// <returns>0x##,0x##,0x##,0x##,0x##</returns>
        public override string Get_Param_Now()
        {
            string s;

            // Lists ADDH, ADDL, SPED, CHAN and OPTION in lowercase hex without padding or the
            // header byte; channel 25 prints as "0x19" and channel 5 as "0x5".
            s = "0x" + Convert.ToString(this.Param.ADDH, 16) + ", 0x" +
                        Convert.ToString(this.Param.ADDL, 16) + ", 0x" +
                        Convert.ToString(this.Param.SPED.Get_value(), 16) + ", 0x" +
                        Convert.ToString(this.Param.CHAN, 16) + ", 0x" +
                        Convert.ToString(this.Param.OPTION.Get_value(), 16);

            return s;
        }

        /// <summary>
        /// 获得当前信道对应的频率，后面带有MHz
        /// </summary>
        /// <returns>025.1MHz</returns>
        public override string Get_Freq_Now()
        {
            // Channel 25 gives 25 * 200 = 5000, divided by 1000.0 is 5.0, plus 225 is 230.0, so
            // the result is "230.0MHz"; the clamped maximum 63 gives 12.6 + 225 = "237.6MHz".
            return ((this.Param.CHAN * this.Freq_step) / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// 获得字符串格式的参数(将数字转化为参数描述字符串)
        /// </summary>
        /// <param name="Param">参数类型</param>
        /// <param name="language">语言</param>
        /// <returns>字符串</returns>
        public override string Get_Param_String(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // The two bytes are recombined high byte first and printed in decimal, so ADDH
                    // 0x01 and ADDL 0x02 give "258".
                    return Convert.ToString(((this.Param.ADDH << 8) | this.Param.ADDL), 10);

                case Param_string.AirRate:
                    // The table lookups below do no range check; an out-of-range stored value
                    // throws rather than falling through to null.
                    return this.Air_Rate_enum[this.Param.SPED.Air_rate];

                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);

                case Param_string.FEC:
                    // FEC, IO and Mode have separate Chinese and English tables in the base class;
                    // any other language code breaks out and returns null.
                    if (language == "CN") return Convert.ToString(this.FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    if (language == "EN") return Convert.ToString(this.FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    break;

                case Param_string.IO:
                    if (language == "CN") return Convert.ToString(this.IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    if (language == "EN") return Convert.ToString(this.IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;

                case Param_string.Mode:
                    if (language == "CN") return Convert.ToString(this.Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    if (language == "EN") return Convert.ToString(this.Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;

                case Param_string.Parity:
                    // Single-language tables are used for parity, power, UART rate and WOR, so
                    // these cases ignore the language argument.
                    return this.Uart_Parity_enum[this.Param.SPED.Parity];

                case Param_string.Power:
                    return this.PA_Level_enum[this.Param.OPTION.PA_level];

                case Param_string.UartRate:
                    return this.Uart_Rate_enum[this.Param.SPED.UART_Baud];

                case Param_string.WOR:
                    return this.WOR_enum[this.Param.OPTION.WOR_timing];

                // Neither reserved field is used by this module, so both give null.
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
        /// 获得参数的tip(辅助说明文本,就是界面上的tip)
        /// </summary>
        /// <param name="Param">参数类型</param>
        /// <param name="language">语言</param>
        /// <returns>字符串</returns>
        public override string Get_Param_TXB(Module.Param_string Param, string language)
        {
            // Builds hint text per field; IO and Parity vary with the values currently held in
            // Param, while the other fields return fixed strings.
            switch (Param)
            {
                case Param_string.Addr:
                    if (language == "CN") return "10进制";
                    if (language == "EN") return "Decimal Format";
                    break;

                case Param_string.AirRate:
                    if (language == "CN") return "数据在空中传输的速率";
                    if (language == "EN") return "Data rate in the air";
                    break;

                case Param_string.Channel:
                    if (language == "CN") return "不同信道对应不同频率,10进制";
                    if (language == "EN") return "Carrier Frequency,Decimal";
                    break;

                case Param_string.FEC:
                    if (language == "CN") return "前向纠错算法";
                    if (language == "EN") return "Forward Error Correction";
                    break;

                case Param_string.IO:
                    if (language == "CN")
                    {
                        // Only IO_mode 0 counts as open-drain; every other value, not just 1, gets
                        // the push-pull text.
                        if (this.Param.OPTION.IO_mode == 0)//开漏,浮空
                        {
                            return "开漏,浮空";
                        }
                        else//推挽,上拉
                        {
                            return "推挽,上拉";
                        }
                    }

                    if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0)//开漏,浮空
                        {
                            return "OpenDrain,Floating";
                        }
                        else//推挽,上拉
                        {
                            return "PushPull,PullUp";
                        }
                    }
                    break;

                case Param_string.Mode:
                    if (language == "CN") return "透传或定点";
                    if (language == "EN") return "Open FixedMode or not";
                    break;

                case Param_string.Parity:
                    if (language == "CN")
                    {
                        // Either of the two no-parity enum values produces the same text; a value
                        // equal to none of the four returns null through the break.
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

            // Returned for an unrecognised language, the reserved fields, or an unmatched parity
            // value.
            return null;
        }
    }
}
