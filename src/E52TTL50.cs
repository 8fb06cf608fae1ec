/*
 * Defines the bit layout of one radio module's configuration and the module class built on it.
 * E52_SPED_typedef and E52_OPTION_typedef each hold the sub-fields of one packed byte and pack
 * them with Get_value, while E52_Parameter adds address and channel and unpacks a six-byte frame.
 * E52TTL50_typedef owns one E52_Parameter: Write_Param fills it from ten UI values, and
 * Convert_from_Bytes_to_Parameter fills it from a frame. Convert_from_Parameter_to_Bytes and the
 * getters read it to produce a 0xC0-headed frame, hex, MHz or CN/EN text. Bytes 1 to 5 of a frame
 * that is decoded and re-encoded come back unchanged.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Holds the sub-fields of the SPED byte as separate bytes. Get_value and
    /// E52_Parameter.Convert_from_Bytes_to_Parameter are the two places that fix their bit
    /// positions, so they must change together.
    /// </summary>
    public class E52_SPED_typedef
    {
        /// <summary>
        /// 0x00 = None Parity
        /// 0x01 = Odd Parity
        /// 0x02 = Even Parity
        /// </summary>
        public byte Parity;
        /// <summary>
        /// 0x06 = 1.2Kbps
        /// 0x07 = 2.4Kbps
        /// 0x08 = 4.8Kbps
        /// 0x09 = 9.6Kbps
        /// 0x0A = 19.2Kbps
        /// 0x0B = 38.4Kbps
        /// 0x0C = 50Kbps
        /// 0x0D = 70Kbps
        /// </summary>
        public byte UART_Baud;
        /// <summary>
        /// 0x00 = 1.2Kbps
        /// 0x01 = 2.4Kbps
        /// 0x02 = 4.8Kbps
        /// 0x03 = 9.6Kbps
        /// 0x04 = 19.2Kbps
        /// 0x05 = 38.4Kbps
        /// 0x06 = 50Kbps
        /// 0x07 = 70Kbps
        /// </summary>
        public byte Air_rate;

        /// <summary>
        /// Packs Parity into bits 7–6, UART_Baud into bits 5–3 and Air_rate into bits 2–0 without
        /// masking, so each field must already fit its width. Parity 0, UART_Baud 3 and Air_rate 0
        /// give 3 &lt;&lt; 3 = 0x18, the SPED byte of the preset frame.
        /// </summary>
        public byte Get_value()
        {
            return (byte)((Parity << 6) | (UART_Baud << 3) | Air_rate);
        }
    }

    /// <summary>
    /// Holds the sub-fields of the OPTION byte. As with SPED, their bit positions are set in
    /// Get_value and in E52_Parameter's decoder, so the two must stay in step.
    /// </summary>
    public class E52_OPTION_typedef
    {
        /// <summary>
        /// 0x01 = On
        /// 0x00 = Off
        /// </summary>
        public byte Fixed_enable;
        /// <summary>
        /// 0x00 = OpenDrain + Floating
        /// 0x01 = PushPull + PullUp
        /// </summary>
        public byte IO_mode;
        /// <summary>
        /// 0x00 = 250ms
        /// 0x01 = 500ms
        /// 0x02 = 750ms
        /// 0x03 = 1000ms
        /// 0x04 = 1250ms
        /// 0x05 = 1500ms
        /// 0x06 = 1750ms
        /// 0x07 = 2000ms
        /// </summary>
        public byte WOR_timing;
        /// <summary>
        /// 0x01 = On
        /// 0x00 = Off
        /// </summary>
        public byte FEC_enable;
        /// <summary>
        /// 0x00 = 17dBm
        /// 0x01 = 14dBm
        /// 0x02 = 10dBm
        /// 0x03 = 7dBm
        /// </summary>
        public byte PA_level;

        /// <summary>
        /// The layout, from the top bit down, is Fixed_enable in bit 7, IO_mode in bit 6,
        /// WOR_timing in bits 5–3, FEC_enable in bit 2 and PA_level in bits 1–0. IO_mode 1 and
        /// FEC_enable 1 with the rest 0 give 0x40 | 0x04 = 0x44, and all fields at their maximum
        /// give 0xFF.
        /// </summary>
        public byte Get_value()
        {
            return (byte)((Fixed_enable << 7) | (IO_mode << 6) | (WOR_timing << 3) | (FEC_enable << 2) | PA_level);
        }
    }

    /// <summary>
    /// The decoded form of one frame. ADDH, ADDL and CHAN copy frame bytes 1, 2 and 4 directly,
    /// while SPED and OPTION split bytes 3 and 5 into sub-fields. A new instance has every field
    /// zero.
    /// </summary>
    public class E52_Parameter
    {
        public E52_SPED_typedef SPED = new E52_SPED_typedef();
        public E52_OPTION_typedef OPTION = new E52_OPTION_typedef();
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;

        /// <summary>
        /// Needs at least six bytes. Byte 0 is never read, and a shorter array throws
        /// IndexOutOfRangeException at the first missing index.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            // Each sub-field is shifted down to bit 0 and masked to its width, so decoded values
            // always fit the ranges Get_value relies on. For example, 0x18 decodes to Parity 0,
            // UART_Baud 3 and Air_rate 0.
            SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            SPED.Air_rate = (byte)((buffer[3] >> 0) & 0x07);
            CHAN = buffer[4];
            // Mirrors E52_OPTION_typedef.Get_value bit for bit. For example, 0x44 decodes to
            // IO_mode 1 and FEC_enable 1 with every other field 0.
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            OPTION.WOR_timing = (byte)((buffer[5] >> 3) & 0x07);
            OPTION.FEC_enable = (byte)((buffer[5] >> 2) & 0x01);
            OPTION.PA_level = (byte)((buffer[5] >> 0) & 0x03);
        }
    }

    public class E52TTL50_typedef : Module
    {
        /// <summary>
        /// The only configuration state of the module class. Until Write_Param or a decoded frame
        /// fills it, every field is zero and Convert_from_Parameter_to_Bytes yields {0xC0, 0, 0, 0,
        /// 0, 0}.
        /// </summary>
        private E52_Parameter Param = new E52_Parameter();
        /// <summary>
        /// Agrees with Get_Freq_Now for Freq_base 313 and Freq_step 200: channel 63 is 313 + 63*0.2
        /// = 325.6MHz.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 63  对应频率:313MHz + CH*0.2MHz";
        private string Freq_string_EN = "Channel:0 - 63  Frequency:313MHz + CH*0.2MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E52TTL50_typedef()
        {
            // Preset frame. CHAN 0x0A is channel 10, which Get_Freq_Now shows as 315.0MHz once
            // decoded, and SPED 0x18 and OPTION 0x44 decode as traced in E52_Parameter.
            this.Preset_Param = new byte[] { 0xC0, 0x00, 0x00, 0x18, 0x0A, 0x44 };
            
            // Has eight entries, one per value of the 3-bit Air_rate field, so every decoded code
            // has text.
            this.Air_Rate_enum = new string[] { "1.2Kbps", "2.4Kbps", "4.8Kbps", "9.6Kbps", "19.2Kbps", "38.4Kbps", "50Kbps", "70Kbps" };
            // Indexed by the 2-bit PA_level, so four entries cover every decoded value; code 0 is
            // the highest output, 17dBm.
            this.PA_Level_enum = new string[] { "17dBm", "14dBm", "10dBm", "7dBm" };
            this.WOR_enum = new string[] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };
            this.Name = "E52";
            this.ID = 0x52;
            this.Additional = 17;  /* 收发转换的Delay */
            // Freq_base is in MHz and Freq_step is in kHz, because Get_Freq_Now divides
            // CHAN*Freq_step by 1000 before adding the base.
            this.Freq_base = 313;  /* 基础频率，模块不同该频率也会不同 */
            this.Freq_step = 200;  /* 步进频率，模块不同该频率也会不同 */
        }

        /* uint从低位开始，一共32bit，详见串口上位机Set_Param_from_UI函数 */
        /* Param[0]: 串口速率0x06 = 1.2Kbps, 0x07 = 2.4Kbps, 0x08 = 4.8Kbps, 0x09 = 9.6Kbps, 0x0A = 19.2Kbps, 0x0B = 38.4Kbps, 0x0C = 50Kbps, 0x0D = 70Kbps */
        /* Param[1]: 校验位0x00 = None Parity, 0x01 = Odd Parity, 0x02 = Even Parity */
        /* Param[2]: 信道，参见Get_Freq_String */
        /* Param[3]: 地址 0~0xFFFF */
        /* Param[4]: 空中速率0x00 = 1.2Kbps, 0x01 = 2.4Kbps, 0x02 = 4.8Kbps, 0x03 = 9.6Kbps, 0x04 = 19.2Kbps, 0x05 = 38.4Kbps, 0x06 = 50Kbps, 0x07 = 70Kbps */
        /* Param[5]: 发射功率0x00 = 17dBm, 0x01 = 14dBm, 0x02 = 10dBm, 0x03 = 7dBm */
        /* Param[6]: AUX引脚模式0x00 = OpenDrain + Floating, 0x01 = PushPull + PullUp */
        /* Param[7]: FEC功能0x01 = On, 0x00 = Off */
        /* Param[8]: 定点发送0x01 = On, 0x00 = Off */
        /* Param[9]: 无线唤醒时间0x00 = 250ms, 0x01 = 500ms, 0x02 = 750ms, 0x03 = 1000ms, 0x04 = 1250ms, 0x05 = 1500ms, 0x06 = 1750ms, 0x07 = 2000ms */
        public override void Write_Param(uint[] Param)
        {
            // Values are cast to byte but not masked, so an entry wider than its field reaches
            // Get_value intact and its extra bits land in a neighbouring field. For example,
            // Air_rate 9 would set bit 3 of SPED, which belongs to UART_Baud.
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // The clamp writes back into the caller's array, so a channel of 100 is stored, and
            // left in Param[2], as 63.
            if (Param[2] > 63) { Param[2] = 63; } /* 0~63 */
            this.Param.CHAN = (byte)Param[2];
            // Clamped to 16 bits so the split below cannot drop bits; without it, 0x12345 would
            // end up as ADDH 0x23 and ADDL 0x45.
            if (Param[3] > 0xFFFF) { Param[3] = 0xFFFF; } /* 0~0xFFFF */
            // 0xFFFF splits into ADDH 0xFF and ADDL 0xFF, which Get_Param_String recombines as
            // 65535.
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xFF);
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
        }

        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // Only byte 0 keeps its initializer value; bytes 1 to 5 are replaced from Param below.
            byte[] buffer = new byte[6] { 0xC0, 0x00, 0x00, 0x18, 0x0A, 0x44 }; /* {0xC0, ADDH, ADDL, SPED, CHAN, OPTION }*/

            buffer[1] = Param.ADDH;
            buffer[2] = Param.ADDL;
            // Encoding here and decoding in E52_Parameter use the same bit positions, so the SPED
            // and OPTION bytes of a decoded frame come back as they were.
            buffer[3] = Param.SPED.Get_value();
            buffer[4] = Param.CHAN;
            buffer[5] = Param.OPTION.Get_value();

            return buffer;
        }

        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Overwrites every field of Param from the frame; the six-byte requirement comes from
            // E52_Parameter.
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        public override string Get_Freq_String(string language)
        {
            // Matches "CN" or "EN" exactly; any other language, null included, gets null.
            if (language == "CN")
            {
                return Freq_string_CN;
            }
            else if (language == "EN")
            {
                return Freq_string_EN;
            }
            return null;
        }

        public override string Get_ADDR_String(string language)
        {
            // Uses the same language handling as Get_Freq_String.
            if (language == "CN")
            {
                return ADDR_string_CN;
            }
            else if (language == "EN")
            {
                return ADDR_string_EN;
            }
            return null;
        }

        public override string Get_Param_Now()
        {
            // Prints the five bytes in frame order without the 0xC0 header, in unpadded lowercase
            // hex; the decoded preset prints as "0x0, 0x0, 0x18, 0xa, 0x44".
            return "0x" + Convert.ToString(this.Param.ADDH, 16) + ", 0x" +
                    Convert.ToString(this.Param.ADDL, 16) + ", 0x" +
                    Convert.ToString(this.Param.SPED.Get_value(), 16) + ", 0x" +
                    Convert.ToString(this.Param.CHAN, 16) + ", 0x" +
                    Convert.ToString(this.Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // The double cast keeps the fractional step. CHAN 1 gives 313.2MHz rather than 313,
            // and the preset CHAN 10 gives 10*200/1000 + 313 = "315.0MHz".
            return ((double)this.Param.CHAN * this.Freq_step / 1000 + this.Freq_base).ToString("f1") + "MHz";
        }

        public override string Get_Param_String(Param_string Param, string language)
        {
            // Table lookups use the raw field value. Air_rate, PA_level and WOR_timing from a
            // decoded frame always fit their tables here, but any index past a table's end throws
            // rather than returning null.
            switch (Param)
            {
                case Param_string.Addr:
                    {
                        // Recombined as ADDH*256 + ADDL and printed in decimal; for example, 0x12
                        // and 0x34 show as 4660.
                        return Convert.ToString(this.Param.ADDH * 256 + this.Param.ADDL);
                    }
                case Param_string.AirRate:
                    {
                        return this.Air_Rate_enum[this.Param.SPED.Air_rate];
                    }
                case Param_string.Channel:
                    {
                        return Convert.ToString(this.Param.CHAN);
                    }
                case Param_string.FEC:
                    {
                        // With a language other than CN or EN, FEC, IO and Mode break out of the
                        // switch and end in the null return.
                        if (language == "CN")
                            return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                        else if (language == "EN")
                            return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                        break;
                    }
                case Param_string.IO:
                    {
                        if (language == "CN")
                            return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                        else if (language == "EN")
                            return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                        break;
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN")
                            return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                        else if (language == "EN")
                            return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                        break;
                    }
                case Param_string.Parity:
                    {
                        // Parity, power, UART rate and WOR each use one table and ignore language.
                        return Uart_Parity_enum[this.Param.SPED.Parity];
                    }
                case Param_string.Power:
                    {
                        return PA_Level_enum[this.Param.OPTION.PA_level];
                    }
                case Param_string.UartRate:
                    {
                        return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                    }
                case Param_string.WOR:
                    {
                        return WOR_enum[this.Param.OPTION.WOR_timing];
                    }
                case Param_string.Reserved1:
                    {
                        // Reserved entries have no text.
                        break;
                    }
                case Param_string.Reserved2:
                    {
                        break;
                    }
                default:
                    break;
            }
            return null;
        }

        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Gives help text for a field. IO and Parity describe the current value; the others
            // are fixed per language.
            switch (Param)
            {
                case Param_string.Addr:
                    {
                        if (language == "CN")
                            return "10进制";
                        else if (language == "EN")
                            return "Decimal Format";
                        break;
                    }
                case Param_string.AirRate:
                    {
                        if (language == "CN")
                            return "数据在空中传输的速率";
                        else if (language == "EN")
                            return "Data rate in the air";
                        break;
                    }
                case Param_string.Channel:
                    {
                        if (language == "CN")
                            return "不同信道对应不同频率,10进制";
                        else if (language == "EN")
                            return "Carrier Frequency,Decimal";
                        break;
                    }
                case Param_string.FEC:
                    {
                        if (language == "CN")
                            return "前向纠错算法";
                        else if (language == "EN")
                            return "Forward Error Correction";
                        break;
                    }
                case Param_string.IO:
                    {
                        if (language == "CN")
                        {
                            // Only IO_mode 0 is described as open-drain, floating; every other
                            // value is described as push-pull, pull-up.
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
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN")
                            return "透传或定点";
                        else if (language == "EN")
                            return "Open FixedMode or not";
                        break;
                    }
                case Param_string.Parity:
                    {
                        if (language == "CN")
                        {
                            // Two codes both count as no parity. A code that matches none of the
                            // four comparisons falls through to the break and returns null.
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
                            return "无线唤醒时间";
                        }
                        else if (language == "EN")
                        {
                            return "Work On Radio Timing";
                        }
                        break;
                    }
                case Param_string.Reserved1:
                    {
                        break;
                    }
                case Param_string.Reserved2:
                    {
                        break;
                    }
                default:
                    break;
            }
            // Reached for Reserved and unknown fields, other languages and unmatched parity codes.
            return null;
        }

    }
}
