/*
 * Describes a radio module with the same frame layout as the other module types: E50_SPED_typedef
 * and E50_OPTION_typedef pack two setting bytes, and E50_Parameter holds them with address and
 * channel. E50TTL100_typedef owns one E50_Parameter. Write_Param fills it from a ten-entry array,
 * Convert_from_Parameter_to_Bytes emits a six-byte frame, and
 * E50_Parameter.Convert_from_Bytes_to_Parameter reverses the packing with matching shifts and
 * masks. Display and help methods read that same object, so they reflect whichever write or decode
 * ran last.
 */
using System;


namespace RF_Setting
{
    /// <summary>
    /// First packed byte: parity in bits 6–7, UART baud in bits 3–5 and air rate in bits 0–2.
    /// </summary>
    public class E50_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;


        /// <summary>
        /// For example, Parity 2, UART_Baud 1 and Air_rate 4 give 0x80 | 0x08 | 0x04 = 0x8C. The
        /// shifts are not masked, so an oversized field overwrites its neighbours' bits.
        /// </summary>
        public byte Get_value()
        {
            return (byte)((this.Parity << 6)
                | (this.UART_Baud << 3)
                | (this.Air_rate));
        }

    }

    /// <summary>
    /// Second packed byte: fixed mode in bit 7, IO mode in bit 6, wake timing in bits 3–5, FEC in
    /// bit 2 and power in bits 0–1.
    /// </summary>
    public class E50_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte PA_level;


        /// <summary>
        /// For example, Fixed_enable 1, IO_mode 0, WOR_timing 5, FEC_enable 0 and PA_level 1 give
        /// 0x80 | 0x28 | 0x01 = 0xA9. Each field must already fit its width.
        /// </summary>
        public byte Get_value()
        {
            return (byte)((this.Fixed_enable << 7)
                | (this.IO_mode << 6)
                | (this.WOR_timing << 3)
                | (this.FEC_enable << 2)
                | (this.PA_level));
        }
    }

    /// <summary>
    /// Whole settings state. SPED and OPTION are allocated with the object, so the methods below
    /// never see them as null.
    /// </summary>
    public class E50_Parameter
    {

        public E50_SPED_typedef SPED = new E50_SPED_typedef();
        public E50_OPTION_typedef OPTION = new E50_OPTION_typedef();

        public byte ADDH;
        public byte ADDL;
        public byte CHAN;

        /// <summary>
        /// Uses buffer indices 1 to 5 and skips index 0, so at least six bytes are required. The
        /// masks mirror the Get_value shifts, so a frame built from this object decodes back to the
        /// same fields.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.ADDH = buffer[1];
            this.ADDL = buffer[2];

            // For example, 0x8C decodes as (0x8C >> 6) & 3 = 2, (0x8C >> 3) & 7 = 1, and 0x8C & 7
            // = 4.
            this.SPED.Parity = (byte)((buffer[3] >> 6) & 0x3);
            this.SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x7);
            this.SPED.Air_rate = (byte)((buffer[3] >> 0) & 0x7);

            this.CHAN = buffer[4];

            // For example, 0xA9 decodes to Fixed 1, IO 0, WOR 5, FEC 0 and PA 1.
            this.OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x1);
            this.OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x1);
            this.OPTION.WOR_timing = (byte)((buffer[5] >> 3) & 0x7);
            this.OPTION.FEC_enable = (byte)((buffer[5] >> 2) & 0x1);
            this.OPTION.PA_level = (byte)((buffer[5] >> 0) & 0x3);
        }

    }
    public class E50TTL100_typedef : Module
    {
        /// <summary>
        /// The only copy of the current settings, shared by the write, decode, frame and display
        /// methods.
        /// </summary>
        private E50_Parameter Param;

        /// <summary>
        /// The hint's 148 MHz base and 0.1 MHz step match Freq_base and Freq_step. Channels run
        /// 0–255, the full byte range.
        /// </summary>
        private String Freq_string_CN = "信道CH:0 - 255  对应频率:148MHz + CH*0.1MHz";
        private String Freq_string_EN = "Channel:0 - 255  Frequency:148MHz + CH*0.1MHz";

        private String ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private String ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E50TTL100_typedef()
        {
            Param = new E50_Parameter();
            // Default frame in the six-byte shape that Convert_from_Parameter_to_Bytes produces,
            // starting with the same 0xC0 lead byte.
            this.Preset_Param = new byte[6] { 0xC0, 0x00, 0x00, 0x18, 0xDC, 0x44 };

            // Eight distinct rates, one for each value of the 3-bit air-rate field, so a decoded
            // value always indexes this array in range.
            this.Air_Rate_enum = new String[8] { "1Kbps","2Kbps", "5Kbps", "8Kbps", "10Kbps", "15Kbps", "20Kbps", "25Kbps" };

            // Four entries, one for each value of the 2-bit power field.
            this.PA_Level_enum = new String[4] { "20dBm", "17dBm", "14dBm", "10dBm" };

            // Eight entries, one for each value of the 3-bit wake-timing field.
            this.WOR_enum = new String[8] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };
            this.Name = "E30";
            this.ID = 0x50;

            this.Additional = 0x14;

            this.Freq_base = 148.0;
            // A step of 100 becomes 0.1 MHz per channel, because Get_Freq_Now divides CHAN *
            // Freq_step by 1000.0.
            this.Freq_step = 100;
        }

        /// <summary>
        /// Array order is 0 baud, 1 parity, 2 channel, 3 address, 4 air rate, 5 power, 6 IO mode, 7
        /// FEC, 8 fixed mode and 9 wake timing; the array needs ten elements. Bit-field entries are
        /// cast to byte without a width check, so they must already fit their fields for Get_value
        /// to pack them correctly.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // A byte channel tops out at 255, so this clamp keeps the cast from wrapping. For
            // example, 300 becomes 255 rather than 44. The clamped value is written back into the
            // caller's array.
            if (Param[2] > 255) Param[2] = 255;
            this.Param.CHAN = (byte)Param[2];
            // Caps the address at 16 bits so that the high and low bytes below hold the whole
            // value. For example, 70000 is stored as 0xFF, 0xFF.
            if (Param[3] > 65535)
                Param[3] = 65535;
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
            // Frame order is 0xC0, ADDH, ADDL, SPED byte, CHAN, OPTION byte. The decoder reads
            // positions 1–5 in this same order, so both methods must change together.
            byte[] buffer = new byte[6] { 0xC0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHAN, Param.OPTION.Get_value() };

            return buffer;
        }

        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        public override String Get_Freq_String(String language)
        {
            // Recognises only "CN" and "EN"; any other string, or null, gives null.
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

        public override String Get_ADDR_String(String language)
        {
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

        public override String Get_Param_Now()
        {
            // Unpadded lowercase hex of the five setting bytes; a zero field prints as 0x0, and
            // the lead byte is omitted.
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16)
                + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16)
                + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override String Get_Freq_Now()
        {
            // One decimal is enough for 0.1 MHz steps. For example, channel 255 gives 255 * 100 /
            // 1000.0 + 148.0 = 173.5, shown as "173.5MHz".
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        public override String Get_Param_String(Param_string Param, String language)
        {
            // Formats one setting's current value. Coded fields index the lookup tables and throw
            // if the value is too large. FEC, IO and Mode return text only for "CN" or "EN" and
            // otherwise break out to null.
            switch (Param)
            {
                case Param_string.Addr:
                    // Recombines the two address bytes into one decimal number. For example, 0x00
                    // and 0xFF give "255".
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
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
                    // A decoded parity value is 2 bits wide, so this index ranges from 0 to 3.
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    return WOR_enum[this.Param.OPTION.WOR_timing];
            }
            return null;
        }

        public override String Get_Param_TXB(Param_string Param, String language)
        {
            // Returns fixed help text for each setting. The IO and Parity texts vary with the
            // current value. An unknown language, or an unmatched value, ends at the final null.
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
                        // Zero gives the open-drain text; every other IO mode gives the push-pull
                        // text.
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
                        // Two parity codes share the no-parity text. A code matching none of the
                        // four Parity_perf constants returns null.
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
            }
            return null;
        }
    }
}
