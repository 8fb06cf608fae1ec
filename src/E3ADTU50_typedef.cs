/*
 * Describes a radio module type whose settings live in a private E31_Parameter. Write_Param fills
 * that state from ten UI values, and Convert_from_Bytes_to_Parameter fills it from a six-byte
 * frame. Convert_from_Parameter_to_Bytes packs it into a frame that starts with 0xC0. The
 * constructor sets the default frame, lookup tables, identity and frequency constants; the getters
 * read the stored state to produce hex dumps, frequency text, per-field values and CN/EN help
 * strings.
 */
using System;



namespace RF_Setting
{
    public class E3ADTU50_typedef : Module
    {
        /// <summary>
        /// Shared state for every value getter and the frame builder; it is overwritten by
        /// Write_Param or by decoding a frame, whichever was called most recently.
        /// </summary>
        private E31_Parameter Param = new E31_Parameter();
        public E3ADTU50_typedef()
        {
            // Default frame laid out like the output of Convert_from_Parameter_to_Bytes: 0xC0
            // header, address high, address low, SPED byte, channel, OPTION byte.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0;//ADDH
            Preset_Param[2] = 0x00;//ADDL
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x50;
            Preset_Param[5] = 0x44;

            // Eight rates, indexed by SPED.Air_rate in Get_Param_String; an index of 8 or more
            // throws IndexOutOfRangeException.
            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "1.2Kbps";
            Air_Rate_enum[1] = "2.4Kbps";
            Air_Rate_enum[2] = "4.8Kbps";
            Air_Rate_enum[3] = "9.6Kbps";
            Air_Rate_enum[4] = "19.2Kbps";
            Air_Rate_enum[5] = "38.4Kbps";
            Air_Rate_enum[6] = "50Kbps";
            Air_Rate_enum[7] = "70Kbps";

            // Four power steps from 17 dBm down to 7 dBm, selected by OPTION.PA_level.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "17dBm";
            PA_Level_enum[1] = "14dBm";
            PA_Level_enum[2] = "10dBm";
            PA_Level_enum[3] = "7dBm";

            // Eight wake intervals 250 ms apart, selected by OPTION.WOR_timing.
            WOR_enum = new string[8];
            WOR_enum[0] = "250ms";
            WOR_enum[1] = "500ms";
            WOR_enum[2] = "750ms";
            WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms";
            WOR_enum[5] = "1500ms";
            WOR_enum[6] = "1750ms";
            WOR_enum[7] = "2000ms";

            // Freq_base and Freq_step drive Get_Freq_Now: the step is divided by 1000, so 100
            // yields 0.1 MHz per channel above 425 MHz.
            Name = "E3A";
            ID = 0x3A;
            Additional = 17;
            Freq_base = 425;
            Freq_step = 100;
        }
        /// <summary>
        /// Handed back unchanged by Get_Freq_String; its 0 to 255 channel range is the same limit
        /// Write_Param enforces.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 255  对应频率:425MHz + CH*0.1MHz";
        private string Freq_string_EN = "Channel:0 - 255  Frequency:425MHz + CH*0.1MHz";

        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";




