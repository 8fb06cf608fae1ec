/*
 * Models one radio module for the shared Module base: the constructor records its display tables,
 * frequency base and channel step, and a private E35_Parameter carries the live settings.
 * Write_Param takes the settings from a ten-number array, and Convert_from_Bytes_to_Parameter
 * takes them from a device buffer. Convert_from_Parameter_to_Bytes emits them as a six-byte frame.
 * The various Get_ methods render that same stored state as text, so they change only after one of
 * the loaders runs. Text is localised for "CN" and "EN" only.
 */
using System;

namespace RF_Setting
{
    //Modulo E35
    public class E35TTL10_typedef : Module
    {
        /// <summary>
        /// The one copy of the current settings, shared by all methods. Method parameters named
        /// Param hide it, so it is reached through this.Param.
        /// </summary>
        private E35_Parameter Param = new E35_Parameter();

        /// <summary>
        /// Help strings for Get_Freq_String and Get_ADDR_String. The ranges they state match the
        /// channel clamp to 0xFF and the address clamp to 0xFFFF in Write_Param.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 255  对应频率:475MHz + CH*0.1MHz";
        private string Freq_string_EN = "Channel:0 - 255  Frequency:475MHz + CH*0.1MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E35TTL10_typedef()
        {
            // Preset frame in the byte order Convert_from_Parameter_to_Bytes uses: 0xC0, ADDH,
            // ADDL, SPED, CHAN, OPTION. Its channel byte 0x96 is 150, which Get_Freq_Now would
            // show as 475.0 + 150 * 100 / 1000 = 490.0MHz.
            Preset_Param = new byte[] { 0xc0, 0x00, 0x00, 0x18, 0x96, 0x44 };
            // Get_Param_String indexes these by raw field value: air-rate and WOR codes 0–7 are
            // valid, and PA level 0–3 maps to this model's four power entries. A higher stored
            // code throws IndexOutOfRangeException.
            Air_Rate_enum = new string[] { "1Kbps", "2Kbps", "5Kbps", "8Kbps", "10Kbps", "15Kbps", "20Kbps", "25Kbps" };
            PA_Level_enum = new string[] {"10dBm", "9dBm", "8dBm", "7dBm"};
            WOR_enum = new string[] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };
            Name = "E30";
            ID = 0x35;
            Additional = 0x0a;
            // Channel n lies at 475.0 + n * 0.1MHz, since Get_Freq_Now divides the Freq_step of
            // 100 by 1000.
            Freq_base = 475.0;
            Freq_step = 100;
        }

