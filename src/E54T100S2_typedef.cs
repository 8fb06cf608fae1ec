/*
 * Describes one radio module type for the settings tool. Write_Param takes ten numbers from the
 * caller, clamps the channel and address, and stores them in an E54_Parameter.
 * Convert_from_Parameter_to_Bytes turns that state into a six-byte command headed by 0xC0, and
 * Convert_from_Bytes_to_Parameter fills the same state back from a reply. The other overrides read
 * that shared state to build display text: a hex dump of the current bytes, the current frequency,
 * each field's value, and a hint for each field in Chinese or English. The language-dependent
 * texts return null for any language other than "CN" or "EN".
 */
using System;

namespace RF_Setting
{
    public class E54T100S2_typedef:Module
    {
        /// <summary>
        /// Holds the module's settings. Every method below reads or writes this one instance, so
        /// encoding and display always reflect the latest Write_Param or decode call.
        /// </summary>
        E54_Parameter Param = new E54_Parameter();
        //多语言字符串：
        private string Freq_string_CN = "信道CH:0 - 255  对应频率:775.1MHz + CH*0.05MHz";
        /// <summary>
        /// Texts for Get_Freq_String. The 775.1MHz start they state is built in Get_Freq_Now from
        /// Freq_base plus a fixed 0.1.
        /// </summary>
        private string Freq_string_EN = "Channel:0 - 255  Frequency:775.1MHz + CH*0.05MHz";

        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";

        private string ADDR_string_EN = "Address: 0 - 0xFFFF";



        public E54T100S2_typedef()
        {
            // Default command in the byte order Convert_from_Parameter_to_Bytes writes: header
            // 0xC0, ADDH 0, ADDL 0, SPED 0x18, channel 0x64 (100), OPTION 0x44.
            this.Preset_Param = new byte[6] { 0xC0, 0x00, 0x00, 0x18, 0x64, 0x44 };

            // Get_Param_String indexes these display tables directly with the stored field values.
            // Air_rate must stay within 0-7, PA_level within 0-3 and WOR_timing within 0-7, or the
            // lookup throws.
            this.Air_Rate_enum = new string[8] { "1Kbps", "2Kbps", "5Kbps", "8Kbps", "10Kbps", "15Kbps", "20Kbps", "25Kbps" };

            this.PA_Level_enum = new string[4] { "20dBm", "17dBm", "14dBm", "10dBm" };

            this.WOR_enum = new string[8] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };

            this.Name = "E30";
            this.ID = 0x54;
            this.Additional = 20;
            // Freq_base is in MHz and Freq_step in kHz. Get_Freq_Now divides CHAN * Freq_step by
            // 1000 before adding the base.
            this.Freq_base = 775;
            this.Freq_step = 50;
        }

        /// <summary>
        /// 将参数写入Param中
        /// </summary>
        /// <param name="Param"></param>
        public override void Write_Param(UInt32[] Param)
        {
            //设置uart波特率
            this.Param.SPED.UART_Baud = (byte)Param[0];

            //设置 Parity
            this.Param.SPED.Parity = (byte)Param[1];

            //设置 chan
            if (Param[2] > 255) Param[2] = 255;
            // Param is the caller's array, so the clamp above also changes the value the caller
            // holds. A channel of 300 is stored as 255.
            this.Param.CHAN = (byte)Param[2];

            //设置地址
            if (Param[3] > 0xffff) Param[3] = 0xffff;
            // The 16-bit address is split into high and low bytes: 0x1234 gives ADDH 0x12 and ADDL
            // 0x34. Anything above 0xFFFF has already been clamped to 0xFFFF.
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xff);

            //设置空中速率
            this.Param.SPED.Air_rate = (byte)Param[4];

            //设置发射功率
            this.Param.OPTION.PA_level = (byte)Param[5];

            // Indexes 4 to 9 are cast with no clamp, so the cast keeps only the low eight bits.
            // Get_Param_String later uses several of these values as table indexes.
            this.Param.OPTION.IO_mode = (byte)Param[6];

            this.Param.OPTION.FEC_enable = (byte)Param[7];

            this.Param.OPTION.Fixed_enable = (byte)Param[8];

