/*
 * Describes a module model whose configuration frame holds fewer fields than the others: the SPED
 * byte carries only parity and UART baud, the OPTION byte only IO mode and power, and there are no
 * air-rate, FEC, fixed-mode or WOR fields. E39_SPED_typedef and E39_OPTION_typedef each pack their
 * fields into one byte. E39_Parameter combines those two bytes with the address and channel bytes
 * and unpacks a received frame. E39TTL100_typedef keeps one E39_Parameter, fills it either from
 * interface values in Write_Param or from a frame, serializes it, and answers the display queries
 * from it. Languages other than "CN" and "EN" give null from the language-dependent queries.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Packs the SPED byte: Parity occupies bits 7-6, UART_Baud bits 5-3, and bits 2-0 are always
    /// zero. Nothing is masked, so Parity must be 0 to 3 and UART_Baud 0 to 7; a larger UART_Baud
    /// such as 9 shifts to 0x48 and sets a parity bit.
    /// </summary>
    public class E39_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Get_value()
        {
            // For example, Parity 0 and UART_Baud 3 give 3 << 3 = 0x18, the preset SPED byte.
            return (byte)((Parity << 6) | (UART_Baud << 3));
        }
    }
    /// <summary>
    /// Packs the OPTION byte: IO_mode goes in bit 6 and PA_level in bits 1-0, with the other bits
    /// zero. IO_mode must be 0 or 1 and PA_level 0 to 3; for example, IO_mode 1 and PA_level 0 give
    /// 0x40, the preset OPTION byte.
    /// </summary>
    public class E39_OPTION_typedef
    {
        public byte IO_mode;
        public byte PA_level;
        public byte Get_value()
        {
            return (byte)((IO_mode << 6) | PA_level);
        }
    }

    public class E39_Parameter
    {
        public E39_SPED_typedef SPED = new E39_SPED_typedef();
        public E39_OPTION_typedef OPTION = new E39_OPTION_typedef();
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;
        /// <summary>
        /// Reverses the two Get_value methods using the same bit positions. It reads buffer[1]
        /// through buffer[5], so the buffer needs at least six bytes; buffer[0] is not read. The
        /// masks drop the bits that Get_value leaves zero, so 0xFF in buffer[3] yields Parity 3 and
        /// UART_Baud 7.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            CHAN = buffer[4];
            OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            OPTION.PA_level = (byte)(buffer[5] & 0x03);
        }
    }

    public class E39TTL100_typedef : Module
    {
        /// <summary>
        /// Single settings instance shared by every method below. The Param parameter in
        /// Write_Param and Get_Param_String hides it, hence this.Param.
        /// </summary>
        E39_Parameter Param = new E39_Parameter();

        /// <summary>
        /// The channel range quoted here, 0 to 15, is the limit Write_Param clamps to.
        /// </summary>
        string Freq_string_CN = "信道CH:0 - 15  对应频率:2400MHz + CH*7MHz";
        string Freq_string_EN = "Channel:0 - 15  Frequency:2400MHz + CH*7MHz";

        string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        string ADDR_string_EN = "Address: 0 - 0xFFFF";
        public E39TTL100_typedef()
        {
            // Six-byte frame in the layout Convert_from_Parameter_to_Bytes emits. Decoding 0x18
            // and 0x40 through E39_Parameter gives UART_Baud 3, Parity 0, IO_mode 1 and PA_level
            // 0.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;      //ADDH
            Preset_Param[2] = 0x00;      //ADDL 
            Preset_Param[3] = 0x18;      //SPED
            Preset_Param[4] = 0x00;      //CHAN
            Preset_Param[5] = 0x40;      //OPTION

            // Indexed by OPTION.PA_level, which the OPTION byte limits to two bits.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "20dBm";           
            PA_Level_enum[1] = "14dBm";
            PA_Level_enum[2] = "8dBm";
            PA_Level_enum[3] = "2dBm";
            Name = "E34-2G4D20D";
            ID = 0x39;
            // 0x14 is 20 decimal, matching PA_Level_enum[0].
            Additional = 0x14;          //20dBm
            Freq_base = 2400.0;
            // A 7MHz step: CH 15 gives 15 * 7000 / 1000.0 + 2400.0 = 2505.0MHz.
            Freq_step = 7000;

            IDname= "E34-2G4D20D";
            // Each array holds one empty entry, so code 0 reads as an empty string.
            // Get_Param_String in this class never reads them, since FEC and Mode break to null
            // here.
            Fixed_enum_CN = new string[] { "" };
            Fixed_enum_EN = new string[] { "" };
            FEC_enum_CN = new string[] {"" };
            FEC_enum_EN = new string[] { "" };
        }

        /// <summary>
        /// Reads entries 0, 1, 2, 3, 5 and 6, in the same slots as the other modules use. Entry 4
        /// and anything past 6 are not read, since this frame has no fields for them.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];

            // Channel is clamped to 15, and the clamp writes into the caller's array, so 20
            // becomes 15 there too.
            if (Param[2] > 0x0F) Param[2] = 0x0F;
            this.Param.CHAN = (byte)Param[2];

            // An address over 0xFFFF is clamped, then split into high and low bytes, so 0xABCD
            // gives ADDH 0xAB and ADDL 0xCD.
            if (Param[3] > 0xFFFF) Param[3] = 0xFFFF;
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xFF);

            // Cast to byte without a range check, so the values must already fit the two-bit and
            // one-bit fields that Get_value packs them into.
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
        }

        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // Running Convert_from_Bytes_to_Parameter on Preset_Param and then this method gives
            // back the same six bytes, since the preset uses only the packed bit positions.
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
        /// Hex dump of the five stored bytes, without 0xC0 and without zero padding.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" +
                Convert.ToString(Param.ADDH, 16) + ", 0x" +
                Convert.ToString(Param.ADDL, 16) + ", 0x" +
                Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" +
                Convert.ToString(Param.CHAN, 16) + ", 0x" +
                Convert.ToString(Param.OPTION.Get_value(), 16);
        }
        public override string Get_Freq_Now()
        {
            // Integer CHAN * 7000, divided by 1000.0, plus 2400.0; CH 0 shows "2400.0MHz".
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        //根据参数名称获取KEY
        public override string Get_Param_String(Param_string Param, string language)
        {
            // AirRate, FEC, Mode and WOR have no stored value in this model and return null. IO
            // returns null for languages other than "CN" and "EN".
            switch (Param)
            {
                case Param_string.Addr:
                    // Decimal 16-bit address; for example, ADDH 1 and ADDL 0 give "256".
                    return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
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
                    // The stored codes index the tables directly, so Parity must be below the
                    // length of Uart_Parity_enum and UART_Baud below the length of Uart_Rate_enum.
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
                default:
                    break;
            }
            return null;
        }
        //根据参数名称获取THW
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Explanatory texts. For AirRate, FEC, Mode and WOR they state that the setting is
            // adaptive or not supported rather than describing it.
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
                        // After a decode IO_mode is 0 or 1, so the else branch covers 1.
                        if (this.Param.OPTION.IO_mode == 0)
                            return "开漏,浮空";
                        else
                            return "推挽,上拉";
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0)
                            return "OpenDrain,Floating";
                        else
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
                        // A Parity code matching none of the four enum values breaks out and
                        // returns null.
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2)
                            return "无奇偶校验";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd)
                            return "奇校验";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even)
                            return "偶校验";
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2)
                            return "None Parity";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd)
                            return "Odd Parity";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even)
                            return "Even Parity";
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
                default:
                    break;
            }
            return null;
        }

    }
}
