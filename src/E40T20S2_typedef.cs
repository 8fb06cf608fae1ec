/*
 * Defines the bit layout for this module type and the module class that uses it. E40_SPED_typedef
 * and E40_OPTION_typedef each pack their fields into one frame byte. E40_Parameter decodes a
 * six-byte frame back into those fields. E40T20S2_typedef fills the parameter from Write_Param or
 * a received frame, repacks it behind a 0xC0 header and renders it as CN/EN text. This module has
 * four air rates, channels 0 to 63 spaced 0.25 MHz apart and no WOR timing, so WOR lookups give
 * null or a not-supported note.
 */
using System;



namespace RF_Setting
{
    /// <summary>
    /// Fields of frame byte 3; Get_value and E40_Parameter's decoder agree that parity sits in bits
    /// 7-6 and baud in bits 5-3.
    /// </summary>
    public class E40_SPED_typedef
    {
        public E40_SPED_typedef()
        {
        }
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;
        /// <summary>
        /// Each shift is cast to byte before the OR, so bits pushed past bit 7 are dropped.
        /// Example: parity 1, baud 4, air rate 2 gives 0x40 | 0x20 | 0x02 = 0x62.
        /// </summary>
        public byte Get_value()
        {
            return ((byte)(((byte)(Parity << 6)) | ((byte)(UART_Baud << 3)) | Air_rate));
        }
    }

    /// <summary>
    /// Fields of frame byte 5: three one-bit flags and the power level.
    /// </summary>
    public class E40_OPTION_typedef
    {
        public E40_OPTION_typedef()
        {
        }
        public byte Fixed_enable;
        public byte IO_mode;
        public byte FEC_enable;
        public byte PA_level;
        /// <summary>
        /// Fixed mode goes to bit 7, IO to bit 6, FEC to bit 5 and the power level into the low
        /// bits: fixed 1, IO 1, FEC 0, power 2 gives 0x80 | 0x40 | 0x02 = 0xC2.
        /// </summary>
        public byte Get_value()
        {
            return ((byte)(((byte)(Fixed_enable << 7)) | ((byte)(IO_mode << 6)) | ((byte)(FEC_enable << 5)) | PA_level));
        }
    }

    /// <summary>
    /// Decoded form of one frame; E40T20S2_typedef keeps a single instance as its state.
    /// </summary>
    public class E40_Parameter
    {
        public E40_Parameter()
        {

        }
        public byte ADDH;
        public byte ADDL;
        public E40_SPED_typedef SPED = new E40_SPED_typedef();
        public E40_OPTION_typedef OPTION = new E40_OPTION_typedef();
        public byte CHAN;

        /// <summary>
        /// Reads bytes 1 to 5 and ignores the header in byte 0; a buffer shorter than six bytes
        /// throws IndexOutOfRangeException.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {

            ADDH = buffer[1];
            ADDL = buffer[2];

            // The shift binds tighter than the mask. 0x62 decodes to parity 1, baud 4 and air rate
            // 2, undoing Get_value for in-range fields.
            SPED.Parity = ((byte)(buffer[3] >> 6 & 0x03));
            SPED.UART_Baud = ((byte)(buffer[3] >> 3 & 0x07));
            SPED.Air_rate = ((byte)(buffer[3] & 0x03));
            CHAN = buffer[4];