        /// <summary>
        /// Reads Param[0] to Param[9] in the order baud, parity, channel, address, air rate, power,
        /// IO, FEC, fixed mode and WOR. A shorter array throws IndexOutOfRangeException. Channel
        /// and address are clamped in place in the caller's array; all other entries are cast to
        /// byte without checks.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // A channel of 1000 is stored as 255 and also replaces Param[2] in the caller's array.
            if (Param[2] > 255) Param[2] = 255;
            this.Param.CHAN = (byte)Param[2];
            if (Param[3] > 0xFFFF) Param[3] = 0xFFFF;
            // High byte then low byte: address 0x0A0B gives ADDH 0x0A and ADDL 0x0B.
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
        /// A fresh array each call, so callers never share a buffer; the order is the one
        /// Preset_Param and the decoder use.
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
            // Bit extraction is done entirely by E31_Parameter, which expects the frame layout
            // built above.
            Param.Convert_from_Bytes_to_Parameter(buffer);

        }
        /// <summary>
        /// Only the exact strings "CN" and "EN" match; anything else, including null, returns null.
        /// </summary>
        public override string Get_Freq_String(string language)
        {
            if (language == "CN")
            {
                return Freq_string_CN;
            }
            else
              if (language == "EN")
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
            else
              if (language == "EN")
            {
                return ADDR_string_EN;
            }
            else
                return null;
        }
        /// <summary>
        /// Prints the five data bytes in lowercase hex with no padding and no header; channel 0x0F
        /// appears as "0xf".
        /// </summary>
        public override string Get_Param_Now()
        {

            return "0x" + Convert.ToString(Param.ADDH, 16)
                     + ", 0x" + Convert.ToString(Param.ADDL, 16)
                     + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16)
                     + ", 0x" + Convert.ToString(Param.CHAN, 16)
                     + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }
        /// <summary>
        /// Channel 50 gives 50 * 100 / 1000 + 425 = 430, printed as "430.0MHz" with the current
        /// culture's decimal separator.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return (((double)(Param.CHAN) * Freq_step) / 1000 + Freq_base).ToString("f1") + "MHz";
        }




        /// <summary>
        /// The language matters only for FEC, IO and mode. Other codes in those cases break out and
        /// return null, while the remaining fields ignore the language.
        /// </summary>
        public override string Get_Param_String(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // (ADDH << 8) | ADDL rebuilds the address in decimal: 0x01 and 0x00 give
                    // "256".
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
                    if (language == "CN") return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if (language == "EN") return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    break;

                case Param_string.IO:
                    if (language == "CN") return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    else if (language == "EN") return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Param_string.Mode:
                    if (language == "CN") return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN") return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                case Param_string.Parity:
                    // The raw field is the table index here, so a value past the table's end
                    // throws rather than falling back to null.
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                case Param_string.Reserved1:
                case Param_string.Reserved2:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Help text per field and language. IO and Parity inspect the current settings; every
        /// other answer is a fixed string.
        /// </summary>
        public override string Get_Param_TXB(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    if (language == "CN") return "10进制";
                    else if (language == "EN") return "Decimal Format";
                    break;
                case Param_string.AirRate:
                    if (language == "CN") return "数据在空中传输的速率";
                    else if (language == "EN") return "Data rate in the air";
                    break;
                case Param_string.Channel:
                    if (language == "CN") return "不同信道对应不同频率,10进制";
                    else if (language == "EN") return "Carrier Frequency,Decimal";
                    break;
                case Param_string.FEC:
                    if (language == "CN") return "前向纠错算法";
                    else if (language == "EN") return "Forward Error Correction";
                    break;

                case Param_string.IO:
                    // Zero selects the open-drain text, any other value the push-pull text.
                    if (language == "CN")
                    { if (this.Param.OPTION.IO_mode == 0) { return ("开漏,浮空"); } else { return ("推挽,上拉"); } }
                    else if (language == "EN")
                    { if (this.Param.OPTION.IO_mode == 0) { return ("OpenDrain,Floating"); } else { return ("PushPull,PullUp"); } }
                    break;
                case Param_string.Mode:
                    if (language == "CN") return "透传或定点";
                    else if (language == "EN") return "Open FixedMode or not";
                    break;
                case Param_string.Parity:
                    // Either no-parity value maps to the same text. An unmatched parity value
                    // drops to break and null.
                    if (language == "CN")
                    {
                        if (this.Param.SPED.Parity == (uint)(SPED_typedef.Parity_perf.Parity_Free) || this.Param.SPED.Parity == (uint)(SPED_typedef.Parity_perf.Parity_Free2))
                        {
                            return ("无奇偶校验");
                        }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd)
                        {
                            return ("奇校验");
                        }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even)
                        {
                            return ("偶校验");
                        }
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.SPED.Parity == (uint)(SPED_typedef.Parity_perf.Parity_Free) || this.Param.SPED.Parity == (uint)(SPED_typedef.Parity_perf.Parity_Free2))
                        {
                            return ("None Parity");
                        }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd)
                        {
                            return ("Odd Parity");
                        }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even)
                        {
                            return ("Even Parity");
                        }
                    }
                    break;
                case Param_string.Power:
                    if (language == "CN")
                    {
                        return ("模块发射功率");

                    }
                    else if (language == "EN")
                    {
                        return ("RF Output Power");

                    }
                    break;
                case Param_string.UartRate:
                    if (language == "CN")
                    {
                        return ("串口波特率");
                    }
                    else if (language == "EN")
                    {
                        return ("Uart BaudRate");
                    }
                    break;
                case Param_string.WOR:
                    if (language == "CN")
                    {
                        return ("无线唤醒时间");
                    }
                    else if (language == "EN")
                    {
                        return ("Work On Radio Timing");
                    }
                    break;
                case Param_string.Reserved1:
                case Param_string.Reserved2:
                    break;
            }
            return null;
        }

    }
}