        /// <summary>
        /// Takes ten positional values: baud, parity, channel, address, air rate, PA level, IO
        /// mode, FEC, fixed mode, WOR. Supplying fewer throws IndexOutOfRangeException. Channel and
        /// address are clamped in place in the caller's array; the others are narrowed by a byte
        /// cast that drops all but the low eight bits, so 300 becomes 44.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            if (Param[2] > 0xff)
                Param[2] = 0xff;
            this.Param.CHAN = (byte)(Param[2]);
            if (Param[3] > 0xffff)
                Param[3] = 0xffff;
            // Address 0x0102 gives ADDH 0x01 and ADDL 0x02. Because of the clamp above, any value
            // of 0x10000 or more is stored as 0xFF, 0xFF.
            this.Param.ADDH = (byte)(Param[3] >> 8 & 0xff);
            this.Param.ADDL = (byte)(Param[3] & 0xff);
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
        }

        /// <summary>
        /// Assembles a new six-byte frame from the stored fields. The header byte 0xC0 is constant,
        /// and SPED and OPTION are each reduced to a single byte by Get_value.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] buffer = new byte[6];

            buffer[0] = 0xc0;
            buffer[1] = this.Param.ADDH;
            buffer[2] = this.Param.ADDL;
            buffer[3] = this.Param.SPED.Get_value();
            buffer[4] = this.Param.CHAN;
            buffer[5] = this.Param.OPTION.Get_value();

            return buffer;
        }

        /// <summary>
        /// Parsing is left wholly to E35_Parameter, including what buffer length it accepts.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Only the exact, case-sensitive strings "CN" and "EN" are recognised; anything else, null
        /// included, returns null.
        /// </summary>
        public override string Get_Freq_String(string language)
        {
            if (language == "CN")
            {
                return this.Freq_string_CN;
            }
            else if (language == "EN")
            {
                return this.Freq_string_EN;
            }
            else
                return null;
        }

        public override string Get_ADDR_String(string language)
        {
            if (language == "CN")
            {
                return this.ADDR_string_CN;
            }
            else if (language == "EN")
            {
                return this.ADDR_string_EN;
            }
            else
                return null;
        }

        /// <summary>
        /// Prints the frame's five setting bytes, leaving out the 0xC0 header, as lowercase hex
        /// without leading zeros, so an ADDL of 0x0A appears as "0xa".
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(this.Param.ADDH, 16) + ", " + "0x" + Convert.ToString(this.Param.ADDL, 16) + ", " + "0x" + Convert.ToString(this.Param.SPED.Get_value(), 16) + ", " + "0x" + Convert.ToString(this.Param.CHAN, 16) + ", " + "0x" + Convert.ToString(this.Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// Example: CHAN 255 gives 255 * 100 / 1000 + 475.0 = 500.5, returned as "500.5MHz".
        /// Casting to double avoids integer division, and "f1" uses the current culture's decimal
        /// separator.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return ((double)this.Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// Renders one stored field as text. The address is shown in decimal as (ADDH &lt;&lt; 8) |
        /// ADDL, so ADDH 0xFF and ADDL 0xFF give "65535". Lookups use the raw stored values as
        /// table indexes without a range check. FEC, IO and Mode give null for an unknown language;
        /// the other cases return the same text regardless of language.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    return Convert.ToString((this.Param.ADDH << 8) | (this.Param.ADDL), 10);
                case Param_string.AirRate:
                    return this.Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
                    if (language == "CN")
                        return Convert.ToString(this.FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if (language == "EN")
                        return Convert.ToString(this.FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    break;
                case Param_string.IO:
                    if (language == "CN")
                        return Convert.ToString(this.IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    else if (language == "EN")
                        return Convert.ToString(this.IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Param_string.Mode:
                    if (language == "CN")
                        return Convert.ToString(this.Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN")
                        return Convert.ToString(this.Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                case Param_string.Parity:
                    // Uart_Parity_enum and Uart_Rate_enum are not assigned in this class, so their
                    // entries come from the Module base.
                    return this.Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return this.PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return this.Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    return this.WOR_enum[this.Param.OPTION.WOR_timing];

                default:
                    return null;

            }
            return null;
        }

        /// <summary>
        /// Supplies a short explanatory label for a field in CN or EN, and returns null for any
        /// other language or for a field not listed. The IO and Parity labels vary with the stored
        /// settings; all the others are constant.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    if (language == "CN")
                        return "10进制";
                    else if (language == "EN")
                        return "Decimal Format";
                    else
                        break;
                case Param_string.AirRate:
                    if (language == "CN")
                        return "数据在空中传输的速率";
                    else if (language == "EN")
                        return "Data rate in the air";
                    else
                        break;
                case Param_string.Channel:
                    if (language == "CN")
                        return "不同信道对应不同频率,10进制";
                    else if (language == "EN")
                        return "Carrier Frequency,Decimal";
                    else
                        break;
                case Param_string.FEC:
                    if (language == "CN")
                        return "前向纠错算法";
                    else if (language == "EN")
                        return "Forward Error Correction";
                    else
                        break;
                // Only IO mode 0 maps to open-drain/floating; every other value maps to
                // push-pull/pull-up.
                case Param_string.IO:
                    if (language == "CN")
                        if (this.Param.OPTION.IO_mode == 0)
                            return "开漏,浮空";
                        else
                            return "推挽,上拉";
                    else if (language == "EN")
                        if (this.Param.OPTION.IO_mode == 0)
                            return "OpenDrain,Floating";
                        else
                            return "PushPull,PullUp";
                    else
                        break;
                case Param_string.Mode:
                    if (language == "CN")
                        return "透传或定点";
                    else if (language == "EN")
                        return "Open FixedMode or not";
                    else
                        break;
                // Parity_Free and Parity_Free2 are both described as no parity. A stored parity
                // equal to none of the four compared values passes through the inner if chain to
                // the break and yields null.
                case Param_string.Parity:
                    if (language == "CN")
                    {
                        if ((this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free) || (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2))
                            return "无奇偶校验";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd)
                            return "奇校验";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even)
                            return "偶校验";
                    }
                    else if (language == "EN")
                    {
                        if ((this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free) || (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2))
                            return "None Parity";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd)
                            return "Odd Parity";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even)
                            return "Even Parity";
                    }
                    else
                        break;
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
                    else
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
                    else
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
                    else
                        break;
                default:
                    break;
            }
            return null;
        }
    }
    //===============================================================================
}
