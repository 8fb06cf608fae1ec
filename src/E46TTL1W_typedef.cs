/*
 * Describes a radio module whose two packed setting bytes are laid out by E46_SPED_typedef and
 * E46_OPTION_typedef and bundled with address and channel in E46_Parameter. E46TTL1W_typedef owns
 * one E46_Parameter. Write_Param fills it from a ten-entry array, Convert_from_Parameter_to_Bytes
 * builds a six-byte frame from it, and E46_Parameter.Convert_from_Bytes_to_Parameter unpacks a
 * frame back into it with shifts and masks that invert Get_value. The display methods read that
 * same object, so they show whichever write or decode ran last.
 */
using System;


namespace RF_Setting
{
    /// <summary>
    /// Fields of the first packed byte: parity in bits 6–7, UART baud in bits 3–5 and air rate in
    /// bits 0–2.
    /// </summary>
    public class E46_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;


        /// <summary>
        /// For example, Parity 1, UART_Baud 3 and Air_rate 5 give 0x40 | 0x18 | 0x05 = 0x5D.
        /// Nothing is masked, so each field must already fit its width; an oversized value spills
        /// into the neighbouring field's bits.
        /// </summary>
        public byte Get_value()
        {
            return (byte)((this.Parity << 6)
                | (this.UART_Baud << 3)
                | (this.Air_rate));
        }

    }

    /// <summary>
    /// Fields of the second packed byte: fixed mode in bit 7, IO mode in bit 6, wake timing in bits
    /// 3–5, FEC in bit 2 and power in bits 0–1.
    /// </summary>
    public class E46_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte PA_level;


        /// <summary>
        /// For example, Fixed_enable 0, IO_mode 1, WOR_timing 2, FEC_enable 1 and PA_level 3 give
        /// 0x40 | 0x10 | 0x04 | 0x03 = 0x57. Values are not masked, so each must fit its bit width.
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
    /// Holds the complete settings state. SPED and OPTION are created with the object, so they are
    /// never null when the methods below use them.
    /// </summary>
    public class E46_Parameter
    {

        public E46_SPED_typedef SPED = new E46_SPED_typedef();
        public E46_OPTION_typedef OPTION = new E46_OPTION_typedef();

        public byte ADDH;
        public byte ADDL;
        public byte CHAN;

        /// <summary>
        /// Reads indices 1 to 5 and ignores index 0, so the buffer needs at least six bytes. Each
        /// field is shifted down and masked to its width, which exactly inverts the Get_value
        /// packing; decoding a frame built by this class restores the same field values.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.ADDH = buffer[1];
            this.ADDL = buffer[2];

            // For example, 0x5D decodes as (0x5D >> 6) & 3 = 1, (0x5D >> 3) & 7 = 3, and 0x5D & 7
            // = 5.
            this.SPED.Parity = (byte)((buffer[3] >> 6) & 0x3);
            this.SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x7);
            this.SPED.Air_rate = (byte)((buffer[3] >> 0) & 0x7);

            this.CHAN = buffer[4];

            // For example, 0x57 decodes to Fixed 0, IO 1, WOR 2, FEC 1 and PA 3, matching the
            // Get_value example.
            this.OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x1);
            this.OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x1);
            this.OPTION.WOR_timing = (byte)((buffer[5] >> 3) & 0x7);
            this.OPTION.FEC_enable = (byte)((buffer[5] >> 2) & 0x1);
            this.OPTION.PA_level = (byte)((buffer[5] >> 0) & 0x3);
        }

    }
    public class E46TTL1W_typedef : Module
    {
        /// <summary>
        /// The only copy of the current settings, shared by the write, decode, frame and display
        /// methods.
        /// </summary>
        private E46_Parameter Param;

        /// <summary>
        /// The hint's 160 MHz base and 0.25 MHz step match Freq_base and Freq_step. Its top
        /// channel, 54, is the same limit Write_Param clamps to.
        /// </summary>
        private String Freq_string_CN = "信道CH:0 - 54  对应频率:160MHz + CH*0.25MHz";
        private String Freq_string_EN = "Channel:0 - 54  Frequency:160MHz + CH*0.25MHz";

        private String ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private String ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E46TTL1W_typedef()
        {
            Param = new E46_Parameter();
            // Default frame in the same six-byte shape that Convert_from_Parameter_to_Bytes
            // produces, with the same 0xC0 lead byte.
            this.Preset_Param = new byte[6] { 0xC0, 0x00, 0x00, 0x1B, 0x28, 0x44 };


            // Eight entries, one for each value of the 3-bit air-rate field, so any decoded value
            // indexes this array without going out of range.
            this.Air_Rate_enum = new String[8] { "300bps", "600bps", "1.2Kbps", "2.4Kbps", "4.8Kbps", "9.6Kbps", "9.6Kbps", "9.6Kbps" };

            // Four entries match the 2-bit power field.
            this.PA_Level_enum = new String[4] { "30dbm", "27dbm", "24dbm", "20dbm" };

            // Eight entries match the 3-bit wake-timing field.
            this.WOR_enum = new String[8] { "250ms","500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };
            this.Name = "E32";
            this.ID = 0x46;

            this.Additional = 30;

            this.Freq_base = 160;
            // Get_Freq_Now divides CHAN * 250 by 1000.0, which gives 0.25 MHz per channel above
            // the 160 base.
            this.Freq_step = 250;
        }

        /// <summary>
        /// Array order is 0 baud, 1 parity, 2 channel, 3 address, 4 air rate, 5 power, 6 IO mode, 7
        /// FEC, 8 fixed mode and 9 wake timing. At least ten elements are required. The bit fields
        /// are not range-checked here, so a value wider than its field corrupts neighbouring bits
        /// when Get_value packs it.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Clamps the channel to 54 and writes the result back into the caller's array. For
            // example, 60 becomes 54.
            if (Param[2] > 54) Param[2] = 54;
            this.Param.CHAN = (byte)Param[2];
            // Caps the address at 16 bits before it is split into ADDH and ADDL. For example,
            // 0x1234 gives 0x12 and 0x34.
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
            // Frame order is 0xC0, ADDH, ADDL, SPED byte, CHAN, OPTION byte. E46_Parameter decodes
            // the same positions 1–5, so the two methods stay in step only while this order is
            // kept.
            byte[] buffer = new byte[6] { 0xC0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHAN, Param.OPTION.Get_value() };

            return buffer;
        }

        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        public override String Get_Freq_String(String language)
        {
            // Only the exact strings "CN" and "EN" match; anything else, including null, returns
            // null.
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
            // Lowercase, unpadded hex of the five setting bytes, so 0x05 prints as 0x5. The 0xC0
            // lead byte is not shown.
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16)
                + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16)
                + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override String Get_Freq_Now()
        {
            // Two decimals are used because steps are 0.25 MHz. Channel 1 gives 160.25MHz, and
            // channel 54 gives 54 * 250 / 1000.0 + 160 = 173.50MHz.
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f2") + "MHz";
        }

        public override String Get_Param_String(Param_string Param, String language)
        {
            // Formats one setting's current value. Coded fields index the constructor's tables,
            // which throw on an out-of-range value. FEC, IO and Mode need "CN" or "EN"; otherwise
            // they break out to the final null.
            switch (Param)
            {
                case Param_string.Addr:
                    // Rebuilds the 16-bit address in decimal. For example, ADDH 0x12 and ADDL 0x34
                    // give "4660".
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
                    // After a decode, parity is a 2-bit value, so this index ranges from 0 to 3.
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
            // Fixed help text for each setting. The IO and Parity texts also depend on the current
            // value. An unknown language, or a value matching no branch, ends as null.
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
                        // Zero selects the open-drain text; any other IO mode selects the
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
                        // Two parity codes share the no-parity text. A code matching none of the
                        // four Parity_perf constants falls through to null.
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
