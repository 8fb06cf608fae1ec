/*
 * Configures one E70 radio variant whose channel 0-31 maps to 861 MHz plus 0.5 MHz per step. A
 * single E70_Parameter instance holds the current settings. Write_Param fills it from an array of
 * UI selection indexes, Convert_from_Bytes_to_Parameter fills it from a six-byte settings frame,
 * and Convert_from_Parameter_to_Bytes packs it back into such a frame headed by 0xC0. The
 * constructor loads the base-class option tables and preset frame. The Get_ methods read the
 * stored fields, either as indexes into those tables or as hex, decimal and frequency text.
 */
using System;

namespace RF_Setting
{
    public class E70_868MS14_typedef : Module
    {
        #region 类成员

        //E70模块参数结构
        private E70_Parameter Param = new E70_Parameter();

        //中文提示
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:861MHz + CH*0.5MHz";
        /// <summary>
        /// Together with the Chinese text above, this is returned by Get_Freq_String; the 0-31
        /// range matches the clamp in Write_Param and the five-bit channel field packed by
        /// E70_CHAN_typedef.
        /// </summary>
        private string Freq_string_EN = "Channel:0 - 31  Frequency:861MHz + CH*0.5MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        #endregion


        #region 类方法

        /// <summary>
        /// Only sets base-class tables and values; the stored Param keeps all its fields at zero
        /// until Write_Param or Convert_from_Bytes_to_Parameter runs.
        /// </summary>
        public E70_868MS14_typedef():base()
        {
            //定义默认参数:地址0x0000 信道14 9600bps 透传 14dbm
            Preset_Param = new byte[6] { 0xC0, 0x00, 0x00, 0x18, 0x4E, 0x1C };

            // Indexed directly by the three-bit air-rate field, so it needs eight entries; codes
            // 5, 6 and 7 all display as 168Kbps.
            Air_Rate_enum = new string[8] { "2.5Kbps", "5.0Kbps", "12Kbps", "28Kbps", "64Kbps", "168Kbps", "168Kbps", "168Kbps" };
            // Four entries, one for each value of the two-bit power field packed into the low bits
            // of the option byte.
            PA_Level_enum = new string[4] { "14dBm", "10dBm", "7dBm", "4dBm" };
            // Eight entries for the three-bit wake timing field; index n shows (n+1)*500 ms, e.g.
            // index 3 gives 2000MS.
            WOR_enum = new string[8] { "500MS", "1000MS", "1500MS", "2000MS", "2500MS", "3000MS", "3500MS", "4000MS" };


            //定义模块名称：E70
            Name = "E70";

            ID = 112;

            //模块参数个数
            Additional = 14;

            //模块默认中心频率
            CenterFreq = 7;
            // Get_Freq_Now computes Freq_base + CHAN * Freq_step / 1000 MHz, so the step is
            // counted in kHz: channel 14 gives 861 + 7.0 = 868.0 MHz.
            Freq_base = 861;
            Freq_step = 500;

            //一个预留参数用来指示以下设置
            Is_Reserved2_used = true;
            Reserved2_lable_CN = "包长设定";
            Reserved2_lable_EN = "Set PLength";

            // Indexed by the three-bit packet length field; index n means 16 << n bytes, e.g.
            // index 3 is 128 bytes and index 7 is 2K.
            Reserved2_enum_CN = new string[8] { "16 Bytes", "32 Bytes", "64 Bytes", "128 Bytes", "256 Bytes", "512 Bytes", "1K Bytes", "2K Bytes" };
            Reserved2_enum_EN = new string[8] { "16 Bytes", "32 Bytes", "64 Bytes", "128 Bytes", "256 Bytes", "512 Bytes", "1K Bytes", "2K Bytes" };
        }

        //重设参数
        public override void Write_Param(uint[] Param)
        {
            //波特率
            this.Param.SPED.UART_Baud = (byte)Param[0];
            //校验位
            this.Param.SPED.Parity = (byte)Param[1];

            //相应频段信道不能超出范围
            if (Param[2] > 31)
                Param[2] = 31;
            // Param here is the incoming uint index array, while this.Param is the stored
            // structure. The clamp above writes 31 back into the caller's array, so the caller
            // sees the clamped channel; 31 is the most the five-bit CHAN field can hold.
            this.Param.CHANLEN.CHAN = (byte)Param[2];

            //地址超出两字节时强制为最大值
            if (Param[3] > 0xFFFF)
                Param[3] = 0xFFFF;
            // Splits the 16-bit address into high and low bytes, e.g. 0x1234 gives ADDH 0x12 and
            // ADDL 0x34; a request such as 70000 was already rewritten to 0xFFFF and becomes 0xFF,
            // 0xFF.
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xff);

