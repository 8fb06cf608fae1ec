/*
 * Describes a second module type on the shared E62_Parameter layout. It has the same encode,
 * decode and display flow as E62TTL100_typedef, but uses a higher power table, a different
 * Additional value and no clamp on the hop ID. Write_Param fills the parameter state from an
 * eleven-entry array, and Convert_from_Parameter_to_Bytes encodes it behind a 0xC0 header.
 * Convert_from_Bytes_to_Parameter decodes replies through E62_Parameter, and the text methods read
 * the same state to build hex dumps, frequency ranges, values and hints in either language.
 */
using System;

namespace RF_Setting
{
    public class E62TTL1W_typedef:Module
    {
        /// <summary>
        /// The only setting state. Writes, decodes, encoding and every display method share it.
        /// </summary>
        E62_Parameter Param = new E62_Parameter();
        //多语言字符串：
        private string Freq_string_CN = "信道CH:0 - 63  对应频率:425MHz + CH*0.5MHz";
        private string Freq_string_EN = "Channel:0 - 63  Frequency:425MHz + CH*0.5MHz";

        private string ADDR_string_CN = "跳频数量: 0 - 50";

        private string ADDR_string_EN = "FHSS Num: 0 - 50";



        public E62TTL1W_typedef()
        {
            // Default command in encoding order: header 0xC0, ID 1, hop count 10, SPED 0x1A,
            // channel 10, OPTION 0x44.
            this.Preset_Param = new byte[6] { 0xC0, 0x01, 10, 0x1A, 0x0A, 0x44 };

            this.Air_Rate_enum = new string[4] { "16Kbps", "32Kbps", "64Kbps", "128Kbps" };

            // Indexed by PA_level in Get_Param_String. Power occupies two bits of the option byte,
            // so four entries cover every encodable value.
            this.PA_Level_enum = new string[4] { "30dbm", "27dbm", "24dbm", "21dbm" };

            // Turns on the Reserved1 field, which shows the hop count in Get_Param_String and
            // Get_Param_TXB.
            this.Is_Reserved1_used = true;
            this.Reserved1_lable_CN = "跳频信道数量";
            this.Reserved1_lable_EN = "FHSS ID";


            this.Name = "E62";
            this.ID = 0x62;
            this.Additional = 30;
            this.Freq_base = 425;
            // 500 kHz divided by 1000 gives 0.5MHz per channel above the 425MHz base.
            this.Freq_step = 500;

            // One empty entry each, so Mode shows an empty string only for Fixed_enable 0.
            this.Fixed_enum_CN = new string[1]{ "" };
            this.Fixed_enum_EN = new string[1] { "" };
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
            if (Param[2] > 51) Param[2] = 51;
            // Channel is limited to 51; CHAN + FHSS_Nums is capped below, as when a command is
            // decoded.
            this.Param.CHAN = (byte)Param[2];

            //设置id
            this.Param.ID = (byte)Param[3];

            //设置空中速率
            this.Param.SPED.Air_rate = (byte)Param[4];

            //设置发射功率
            this.Param.OPTION.PA_level = (byte)Param[5];

            // The ID above is cast from Param[3] with no clamp, so only its low eight bits
            // survive: 300 becomes 44. Indexes 4 to 9 are also cast unclamped.
            this.Param.OPTION.IO_mode = (byte)Param[6];

            this.Param.OPTION.FEC_enable = (byte)Param[7];

            this.Param.OPTION.Fixed_enable = (byte)Param[8];

            this.Param.OPTION.WOR_timing = (byte)Param[9];

            // The hop count is capped at 50, then trimmed against the clamped channel. Channel 51
            // with 50 hops stores 1, and channel 20 with 40 hops stores 32. Both clamps write back
            // into the caller's array.
            if (Param[10] > 50) Param[10] = 50;
            if (Param[2] + Param[10] > 52) Param[10] = 52 - Param[2];
            this.Param.FHSS_Nums = (byte)Param[10];
        }

        /// <summary>
        /// 将当前参数转化为byte数组
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // Builds a new six-byte command in Preset_Param order. From the preset state it yields
            // C0 01 0A 1A 0A 44.
            byte[] Data = new byte[6];
            Data[0] = 0xC0;
            Data[1] = this.Param.ID;
            Data[2] = this.Param.FHSS_Nums;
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
            // Hex dump of the five bytes after the header, without zero padding. For example, ID 1
            // with 10 hops starts "0x1, 0xa".
            return "0x" + Convert.ToString(this.Param.ID, 16) + ", 0x" + Convert.ToString(this.Param.FHSS_Nums, 16) +
                     ", 0x" + Convert.ToString(this.Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(this.Param.CHAN, 16) + ", 0x" + Convert.ToString(this.Param.OPTION.Get_value(), 16);
        }


        public override string Get_Freq_Now()
        {
            // With CHAN 0 and FHSS_Nums 0 or 1 a single frequency, 425.0MHz, is shown; otherwise
            // the range runs to channel CHAN + FHSS_Nums - 1.
            if (this.Param.FHSS_Nums <= 1) return ((double)this.Param.CHAN * this.Freq_step / 1000 + this.Freq_base).ToString("f1") + "MHz";
            else return ((double)this.Param.CHAN * this.Freq_step / 1000 + this.Freq_base).ToString("f1") + "MHz ~ "
                        + ((double)(this.Param.CHAN + this.Param.FHSS_Nums - 1) * this.Freq_step / 1000 + this.Freq_base).ToString("f1") + "MHz ";
        }

        public override string Get_Param_String(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    // The ID is shown in decimal here, as in the 100 mW class, and the hint text
                    // for this field does not name a number base.
                    return Convert.ToString(this.Param.ID);
                case Module.Param_string.AirRate:
                    return this.Air_Rate_enum[this.Param.SPED.Air_rate];
                case Module.Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Module.Param_string.FEC:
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
                    // WOR has no value for this module and returns null.
                    break;
                case Module.Param_string.Reserved1:
                    // Reserved1 carries the hop count in decimal.
                    return Convert.ToString(this.Param.FHSS_Nums);
                case Module.Param_string.Reserved2:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Returns the hint text for a field. Any case with no matching language, and Reserved2,
        /// end at the final null.
        /// </summary>
        public override string Get_Param_TXB(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    if (language == "CN") return "跳频序列ID(可理解为地址)";
                    if (language == "EN") return "Frequency hopping ID";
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
                    if (language == "CN") return "透传";
                    if (language == "EN") return "Not supported";
                    break;
                case Module.Param_string.Parity:
                    if (language == "CN")
                    {
                        // Parity is compared with the Parity_perf members, two of which both read
                        // as no parity. Any other value falls out of the switch to null.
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
                        // Matches the WOR value case, which returns null for this module.
                        return "不支持";
                    }
                    if (language == "EN")
                    {
                        return "Not Supported";
                    }
                    break;

                case Module.Param_string.Reserved1:
                    if (language == "CN")
                    {
                        // Hint for the hop count carried in Reserved1.
                        return "跳频信道数量";
                    }
                    if (language == "EN")
                    {
                        return "The number of Frequency Hopping Channels";
                    }
                    break;
                case Module.Param_string.Reserved2:
                    break;
            }

            return null;
        }
    }
}
