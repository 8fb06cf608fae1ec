/*
 * Defines the E70 parameter structure and its bit packing, plus a module variant whose channel
 * 0-31 maps to 907 MHz plus 0.5 MHz per step. E70_SPED_typedef, E70_CHAN_typedef and
 * E70_OPTION_typedef each hold the small fields of one settings byte and pack them with Get_value.
 * E70_Parameter groups them with the two address bytes and unpacks a six-byte frame.
 * E70_915MS25_typedef keeps one E70_Parameter, fills it from UI indexes or a frame, packs it back
 * into a frame led by 0xC0, and turns its fields into display text.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Holds the fields of frame byte 3: parity in bits 7-6, UART rate in bits 5-3 and air rate in
    /// bits 2-0.
    /// </summary>
    public class E70_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte WOR_mode;
        public byte Air_rate;

        //转换为字节
        public byte Get_value()
        {
            // No masking is applied, so each field must already fit its width; e.g. Parity 1,
            // UART_Baud 3 and Air_rate 2 give 0x40 | 0x18 | 0x02 = 0x5A.
            return (byte)(Parity << 6 | UART_Baud << 3 | Air_rate);
        }
    }

    /// <summary>
    /// Holds frame byte 5: the fixed-mode flag in bit 7, wake timing in bits 6-4, the FEC flag in
    /// bit 3, IO mode in bit 2 and power level in bits 1-0.
    /// </summary>
    public class E70_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte IO_mode;
        public byte PA_level;

        //转换为字节
        public byte Get_value()
        {
            // E.g. Fixed 1, WOR 2, FEC 1, IO 1 and PA 3 give 0x80 | 0x20 | 0x08 | 0x04 | 0x03 =
            // 0xAF.
            return (byte)(Fixed_enable << 7 | WOR_timing << 4 | FEC_enable << 3 | IO_mode << 2 | PA_level);
        }
    }

    /// <summary>
    /// Holds frame byte 4: the packet length code in bits 7-5 and the channel in bits 4-0, which is
    /// why channels stop at 31.
    /// </summary>
    public class E70_CHAN_typedef
    {
        public byte CHAN;
        public byte PACKAGE_length;

        //转换为字节
        public byte Get_value()
        {
            // E.g. PACKAGE_length 3 and CHAN 20 give 0x60 | 0x14 = 0x74.
            return (byte)(PACKAGE_length << 5 | CHAN);
        }
    }

    /// <summary>
    /// Creates one instance of each field group along with itself, so callers can assign fields
    /// directly; every byte field starts at zero.
    /// </summary>
    public class E70_Parameter
    {
        public byte ADDH;
        public byte ADDL;
        public E70_SPED_typedef SPED = new E70_SPED_typedef();
        public E70_CHAN_typedef CHANLEN = new E70_CHAN_typedef();
        public E70_OPTION_typedef OPTION = new E70_OPTION_typedef();

        //串口到参数
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Reads only positions 1 to 5, so position 0 (the 0xC0 header when the frame comes
            // from Convert_from_Parameter_to_Bytes) is ignored, and a buffer shorter than six
            // bytes throws IndexOutOfRangeException.
            ADDH = buffer[1];
            ADDL = buffer[2];
            // Each field is shifted down and masked to its width, the inverse of Get_value, so
            // packing then unpacking returns in-range fields unchanged; e.g. byte 0x5A gives
            // Parity 1, UART_Baud 3 and Air_rate 2.
            SPED.Parity = (byte)(buffer[3] >> 6 & 0x03);
            SPED.UART_Baud = (byte)(buffer[3] >> 3 & 0x07);
            SPED.Air_rate = (byte)(buffer[3] & 0x07);
            // Byte 0x74 gives PACKAGE_length 3 and CHAN 20.
            CHANLEN.PACKAGE_length = (byte)(buffer[4] >> 5 & 0x07);
            CHANLEN.CHAN = (byte)(buffer[4] & 0x1F);
            // Byte 0xAF gives Fixed 1, WOR 2, FEC 1, IO 1 and PA 3.
            OPTION.Fixed_enable = (byte)(buffer[5] >> 7 & 0x01);
            OPTION.WOR_timing = (byte)(buffer[5] >> 4 & 0x07);
            OPTION.FEC_enable = (byte)(buffer[5] >> 3 & 0x01);
            OPTION.IO_mode = (byte)(buffer[5] >> 2 & 0x01);
            OPTION.PA_level = (byte)(buffer[5] & 0x03);
        }

    }

    /// <summary>
    /// Differs from E70_868MS14_typedef only in frequency base, default centre frequency, hint
    /// strings and preset frame; all its state lives in the single private E70_Parameter below.
    /// </summary>
    public class E70_915MS25_typedef : Module
    {
        #region 类成员

        //E70模块参数结构
        private E70_Parameter Param = new E70_Parameter();

        //中文提示
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:907MHz + CH*0.5MHz";
        /// <summary>
        /// Returned by Get_Freq_String; with Freq_base 907 and Freq_step 500, channel 31 reaches
        /// 907 + 15.5 = 922.5 MHz.
        /// </summary>
        private string Freq_string_EN = "Channel:0 - 31  Frequency:907MHz + CH*0.5MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        #endregion


        #region 类方法

        /// <summary>
        /// Fills only base-class tables and values; Param keeps zeroed fields until a write or a
        /// frame read.
        /// </summary>
        public E70_915MS25_typedef():base()
        {
            //定义默认参数:地址0x0000 信道16 9600bps 透传 14dbm
            Preset_Param = new byte[6] { 0xC0, 0x00, 0x00, 0x18, 0x50, 0x1C };

            // Three-bit air-rate index; entries 5 to 7 repeat 168Kbps, so every code the field can
            // hold has a label.
            Air_Rate_enum = new string[8] { "2.5Kbps", "5.0Kbps", "12Kbps", "28Kbps", "64Kbps", "168Kbps", "168Kbps", "168Kbps" };
            PA_Level_enum = new string[4] { "14dBm", "10dBm", "7dBm", "4dBm" };
            WOR_enum = new string[8] { "500MS", "1000MS", "1500MS", "2000MS", "2500MS", "3000MS", "3500MS", "4000MS" };


            //定义模块名称：E70
            Name = "E70";

            ID = 112;

            //模块参数个数
            Additional = 14;

            //模块默认中心频率
            CenterFreq = 8;
            // Channel 16 yields 907 + 16 * 500 / 1000 = 915.0 MHz in Get_Freq_Now.
            Freq_base = 907;
            Freq_step = 500;

            //一个预留参数用来指示以下设置
            Is_Reserved2_used = true;
            Reserved2_lable_CN = "包长设定";
            Reserved2_lable_EN = "Set PLength";

            // The packet length code n means 16 << n bytes: index 0 is 16 bytes and index 5 is 512
            // bytes.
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
            // Param here is the uint index array and this.Param is the stored structure; the
            // channel clamp writes 31 back into the caller's array, matching the five-bit CHAN
            // field.
            this.Param.CHANLEN.CHAN = (byte)Param[2];

            //地址超出两字节时强制为最大值
            if (Param[3] > 0xFFFF)
                Param[3] = 0xFFFF;
            // Address 0xABCD splits into ADDH 0xAB and ADDL 0xCD; anything above 0xFFFF has
            // already been rewritten to 0xFFFF in the caller's array.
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
            // Array positions 4 to 9 map to air rate, power, IO mode, FEC, fixed mode and wake
            // timing; none is range-checked here, so each must fit its bit field before Get_value
            // packs it.
            this.Param.OPTION.WOR_timing = (byte)Param[9];

            // Position 11 holds the three-bit packet length code that becomes the top bits of the
            // channel byte.
            this.Param.CHANLEN.PACKAGE_length = (byte)Param[11];
        }

        //将参数结构转换为字节数组
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // Six bytes: header, ADDH, ADDL, then the packed SPED, CHANLEN and OPTION bytes; e.g.
            // address 0x0102 with SPED 0x5A, CHANLEN 0x74 and OPTION 0xAF gives C0 01 02 5A 74 AF.
            byte[] buffer = new byte[6];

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
            // Overwrites every packed field and both address bytes from the frame, replacing
            // anything set earlier by Write_Param.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        //获得频率提示
        public override string Get_Freq_String(string language)
        {
            // Exact, case-sensitive comparison; any other value, including null, returns null.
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
            // Prints hex without padding or the header byte, separated by commas in frame order;
            // e.g. ADDH 0x01 prints as 0x1.
            return "0x" + Convert.ToString(Param.ADDH, 16)
                + ", 0x" + Convert.ToString(Param.ADDL, 16)
                + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16)
                + ", 0x" + Convert.ToString(Param.CHANLEN.Get_value(), 16)
                + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        //获取当前频率
        public override string Get_Freq_Now()
        {
            // The integer product of channel and step is divided by 1000d, so odd channels keep
            // the half megahertz: channel 3 gives 907 + 1.5 = "908.5MHz".
            return (Param.CHANLEN.CHAN * Freq_step / 1000d + Freq_base).ToString("f1") + "MHz";
        }

        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // ADDH 0xAB and ADDL 0xCD give 43981 in decimal.
                    return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                case Param_string.AirRate:
                    // Lookups index the tables with the raw field; the air-rate, power,
                    // wake-timing and packet-length tables cover every value their masked bit
                    // fields can hold.
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHANLEN.CHAN);
                case Param_string.FEC:
                    if (language == "CN")
                        return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if (language == "EN")
                        return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    // An unknown language leaves the switch and yields null.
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
                // Reserved1 has no text in this variant and returns null.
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
                        // Zero gives the open-drain text; every other IO_mode value gives the
                        // push-pull text.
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
                        // Two Parity_perf values both read as no parity; any code left unmatched
                        // exits the block and the method returns null.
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