            //空中数据传输速率
            this.Param.SPED.Air_rate = (byte)Param[4];
            //发射功率
            this.Param.OPTION.PA_level = (byte)Param[5];
            //IO口模式
            this.Param.OPTION.IO_mode = (byte)Param[6];
            //FEC使能
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            //固定模式
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            // These fields are stored without range checks, so callers must keep each index within
            // its bit width (wake timing 0-7, power 0-3, the flags 0-1), because Get_value ORs the
            // shifted values together without masking.
            this.Param.OPTION.WOR_timing = (byte)Param[9];

            // Array position 11 carries the packet length code, which is shifted into the top
            // three bits of the channel byte.
            this.Param.CHANLEN.PACKAGE_length = (byte)Param[11];
        }

        //将参数结构转换为字节数组
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // The frame layout is header, address high, address low, then the packed SPED, CHANLEN
            // and OPTION bytes, in the same order that Convert_from_Bytes_to_Parameter reads back
            // from positions 1 to 5.
            byte[] buffer = new byte[6];

            // Fixed leading byte; the reader skips position 0, so this value is never stored in
            // Param.
            buffer[0] = 0xC0;
            //自己地址高位
            buffer[1] = Param.ADDH;
            //自己地址低位
            buffer[2] = Param.ADDL;
            buffer[3] = Param.SPED.Get_value();
            buffer[4] = Param.CHANLEN.Get_value();
            buffer[5] = Param.OPTION.Get_value();

            return buffer;
        }

        //将字节数组初始化参数结构
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Delegates the bit unpacking to E70_Parameter, which needs at least six bytes and
            // ignores the first.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        //获得频率提示
        public override string Get_Freq_String(string language)
        {
            // Exact string comparison: only "CN" or "EN" match, and anything else, including null,
            // gets null back.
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

        //获得地址提示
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

        //获取当前参数 以16进制呈现
        public override string Get_Param_Now()
        {
            // Convert.ToString with base 16 does not pad and uses lowercase, so a zero byte prints
            // as 0x0 and 0x0A as 0xa; the 0xC0 header is left out.
            return "0x" + Convert.ToString(Param.ADDH, 16)
                + ", 0x" + Convert.ToString(Param.ADDL, 16)
                + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16)
                + ", 0x" + Convert.ToString(Param.CHANLEN.Get_value(), 16)
                + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        //获取当前频率
        public override string Get_Freq_Now()
        {
            // For channel 14, 14 * 500 / 1000d = 7.0, plus 861 gives 868.0, formatted with one
            // decimal as "868.0MHz"; dividing by a double keeps the .5 for odd channels.
            return (Param.CHANLEN.CHAN * Freq_step / 1000d + Freq_base).ToString("f1") + "MHz";
        }

        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // Rebuilds the 16-bit address and prints it in decimal, e.g. ADDH 0x12 and
                    // ADDL 0x34 give "4660".
                    return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                case Param_string.AirRate:
                    // Table lookups use the stored field as the index; values unpacked from a
                    // frame are masked to their widths, so they stay within the air-rate, power,
                    // wake-timing and packet-length tables filled by the constructor.
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHANLEN.CHAN);
                case Param_string.FEC:
                    if (language == "CN")
                        return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if (language == "EN")
                        return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    // An unrecognised language breaks out of the switch and the method returns
                    // null, as it does for Reserved1.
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
                    if (language == "CN")
                        return Reserved2_enum_CN[this.Param.CHANLEN.PACKAGE_length];
                    else if (language == "EN")
                        return Reserved2_enum_EN[this.Param.CHANLEN.PACKAGE_length];
                    break;
            }
            return null;
        }
        //为组合框增加注释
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
                        // Only an IO_mode of zero gives the open-drain text; any nonzero value is
                        // described as push-pull with pull-up.
                        if (this.Param.OPTION.IO_mode == 0)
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
                    if (language == "CN")
                        return "透传或定点";
                    else if (language == "EN")
                        return "Open FixedMode or not";
                    break;
                case Param_string.Parity:
                    if (language == "CN")
                    {
                        // Two Parity_perf values both read as no parity; a code matching none of
                        // the three checks falls through to break and returns null.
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
                    if (language == "CN")
                    {
                        return "设置连传发送包长度";
                    }
                    else if (language == "EN")
                    {
                        return "Set the length of sending data ";
                    }
                    break;

            }
            return null;
        }



        #endregion
    }
}