            // Each flag takes one bit and the power level keeps bits 1-0, so 0xC2 decodes to fixed
            // 1, IO 1, FEC 0, power 2.
            OPTION.Fixed_enable = ((byte)(buffer[5] >> 7 & 0x1));
            OPTION.IO_mode = ((byte)(buffer[5] >> 6 & 0x1));
            OPTION.FEC_enable = ((byte)(buffer[5] >> 5 & 0x1));
            OPTION.PA_level = ((byte)(buffer[5] & 0x03));


        }

    }





    public class E40T20S2_typedef : Module
    {
        /// <summary>
        /// Written by Write_Param and by frame decoding; read by the frame builder and the value
        /// getters.
        /// </summary>
        private E40_Parameter Param = new E40_Parameter();
        public E40T20S2_typedef()
        {
            // Default frame in the builder's slot order: header, ADDH, ADDL, SPED byte, CHAN,
            // OPTION byte.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0;//ADDH
            Preset_Param[2] = 0x00;//ADDL
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x20;
            Preset_Param[5] = 0x60;

            // Four entries, matching the two-bit air rate the decoder extracts; the texts here are
            // bare numbers without a unit.
            Air_Rate_enum = new string[4];
            Air_Rate_enum[0] = "1200";
            Air_Rate_enum[1] = "4800";
            Air_Rate_enum[2] = "9600";
            Air_Rate_enum[3] = "19200";

            // Indexed by the two-bit power level, highest output first.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "13dbm";
            PA_Level_enum[1] = "10dbm";
            PA_Level_enum[2] = "7dbm";
            PA_Level_enum[3] = "3dbm";

            // A step of 250, divided by 1000 in Get_Freq_Now, puts each channel 0.25 MHz above the
            // previous one, starting at 425 MHz.
            Name = "E40";
            ID = 0x40;
            Additional = 13;
            Freq_base = 425;
            Freq_step = 250;
        }

        /// <summary>
        /// Returned by Get_Freq_String; the 0 to 63 range is the limit Write_Param clamps to.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 63  对应频率:425MHz + CH*0.25MHz";
        private string Freq_string_EN = "Channel:0 - 63  Frequency:425MHz + CH*0.25MHz";

        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";




        /// <summary>
        /// Reads nine entries: baud, parity, channel, address, air rate, power, IO, FEC and fixed
        /// mode. A tenth entry, if present, is ignored because this module stores no WOR timing.
        /// Unclamped entries are cast to byte, so they must already be valid indices.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // The clamp writes back into the caller's array: 100 becomes 63 both there and in
            // CHAN.
            if (Param[2] > 63) Param[2] = 63;
            this.Param.CHAN = (byte)Param[2];
            if (Param[3] > 0xFFFF) Param[3] = 0xFFFF;
            // Address 0xBEEF gives ADDH 0xBE and ADDL 0xEF; anything above 0xFFFF is first clamped
            // to 0xFFFF.
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xFF);
            this.Param.SPED.Air_rate = (byte)Param[4];

            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
        }
        /// <summary>
        /// Each call returns a new six-byte array built through the two Get_value packers above.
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
        /// Forwards to E40_Parameter, which overwrites every stored field from the buffer.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);

        }
        /// <summary>
        /// Only exact "CN" or "EN" match; other codes, including null, return null.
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
        /// Five data bytes in lowercase unpadded hex, header omitted; ADDH 0 prints as "0x0".
        /// </summary>
        public override string Get_Param_Now()
        {

            return "0x" + Convert.ToString(Param.ADDH, 16)
                      + ", 0x" + Convert.ToString(Param.ADDL, 16)
                      + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16)
                      + ", 0x" + Convert.ToString(Param.CHAN, 16)
                      + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }
        public override string Get_Freq_Now()
        {
            // Two decimals because the step is 0.25 MHz: channel 32 gives 32 * 250 / 1000 + 425 =
            // 433, printed as "433.00MHz" with the current culture's separator.
            return (((double)(Param.CHAN) * Freq_step) / 1000 + Freq_base).ToString("f2") + "MHz";
        }


        /// <summary>
        /// FEC, IO and mode depend on the language and return null for codes other than "CN" and
        /// "EN"; the remaining fields ignore it.
        /// </summary>
        public override string Get_Param_String(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // (ADDH << 8) | ADDL shown in decimal: 0xBE and 0xEF give "48879".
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
                    // These fields index their tables with the raw value, so an out-of-range value
                    // throws rather than returning null.
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                // This module has no WOR field, so WOR returns null like the reserved entries.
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
        /// Help text per field. IO and Parity read the current settings; all other answers are
        /// fixed strings.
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
                    // IO_mode 0 gives the open-drain text, any nonzero value the push-pull text.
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
                    // Both no-parity values share one text; a parity matching none of the checks
                    // falls to break and returns null.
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
                // The help text reports WOR as not supported, while Get_Param_String returns null
                // for it.
                case Param_string.WOR:
                    if (language == "CN")
                    {
                        return ("不支持");
                    }
                    else if (language == "EN")
                    {
                        return ("Not Supported");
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
