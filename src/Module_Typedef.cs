/*
 * Models the configuration of several serial radio modules as Module subclasses that each own a
 * parameter object, with small SPED and OPTION classes that pack bit fields into single bytes and
 * Parameter classes that split those bytes apart again. Values reach a module in one of two ways.
 * Write_Param takes a caller's uint array and clamps the channel and the address.
 * Convert_from_Bytes_to_Parameter splits a six-byte frame that was read back. Whichever of the two
 * ran last decides what the getters report. The string methods map stored indexes to labels
 * through tables inherited from Module, picking Chinese or English text by an exact "CN" or "EN"
 * argument.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Every getter and Convert_from_Parameter_to_Bytes reads the single Param instance, so they
    /// reflect whichever of Write_Param or Convert_from_Bytes_to_Parameter last changed it.
    /// </summary>
    public class E38TTL20_typedef : Module
    {
        /// <summary>
        /// Working copy of the address bytes, channel, and the SPED and OPTION groups; their
        /// Get_value methods supply frame bytes 3 and 5.
        /// </summary>
        private E38_Parameter Param = new E38_Parameter();

        /// <summary>
        /// Fixed hint text that Get_Freq_String returns as it stands; it is not computed from
        /// Freq_base or Freq_step, so changing either value needs a matching edit here.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:410MHz + CH*1MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:410MHz + CH*1MHz";

        /// <summary>
        /// The 0xFFFF upper bound shown here matches the clamp Write_Param applies to the combined
        /// address.
        /// </summary>
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E38TTL20_typedef()
        {
            // Six bytes led by 0xC0, the same length and head byte that
            // Convert_from_Parameter_to_Bytes produces.
            Preset_Param = new byte[6] { 0xC0, 0x00, 0, 0x1A, 0x3C, 0x40 };

            // Get_Param_String indexes this table directly with SPED.Air_rate, so it keeps one
            // entry for every 3-bit value 0-7, even where labels repeat.
            Air_Rate_enum = new string[8]
            {
                "0.3Kbps",//000
                "1.2Kbps",//001
                "2.4Kbps",//010
                "4.8Kbps",//011
                "9.6Kbps",//100
                "19.2Kbps",//101
                "19.2Kbps",//110
                "19.2Kbps"
            };
            // Indexed by OPTION.PA_level, so only indexes 0-3 are valid; a larger stored value
            // makes Get_Param_String throw IndexOutOfRangeException.
            PA_Level_enum = new string[4]
            {
                "20dBm",//00
                "17dBm",//01
                "14dBm",//10
                "10dBm",//11
            };
            // Indexed by OPTION.WOR_timing; the eight entries cover 0-7 in steps of 250 ms.
            WOR_enum = new string[8]
            {
                "250ms",//000
                "500ms",//001
                "750ms",//010
                "1000ms",//011
                "1250ms",//100
                "1500ms",//101
                "1750ms",//110
                "2000ms",//111
            };

            Name = "E32";
            ID = 0x38;//十进制 56
            Additional = 20;
            // Get_Freq_Now adds CHAN * Freq_step / 1000.0 to Freq_base, so Freq_step is in
            // thousandths of the base's unit: channel 23 gives 23 * 1000 / 1000.0 + 410.0 = 433.0.
            Freq_base = 410.0;//中心频率 410.000
            Freq_step = 1000;//频率间隔 1000

        }

        /// <summary>
        /// Expects at least ten elements: [0] UART baud, [1] parity, [2] channel, [3] 16-bit
        /// address, [4] air rate, [5] PA level, [6] IO mode, [7] FEC, [8] fixed mode, [9] WOR
        /// timing. Clamped values are written back into the caller's array, so the caller sees them
        /// afterwards. All other fields are cast to byte without a range check, so each must
        /// already fit its bit field.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // A uint cannot be negative, so only the upper bound needs a check; any larger value
            // is stored as 115.
            if (Param[2] > 115)
                Param[2] = 115;
            this.Param.CHAN = (byte)Param[2];
            // Clamping before the split keeps the high byte from losing bits in the byte cast.
            if (Param[3] > 0xFFFF)
                Param[3] = 0xFFFF;
            // The address is split big-endian: 0x1234 gives ADDH 0x12 and ADDL 0x34.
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
        /// The frame order is 0xC0, ADDH, ADDL, packed SPED, CHAN, packed OPTION, which puts the
        /// address first and the channel between the two packed bytes.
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
        /// The buffer is handed on whole, so it must follow the same six-byte layout that
        /// Convert_from_Parameter_to_Bytes builds.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }


        /// <summary>
        /// The comparison is exact and case-sensitive; "cn", an empty string or null all fall to
        /// the final branch and return null.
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
        /// Lists the five data bytes in frame order, without the 0xC0 head, as lower-case hex with
        /// no zero padding. ADDH 0, ADDL 5 and CHAN 23 appear as "0x0", "0x5" and "0x17".
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// The division by 1000.0 makes the sum floating point, and "f1" keeps one decimal: CHAN 5
        /// gives 5 * 1000 / 1000.0 + 410.0, shown as "415.0MHz".
        /// </summary>
        public override string Get_Freq_Now()
        {
            return ((Param.CHAN * Freq_step / 1000.0) + Freq_base).ToString("f1") + "MHz";
        }
        /// <summary>
        /// Stored indexes are turned into labels through tables inherited from Module, and an index
        /// past a table's end throws. Language-dependent cases with an unknown language, and the
        /// Reserved cases, leave the switch and return null.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // Shift binds tighter than |, so ADDH 0x12 and ADDL 0x34 rebuild 0x1234,
                    // printed as "4660".
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);//10进制打印地址
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
                    // FEC, IO and Mode each have separate CN and EN tables; any other language
                    // falls to break and returns null.
                    if (language == "CN")
                        return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if (language == "EN")
                        return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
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
                    break;
            }
            return null;
        }
        /// <summary>
        /// Returns help text for each field. Only the IO and Parity texts depend on the current
        /// Param values; the rest are fixed per language.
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
                        // Only an IO_mode of exactly 0 gives the open-drain text; any other value
                        // gives the push-pull text.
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
                case Param_string.Mode:
                    if (language == "CN")
                        return "透传或定点";
                    else if (language == "EN")
                        return "Open FixedMode or not";
                    break;
                case Param_string.Parity:
                    if (language == "CN")
                    {
                        // Two parity codes both count as no parity. If the stored value matches
                        // none of the four codes, the branch ends at the break below and the
                        // method returns null.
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
            }
            return null;
        }
    }


    /// <summary>
    /// Packs parity into bits 7-6 and UART baud into bits 5-3, leaving bits 2-0 zero.
    /// </summary>
    public class E39TTL500_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;

        public byte Get_value()
        {
            // Parity 1 and UART_Baud 3 give 0x40 | 0x18 = 0x58. Neither field is masked, so a baud
            // of 8 or more would spill into the parity bits.
            return (byte)((Parity << 6) | (UART_Baud << 3));
        }

        public E39TTL500_SPED_typedef()
        {

        }
    }
    /// <summary>
    /// Packs IO mode into bit 6 and PA level into bits 1-0; every other bit stays zero.
    /// </summary>
    public class E39TTL500_OPTION_typedef
    {
        public byte IO_mode;
        public byte PA_level;/* 功率 */

        /* 获得合并后的字节 */
        public byte Get_value()
        {
            // IO_mode 1 and PA_level 2 give 0x40 | 0x02 = 0x42. PA_level must stay within 0-3 or
            // it would set bits that IO_mode or other fields use.
            return (byte)(IO_mode << 6 | PA_level);
        }

        public E39TTL500_OPTION_typedef()
        {

        }
    }
    /// <summary>
    /// Mirrors bytes 1-5 of the six-byte frame, with the SPED and OPTION groups kept as separate
    /// objects.
    /// </summary>
    public class E39TTL500_Parameter
    {
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;
        public E39_SPED_typedef SPED = new E39_SPED_typedef();
        public E39_OPTION_typedef OPTION = new E39_OPTION_typedef();


        /* 将从模块读回的字节数据分离并转换成参数 */
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            /* ADDH ADDL */
            ADDH = buffer[1];
            // buffer[0] is never read, so the head byte may hold anything, but the buffer needs at
            // least six elements or indexing throws.
            ADDL = buffer[2];

            /* SPED */
            SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            // Each shift is followed by a mask so neighbouring bits drop out: 0x58 gives Parity
            // (0x58 >> 6) & 3 = 1 and UART_Baud (0x58 >> 3) & 7 = 3, and bits 2-0 are ignored.
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);

            /* CHAN */
            CHAN = buffer[4];

            /* OPTION */
            OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            // Only bit 6 and bits 1-0 are kept: 0x42 decodes to IO_mode 1 and PA_level 2.
            OPTION.PA_level = (byte)((buffer[5]) & 0x03);
        }
    }

    /// <summary>
    /// Follows the same flow as the module class above but has no air rate, FEC, fixed-mode or WOR
    /// field; the matching getters return null or "not supported" text.
    /// </summary>
    public class E39TTL500_typedef : Module
    {
        private E39TTL500_Parameter Param = new E39TTL500_Parameter();
        private string Freq_string_CN = "信道CH:0 - 15  对应频率:2400MHz + CH*7MHz";
        private string Freq_string_EN = "Channel:0 - 15  Frequency:2400MHz + CH*7MHz";

        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E39TTL500_typedef()
        {
            // Six bytes led by 0xC0, matching the length and head byte of the frame built below.
            Preset_Param = new byte[6] { 0xC0, 0x00, 0, 0x18, 0x00, 0x40 };

            // Indexed by OPTION.PA_level, which the reader masks to 0-3, so these four entries
            // cover every decoded value.
            PA_Level_enum = new string[4]
            {
                "27dBm",//00
                "21dBm",//01
                "15dBm",//10
                "9dBm",//11
            };

            Name = "E34-2G4D27D";
            ID = 0x39;
            Additional = 27;
            Freq_base = 2400.0;
            // With a 7000 step, channel 5 gives 5 * 7000 / 1000.0 + 2400.0 = 2435.0 in
            // Get_Freq_Now.
            Freq_step = 7000;
            IDname = "E34-2G4D27D";

            Fixed_enum_CN = new string[1] { "" };
            Fixed_enum_EN = new string[1] { "" };
            FEC_enum_CN = new string[1] { "" };
            FEC_enum_EN = new string[1] { "" };
        }

        /// <summary>
        /// Reads only [0], [1], [2], [3], [5] and [6], so the array needs at least seven elements;
        /// [4] and anything after [6] are ignored.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // The channel is capped at 15, the top of the 0 - 15 range in the frequency hint;
            // clamped values are written back into the caller's array.
            if (Param[2] > 0x0F)
                Param[2] = 0x0F;
            this.Param.CHAN = (byte)Param[2];
            if (Param[3] > 65535)
                Param[3] = 65535;
            // The address split works as above: 0xABCD gives ADDH 0xAB and ADDL 0xCD.
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xFF);
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
        }

        /// <summary>
        /// Convert_from_Bytes_to_Parameter reads the same positions 1-5 when the frame comes back.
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

        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Only an exact "CN" or "EN" selects a string; any other value returns null.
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
        /// Prints the five data bytes after the 0xC0 head in unpadded lower-case hex, in frame
        /// order.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// "f1" keeps one decimal: channel 15 gives 15 * 7000 / 1000.0 + 2400.0, shown as
        /// "2505.0MHz".
        /// </summary>
        public override string Get_Freq_Now()
        {
            return ((Param.CHAN * Freq_step / 1000.0) + Freq_base).ToString("f1") + "MHz";
        }
        /// <summary>
        /// The AirRate, FEC, Mode, WOR and Reserved cases all break and return null, as do IO
        /// requests with an unknown language.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    return Convert.ToString((this.Param.ADDH << 8 | this.Param.ADDL), 10);//10进制打印地址
                case Param_string.AirRate:
                    break;
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
                    break;
                case Param_string.IO:
                    if (language == "CN")
                        return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    else if (language == "EN")
                        return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Param_string.Mode:
                    break;
                case Param_string.Parity:
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    break;
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
            }
            return null;
        }
        /// <summary>
        /// Fields this module lacks get "adaptive" or "not supported" text rather than null; only
        /// unknown languages and the Reserved cases return null.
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
                    break;
                case Param_string.AirRate:
                    if (language == "CN")
                        return "根据波特率自适应";
                    else if (language == "EN")
                        return "Adaptive";
                    break;
                case Param_string.Channel:
                    if (language == "CN")
                        return "不同信道对应不同频率,10进制";
                    else if (language == "EN")
                        return "Carrier Frequency,Decimal";
                    break;
                case Param_string.FEC:
                    if (language == "CN")
                        return "不支持";
                    else if (language == "EN")
                        return "Not Supported";
                    break;
                case Param_string.IO:
                    if (language == "CN")
                    {
                        // Only IO_mode 0 selects the open-drain text; any nonzero value selects
                        // the push-pull text.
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
                case Param_string.Mode:
                    if (language == "CN")
                        return "不支持";
                    else if (language == "EN")
                        return "Not Supported";
                    break;
                case Param_string.Parity:
                    if (language == "CN")
                    {
                        // If Parity matches none of the four codes, control reaches the break and
                        // null is returned.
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
                        return "不支持";
                    }
                    else if (language == "EN")
                    {
                        return "Not Supported";
                    }
                    break;
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
            }
            return null;
        }
    }

    /// <summary>
    /// Packs UART baud into bits 5-3 and air rate into bits 2-0; bits 7-6 stay zero.
    /// </summary>
    public class E43_900_SPED_typedef
    {
        public byte UART_Baud;
        public byte Air_rate;

        public byte Get_value()
        {
            // UART_Baud 3 and Air_rate 2 give 0x18 | 0x02 = 0x1A. Air_rate is not masked, so a
            // value of 8 or more would overwrite baud bits.
            return (byte)((UART_Baud << 3) | Air_rate);
        }

        public E43_900_SPED_typedef()
        {

        }
    }
    /// <summary>
    /// Packs the fixed-mode flag into bit 7 and PA level into bits 1-0.
    /// </summary>
    public class E43_900_OPTION_typedef
    {
        public byte PA_level;/* 功率 */
        public byte Fixed_enable;

        /* 获得合并后的字节 */
        public byte Get_value()
        {
            // Fixed_enable 1 and PA_level 3 give 0x80 | 0x03 = 0x83.
            return (byte)(Fixed_enable << 7 | PA_level);
        }

        public E43_900_OPTION_typedef()
        {

        }
    }
    /// <summary>
    /// Mirrors bytes 1-5 of the frame. Unpacking a byte that came from Get_value returns the same
    /// fields whenever each field fits its bit width.
    /// </summary>
    public class E43_900_Parameter
    {
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;
        public E43_900_SPED_typedef SPED = new E43_900_SPED_typedef();
        public E43_900_OPTION_typedef OPTION = new E43_900_OPTION_typedef();


        /* 将从模块读回的字节数据分离并转换成参数 */
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            /* ADDH ADDL */
            ADDH = buffer[1];
            // buffer[0] is skipped, and the buffer must have at least six elements.
            ADDL = buffer[2];

            /* SPED */
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            // 0x1A decodes to UART_Baud (0x1A >> 3) & 7 = 3 and Air_rate 0x1A & 7 = 2, so the air
            // rate can be 0-7, which matches the eight-entry label table.
            SPED.Air_rate = (byte)((buffer[3]) & 0x07);

            /* CHAN */
            CHAN = buffer[4];


            /* OPTION */
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            // Bits 6-2 of the option byte are discarded: 0x83 decodes to Fixed_enable 1 and
            // PA_level 3.
            OPTION.PA_level = (byte)((buffer[5]) & 0x03);
        }
    }

    /// <summary>
    /// Holds a channel, address, UART baud, air rate, PA level and fixed-mode flag; IO, parity, FEC
    /// and WOR have no stored value here.
    /// </summary>
    public class E43_900T13S_typedef : Module
    {
        private E43_900_Parameter Param = new E43_900_Parameter();

        private string Freq_string_CN = "信道CH:0 - 255  对应频率:855MHz + CH*0.3MHz";
        private string Freq_string_EN = "Channel:0 - 255  Frequency:855MHz + CH*0.3MHz";

        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E43_900T13S_typedef()
        {
            // Six bytes led by 0xC0, the same shape as the frame built below.
            Preset_Param = new byte[6] { 0xC0, 0x00, 0, 0x18, 0x2E, 0x00 };

            // Decoding can yield 0-7, so there are eight entries; values 2-7 share the same text.
            Air_Rate_enum = new string[8]
            {
                "1.2Kbps",//00
                "4.8Kbps",//01
                "9.6Kbps",//10
                "9.6Kbps",
                "9.6Kbps",
                "9.6Kbps",
                "9.6Kbps",
                "9.6Kbps"
            };
            // Indexed by the decoded 2-bit PA_level, so these four entries cover every value read
            // back.
            PA_Level_enum = new string[4]
            {
                "13dBm",//00
                "10dBm",//01
                "7dBm",//10
                "3dBm"//11
            };
            Name = "E43";
            D_ID = 0x0880;//2176
            Additional = 13;
            CenterFreq = 11;
            Freq_base = 855.0;//中心频率 855
            // A 300 step over an 855 base gives channel 10 as 10 * 300 / 1000.0 + 855.0 = 858.0.
            Freq_step = 300;//频率间隔 300

        }

        /// <summary>
        /// Reads [0], [2], [3], [4], [5] and [8], so the array needs at least nine elements; [1],
        /// [6] and [7] are ignored.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            // Any channel above 255 is stored as 255. Values from 0 to 255 pass unchanged.
            if (Param[2] > 255)
                Param[2] = 255;
            this.Param.CHAN = (byte)Param[2];
            // Clamped addresses are written back into the caller's array; 0xFFFF itself splits
            // into ADDH 0xFF and ADDL 0xFF.
            if (Param[3] > 0xFFFF)
                Param[3] = 0xFFFF;
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xFF);
            // Air_rate, PA_level and Fixed_enable are cast without masking, so they must fit 3, 2
            // and 1 bits before Get_value packs them.
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
        }

        /// <summary>
        /// The packed bytes sit at the same indexes that E43_900_Parameter reads, so writing this
        /// frame and reading it back keeps every field that fits its width.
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

        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }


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
        /// Shows the five data bytes in frame order as unpadded lower-case hex, leaving out the
        /// 0xC0 head.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// "f2" keeps two decimals, so the 0.3 steps show exactly: channel 1 gives 1 * 300 / 1000.0
        /// + 855.0, shown as "855.30MHz".
        /// </summary>
        public override string Get_Freq_Now()
        {
            return ((Param.CHAN * Freq_step / 1000.0) + Freq_base).ToString("f2") + "MHz";
        }
        /// <summary>
        /// There are no IO, Parity, FEC or WOR cases, so those requests reach the end of the switch
        /// and return null.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);//10进制打印地址
                case Param_string.AirRate:
                    // Indexes with the decoded 3-bit Air_rate; the array has a label for each.
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.Mode:
                    if (language == "CN")
                        return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN")
                        return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
            }
            return null;
        }
        /// <summary>
        /// WOR still gets help text here even though Get_Param_String returns null for it; IO,
        /// Parity and FEC return null.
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
                case Param_string.Mode:
                    if (language == "CN")
                        return "透传或定点";
                    else if (language == "EN")
                        return "Open FixedMode or not";
                    break;
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
            }
            return null;
        }
    }



    /// <summary>
    /// Packs the three SPED fields into all eight bits: Pairty in bits 7-6, UART baud in bits 5-3
    /// and air rate in bits 2-0.
    /// </summary>
    public class E49_400_SPED_typedef
    {
        public byte UART_Baud;
        public byte Air_rate;
        public byte Pairty;

        public byte Get_value()
        {
            // Pairty 1, UART_Baud 3 and Air_rate 2 give 0x40 | 0x18 | 0x02 = 0x5A. Each field must
            // fit its width or it corrupts the bits above it.
            return (byte)((Pairty << 6) | (UART_Baud << 3) | Air_rate);
        }

        public E49_400_SPED_typedef()
        {

        }
    }
    /// <summary>
    /// Uses the same layout as the option byte above: the fixed flag in bit 7 and PA level in bits
    /// 1-0.
    /// </summary>
    public class E49_400_OPTION_typedef
    {
        public byte PA_level;/* 功率 */
        public byte Fixed_enable;

        /* 获得合并后的字节 */
        public byte Get_value()
        {
            // Fixed_enable 0 and PA_level 1 give 0x01, and Fixed_enable 1 with PA_level 1 gives
            // 0x81.
            return (byte)(Fixed_enable << 7 | PA_level);
        }

        public E49_400_OPTION_typedef()
        {

        }
    }
    /// <summary>
    /// Splits a read-back frame into address, channel and the packed groups, the reverse of the
    /// Get_value methods above.
    /// </summary>
    public class E49_400_Parameter
    {
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;
        public E49_400_SPED_typedef SPED = new E49_400_SPED_typedef();
        public E49_400_OPTION_typedef OPTION = new E49_400_OPTION_typedef();


        /* 将从模块读回的字节数据分离并转换成参数 */
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            /* ADDH ADDL */
            ADDH = buffer[1];
            // buffer[0] is not read; the buffer needs six elements for indexes 1-5.
            ADDL = buffer[2];

            /* SPED */
            SPED.Pairty = (byte)((buffer[3] >> 6) & 0x03);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            // 0x5A decodes to Pairty 1, UART_Baud 3 and Air_rate 2, undoing the packing of
            // Get_value exactly.
            SPED.Air_rate = (byte)((buffer[3]) & 0x07);

            /* CHAN */
            CHAN = buffer[4];


            /* OPTION */
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            // Only bit 7 and bits 1-0 are kept, so 0x83 gives Fixed_enable 1 and PA_level 3
            // whatever bits 6-2 hold.
            OPTION.PA_level = (byte)((buffer[5]) & 0x03);
        }
    }


}
