/*
 * Keeps one E70 parameter set in Param and converts it between the caller's uint array, the
 * six-byte write frame and the module's read-back bytes, and describes it as text. Unlike the
 * single channel byte used for the other modules, the fourth frame byte comes from CHANLEN, which
 * packs the channel together with a packet-length setting. The constructor turns on the base
 * class's Reserved2 slot and fills its label and tables, so that packet length is entered through
 * element 11 of Write_Param's array and shown through the Reserved2 case of Get_Param_String.
 * Getters read whatever Write_Param or Convert_from_Bytes_to_Parameter last stored, and text
 * lookups accept only "CN" or "EN".
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// 模块一的类定义,E70-433MS14,等等
    /// </summary>
    public class E70_433MS14_typedef : Module
    {
        /// <summary>
        /// 参数定义
        /// </summary>
        private E70_Parameter Param = new E70_Parameter();

        /// <summary>
        /// 频率(信道)的说明,中文
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:431MHz + CH*0.5MHz";

        /// <summary>
        /// 频率(信道)的说明,英文
        /// </summary>
        private string Freq_string_EN = "Channel:0 - 31  Frequency:431MHz + CH*0.5MHz";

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
        public E70_433MS14_typedef()
        {
            //预置参数
            this.Preset_Param = new Byte[6];
            // Six bytes in frame order: header 0xC0, ADDH, ADDL, SPED byte, the packed CHANLEN
            // byte and the OPTION byte.
            this.Preset_Param[0] = 0xc0;
            this.Preset_Param[1] = 0x00;
            this.Preset_Param[2] = 0x00;
            this.Preset_Param[3] = 0x18;//串口9600 8N1 空速2.5k
            this.Preset_Param[4] = 0x44;//信道4(433MHz)
            this.Preset_Param[5] = 0x1c;// PA-14dbm,开漏浮空,关掉FEC,不通透,时间500ms

            //变量初始化
            this.Air_Rate_enum = new string[8];
            // Indexed by SPED.Air_rate; values 5 to 7 all share the "168Kbps" label, so those
            // three raw values are indistinguishable in the display.
            this.Air_Rate_enum[0] = "2.5Kbps";
            this.Air_Rate_enum[1] = "5.0Kbps";
            this.Air_Rate_enum[2] = "12Kbps";
            this.Air_Rate_enum[3] = "28Kbps";
            this.Air_Rate_enum[4] = "64Kbps";
            this.Air_Rate_enum[5] = "168Kbps";
            this.Air_Rate_enum[6] = "168Kbps";
            this.Air_Rate_enum[7] = "168Kbps";

            // Indexed by OPTION.PA_level, with values 0 to 3 running from the highest to the
            // lowest power.
            this.PA_Level_enum = new string[4];
            this.PA_Level_enum[0] = "14dBm";
            this.PA_Level_enum[1] = "10dBm";
            this.PA_Level_enum[2] = "7dBm";
            this.PA_Level_enum[3] = "4dBm";

            // Indexed by OPTION.WOR_timing in 500ms steps: 0 shows "500MS" and 7 shows "4000MS".
            this.WOR_enum = new string[8];
            this.WOR_enum[0] = "500MS";
            this.WOR_enum[1] = "1000MS";
            this.WOR_enum[2] = "1500MS";
            this.WOR_enum[3] = "2000MS";
            this.WOR_enum[4] = "2500MS";
            this.WOR_enum[5] = "3000MS";
            this.WOR_enum[6] = "3500MS";
            this.WOR_enum[7] = "4000MS";

            // Identity values stored in base-class fields; none of them are read anywhere in this
            // class.
            this.Name = "E70";
            this.ID = 0x70;
            this.Additional = 14;
            this.CenterFreq = 4;
            this.Freq_base = 431;
            // Divided by 1000 in Get_Freq_Now, so 500 means 0.5MHz per channel, which matches the
            // CH*0.5MHz description.
            this.Freq_step = 500;

            // The Reserved2 flag, label and tables expose the packet length that CHANLEN carries;
            // Get_Param_String reads Reserved2_enum_CN or Reserved2_enum_EN with PACKAGE_length as
            // the index.
            this.Is_Reserved2_used = true;
            this.Reserved2_lable_CN = "包长设定";
            this.Reserved2_lable_EN = "Set PLength";
            this.Reserved2_enum_CN = new string[8];
            // Eight entries, each double the last, cover PACKAGE_length 0 to 7; 0 means 16 bytes
            // and 7 means 2K bytes.
            this.Reserved2_enum_CN[0] = "16 Bytes";
            this.Reserved2_enum_CN[1] = "32 Bytes";
            this.Reserved2_enum_CN[2] = "64 Bytes";
            this.Reserved2_enum_CN[3] = "128 Bytes";
            this.Reserved2_enum_CN[4] = "256 Bytes";
            this.Reserved2_enum_CN[5] = "512 Bytes";
            this.Reserved2_enum_CN[6] = "1K Bytes";
            this.Reserved2_enum_CN[7] = "2K Bytes";
            this.Reserved2_enum_EN = new string[8];
            this.Reserved2_enum_EN[0] = "16 Bytes";
            this.Reserved2_enum_EN[1] = "32 Bytes";
            this.Reserved2_enum_EN[2] = "64 Bytes";
            this.Reserved2_enum_EN[3] = "128 Bytes";
            this.Reserved2_enum_EN[4] = "256 Bytes";
            this.Reserved2_enum_EN[5] = "512 Bytes";
            this.Reserved2_enum_EN[6] = "1K Bytes";
            this.Reserved2_enum_EN[7] = "2K Bytes";
        }

        /// <summary>
        /// 接收窗口发过来的信息,将其中的数据存入到参数类中
        /// </summary>
        /// <param name="Param"> 传入的参数</param>
        public override void Write_Param(uint[] Param)
        {
            // The array must hold at least 12 elements, because packet length is read from index
            // 11. Entries without a clamp are cast to byte, which keeps only the low 8 bits.
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];

            // The channel is capped at 31, and the cap is written back into the caller's array; 40
            // becomes 31.
            if (Param[2] > 31) Param[2] = 31;
            // Channel and packet length both live in CHANLEN and are packed together later by
            // CHANLEN.Get_value.
            this.Param.CHANLEN.CHAN = (byte)Param[2];

            // The 65535 cap keeps the shifted high byte within range; 70000 ends up as ADDH 0xFF
            // and ADDL 0xFF.
            if (Param[3] > 65535) Param[3] = 65535;
            // The address is split high byte first: 0xABCD gives ADDH 0xAB and ADDL 0xCD.
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0x00ff);

            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];

            // Not clamped; Get_Param_String's Reserved2 lookup has eight entries, so any value
            // above 7 stored here throws when it is displayed.
            this.Param.CHANLEN.PACKAGE_length = (byte)Param[11];
        }

        /// <summary>
        /// 将参数转化为设置模块所需的字节
        /// </summary>
        /// <returns>转化后的字节</returns>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] data;

            // The frame keeps the same six-byte shape as the other modules, but byte 4 is the
            // packed CHANLEN value rather than the bare channel.
            data = new byte[6];

            data[0] = 0xc0;
            data[1] = this.Param.ADDH;
            data[2] = this.Param.ADDL;
            data[3] = this.Param.SPED.Get_value();
            // The packing of channel and packet length into this byte is defined by the CHANLEN
            // type's Get_value.
            data[4] = this.Param.CHANLEN.Get_value();
            data[5] = this.Param.OPTION.Get_value();

            return data;
        }

        /// <summary>
        /// 将读取模块参数后得到的字节解析为参数类
        /// </summary>
        /// <param name="buffer">存放从模块获得的参数</param>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Forwards the raw buffer to E70_Parameter, which splits out the fields, including
            // both parts of CHANLEN; every getter then shows the values that were read.
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// 获得当前模块频率(信道)对应的频率string，比如信道2应该对应445MHz
        /// </summary>
        /// <param name="language">目前支持CN,EN</param>
        /// <returns>频率说明的字符串</returns>
        public override string Get_Freq_String(string language)
        {
            // Returns fixed range text, not the current channel's frequency; any code other than
            // exactly "CN" or "EN" returns null.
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
            // Language handling follows Get_Freq_String; the text shows the same 0 to 0xFFFF range
            // that Write_Param clamps the address to.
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

            // The fourth hex value is the packed CHANLEN byte, so it differs from the channel
            // number whenever the packet-length bits are nonzero; digits are lowercase and
            // unpadded.
            s = "0x" + Convert.ToString(this.Param.ADDH, 16) + ", 0x" +
                        Convert.ToString(this.Param.ADDL, 16) + ", 0x" +
                        Convert.ToString(this.Param.SPED.Get_value(), 16) + ", 0x" +
                        Convert.ToString(this.Param.CHANLEN.Get_value(), 16) + ", 0x" +
                        Convert.ToString(this.Param.OPTION.Get_value(), 16);

            return s;
        }

        /// <summary>
        /// 获得当前信道对应的频率，后面带有MHz
        /// </summary>
        /// <returns>025.5MHz</returns>
        public override string Get_Freq_Now()
        {
            // Uses only the channel part of CHANLEN: channel 4 gives 4 * 500 = 2000, divided by
            // 1000.0 is 2.0, plus 431 is "433.0MHz"; the top channel 31 gives 15.5 + 431 =
            // "446.5MHz".
            return ((this.Param.CHANLEN.CHAN * this.Freq_step) / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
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
                    // The decimal address is rebuilt high byte first, so ADDH 0xAB and ADDL 0xCD
                    // show as "43981".
                    return Convert.ToString(((this.Param.ADDH << 8) | this.Param.ADDL), 10);

                case Param_string.AirRate:
                    // None of the table lookups are range-checked; an out-of-range stored value
                    // throws rather than returning null.
                    return this.Air_Rate_enum[this.Param.SPED.Air_rate];

                case Param_string.Channel:
                    // Shows only the channel part of CHANLEN, in decimal, unlike Get_Param_Now,
                    // which prints the packed byte.
                    return Convert.ToString(this.Param.CHANLEN.CHAN);

                case Param_string.FEC:
                    // Separate Chinese and English tables from the base class; any other language
                    // breaks out to the final null.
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
                    // Single-language tables serve parity, power, UART rate and WOR, so the
                    // language argument does not matter for these cases.
                    return this.Uart_Parity_enum[this.Param.SPED.Parity];

                case Param_string.Power:
                    return this.PA_Level_enum[this.Param.OPTION.PA_level];

                case Param_string.UartRate:
                    return this.Uart_Rate_enum[this.Param.SPED.UART_Baud];

                case Param_string.WOR:
                    return this.WOR_enum[this.Param.OPTION.WOR_timing];

                case Param_string.Reserved1:
                    break;

                case Param_string.Reserved2:
                    // Shows the packet-length label for the current PACKAGE_length; the Chinese
                    // and English tables hold identical text.
                    if (language == "CN") return Convert.ToString(this.Reserved2_enum_CN[this.Param.CHANLEN.PACKAGE_length]);
                    if (language == "EN") return Convert.ToString(this.Reserved2_enum_EN[this.Param.CHANLEN.PACKAGE_length]);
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
            // Supplies hint text per field, including the packet-length hint for Reserved2; IO and
            // Parity depend on the values currently held in Param.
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
                        // Only 0 selects the open-drain text; any other IO_mode value is described
                        // as push-pull.
                        if (this.Param.OPTION.IO_mode == 0)
                        {
                            return "开漏,浮空";
                        }
                        else
                        {
                            return "推挽,上拉";
                        }
                    }

                    if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0)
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
                    if (language == "CN") return "透传或定点";
                    if (language == "EN") return "Open FixedMode or not";
                    break;

                case Param_string.Parity:
                    if (language == "CN")
                    {
                        // Either no-parity enum value gives the same text; a value matching none
                        // of the compared enum values returns null via the break.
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
                    // Reserved2 has a hint only in this class, because this module uses the slot
                    // for packet length; Reserved1 still returns null.
                    if (language == "CN")
                    {
                        return "设置连传发送包长度";
                    }
                    else if (language == "EN")
                    {
                        return "Set the length of sending data ";
                    }
                    break;

                default:
                    break;
            }

            // Reached for an unsupported language, for Reserved1, or for a parity value that
            // matches no case.
            return null;
        }
    }
}