            this.Param.OPTION.WOR_timing = (byte)Param[9];
        }

        /// <summary>
        /// 将当前参数转化为byte数组
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // A new array is built on each call. Its byte order matches Preset_Param: header,
            // address high, address low, packed SPED, channel, packed OPTION.
            byte[] Data = new byte[6];
            Data[0] = 0xC0;
            Data[1] = this.Param.ADDH;
            Data[2] = this.Param.ADDL;
            Data[3] = this.Param.SPED.Get_value();
            Data[4] = this.Param.CHAN;
            Data[5] = this.Param.OPTION.Get_value();

            return Data;
        }


        /// <summary>
        /// 从缓冲区中将数据写入Parameter
        /// </summary>
        /// <param name="buffer">缓冲区</param>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            //调用自己的函数来完成
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// 获取不同语言环境下的当前模块频点字符串
        /// </summary>
        public override string Get_Freq_String(string language)
        {
            //返回参数字符串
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

        /// <summary>
        /// 获取不同语言环境下的当前模块地址字符串
        /// </summary>
        public override string Get_ADDR_String(string language)
        {
            // Same rule as Get_Freq_String: only an exact, case-sensitive "CN" or "EN" matches,
            // and anything else, null included, returns null.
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
        /// 获取当前参数，用于查询设备时显示
        /// </summary>
        public override string Get_Param_Now()
        {
            // Dumps the five setting bytes in hex, without the 0xC0 header and without zero
            // padding. The preset state gives "0x0, 0x0, 0x18, 0x64, 0x44".
            return "0x" + Convert.ToString(this.Param.ADDH, 16) + ", 0x" + Convert.ToString(this.Param.ADDL, 16) +
                     ", 0x" + Convert.ToString(this.Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(this.Param.CHAN, 16) + ", 0x" + Convert.ToString(this.Param.OPTION.Get_value(), 16);
        }


        public override string Get_Freq_Now()
        {
            // Adds 0.1MHz to the base to reach the 775.1MHz start. Channel 100 gives 100*50/1000 +
            // 775 + 0.1 = 780.1, formatted with two decimals as "780.10MHz".
            return (this.Param.CHAN * this.Freq_step / 1000d + this.Freq_base + 0.1).ToString("f2") + "MHz";
        }

        public override string Get_Param_String(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    // Rebuilds the 16-bit address and shows it in decimal. ADDH 0x12 with ADDL
                    // 0x34 gives "4660".
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
                case Module.Param_string.AirRate:
                    return this.Air_Rate_enum[this.Param.SPED.Air_rate];
                case Module.Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Module.Param_string.FEC:
                    // FEC, IO and Mode read tables for the requested language. An unrecognized
                    // language breaks out of the switch and returns null.
                    if (language == "CN") return Convert.ToString(this.FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    if (language == "EN") return Convert.ToString(this.FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    break;
                case Module.Param_string.IO:
                    if (language == "CN") return Convert.ToString(this.IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    if (language == "EN") return Convert.ToString(this.IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Module.Param_string.Mode:
                    if (language == "CN") return Convert.ToString(this.Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    if (language == "EN") return Convert.ToString(this.Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                case Module.Param_string.Parity:
                    // These cases ignore the language and index their tables directly with the
                    // stored value.
                    return this.Uart_Parity_enum[this.Param.SPED.Parity];
                case Module.Param_string.Power:
                    return this.PA_Level_enum[this.Param.OPTION.PA_level];
                case Module.Param_string.UartRate:
                    return this.Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Module.Param_string.WOR:
                    return this.WOR_enum[this.Param.OPTION.WOR_timing];
                // Neither reserved field has a value for this module, so both fall through to
                // null.
                case Module.Param_string.Reserved1:
                    break;
                case Module.Param_string.Reserved2:
                    break;
            }

            return null;
        }

        public override string Get_Param_TXB(Module.Param_string Param, string language)
        {
            // Returns the hint text for a field. Any case with no matching language, and both
            // reserved fields, end at the final null.
            switch (Param)
            {
                case Module.Param_string.Addr:
                    if (language == "CN") return "10进制";
                    if (language == "EN") return "Decimal Format";
                    break;
                case Module.Param_string.AirRate:
                    if (language == "CN") return "数据在空中传输的速率";
                    if (language == "EN") return "Data rate in the air";
                    break;
                case Module.Param_string.Channel:
                    if (language == "CN") return "不同信道对应不同频率,10进制";
                    if (language == "EN") return "Carrier Frequency,Decimal";
                    break;
                case Module.Param_string.FEC:
                    if (language == "CN") return "前向纠错算法";
                    if (language == "EN") return "Forward Error Correction";
                    break;
                case Module.Param_string.IO:
                    if (language == "CN")
                    {
                        // The IO hint follows the stored mode: 0 gives open-drain/floating, and
                        // any other value gives push-pull/pull-up.
                        if (this.Param.OPTION.IO_mode == 0) { return "开漏,浮空"; }
                        else { return "推挽,上拉"; }
                    }
                    if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0) { return "OpenDrain,Floating"; }
                        else { return "PushPull,PullUp"; }
                    }
                    break;
                case Module.Param_string.Mode:
                    if (language == "CN") return "透传或定点";
                    if (language == "EN") return "Open FixedMode or not";
                    break;
                case Module.Param_string.Parity:
                    if (language == "CN")
                    {
                        // Parity is compared with the Parity_perf members, two of which both read
                        // as no parity. A value matching none of the four falls out of the switch
                        // to null.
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
                    if (language == "EN")
                    {
                        return "RF Output Power";
                    }
                    break;
                case Module.Param_string.UartRate:
                    if (language == "CN")
                    {
                        return "串口波特率";
                    }
                    if (language == "EN")
                    {
                        return "Uart BaudRate";
                    }
                    break;
                case Module.Param_string.WOR:
                    if (language == "CN")
                    {
                        return "无线唤醒时间";
                    }
                    if (language == "EN")
                    {
                        return "Work On Radio Timing";
                    }
                    break;
                case Module.Param_string.Reserved1:
                    break;
                case Module.Param_string.Reserved2:
                    break;
            }

            return null;
        }
    }
}
