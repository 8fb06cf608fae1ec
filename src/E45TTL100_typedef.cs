/*
 * Adapts a radio module's settings to the shared Module interface. Write_Param takes a ten-entry
 * value array, clamps it and stores it in a private E45_Parameter. Convert_from_Parameter_to_Bytes
 * packs that object into a six-byte frame, and Convert_from_Bytes_to_Parameter loads a frame back
 * into the same object. The display methods read that one object to build a hex dump, the current
 * frequency, per-setting labels and bilingual help text, so they reflect whichever of the write or
 * decode calls ran last.
 */
using System;


namespace RF_Setting
{
    public class E45TTL100_typedef : Module
    {
        /// <summary>
        /// The only copy of the current settings. Write_Param and Convert_from_Bytes_to_Parameter
        /// overwrite it, and the frame builder, Get_Param_Now, Get_Freq_Now, Get_Param_String and
        /// Get_Param_TXB read it.
        /// </summary>
        private E45_Parameter Param;

        /// <summary>
        /// The 862 MHz base and 1 MHz step in this hint match Freq_base and Freq_step in the
        /// constructor. If one is changed without the other, the hint disagrees with Get_Freq_Now.
        /// </summary>
        private String Freq_string_CN = "信道CH:0 - 31  对应频率:862MHz + CH*1MHz";
        private String Freq_string_EN = "Channel:0 - 31  Frequency:862MHz + CH*1MHz";

        private String ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private String ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E45TTL100_typedef()
        {
            Param = new E45_Parameter();
            // Default frame in the same six-byte shape that Convert_from_Parameter_to_Bytes
            // produces, starting with the same 0xC0 lead byte.
            this.Preset_Param = new byte[6] { 0xC0, 0x00, 0x00, 0x1A, 0x06, 0x44 };

            // Get_Param_String indexes this array directly with the stored air-rate value. Eight
            // entries cover values 0 to 7; a larger stored value throws there.
            this.Air_Rate_enum = new String[8] { "300", "1200", "2400", "4800", "9600", "19200", "19200", "19200" };

            // Indexed by the stored power level, so that value must be below 4.
            this.PA_Level_enum = new String[4] { "20dBm", "17dBm", "14dBm", "10dBm" };

            

            // Indexed by the stored wake timing, so that value must be below 8.
            this.WOR_enum = new String[8] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };
            this.Name = "E32";
            this.IDname = "E32-868T20S/D";
            this.ID = 0x45;

            this.Additional = 20;

            // Get_Freq_Now computes Freq_base + CHAN * Freq_step / 1000, so a step of 1000 means 1
            // MHz per channel. For example, channel 5 gives 867.0MHz.
            this.Freq_base = 862.0;
            this.Freq_step = 1000;
        }

        /// <summary>
        /// Copies a ten-element array into Param in a fixed order: 0 UART baud, 1 parity, 2
        /// channel, 3 address, 4 air rate, 5 power, 6 IO mode, 7 FEC, 8 fixed mode, 9 wake timing.
        /// A shorter array throws. Only the channel and address are range-limited; the other
        /// entries are cast to byte as given, so values above 255 wrap.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Clamps the channel to 0–31 and writes the clamped value back into the caller's
            // array. For example, 40 becomes 31.
            if (Param[2] > 31) Param[2] = 31;
            this.Param.CHAN = (byte)Param[2];
            // Limits the address to 16 bits before it is split, so 70000 becomes 65535 and is
            // stored as 0xFF, 0xFF instead of losing its upper bits.
            if (Param[3] > 65535)
                Param[3] = 65535;
            // Splits the address into high and low bytes. For example, 0x1234 gives ADDH 0x12 and
            // ADDL 0x34, which Get_Param_String recombines.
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
            // Frame order is 0xC0, address high, address low, packed SPED byte, channel, packed
            // OPTION byte.
            byte[] buffer = new byte[6] { 0xC0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHAN, Param.OPTION.Get_value() };

            return buffer;
        }

        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Decoding is delegated to E45_Parameter, which replaces the state that the frame and
            // display methods read.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        public override String Get_Freq_String(String language)
        {
            // Only the exact strings "CN" and "EN" are recognised. Any other value, including
            // null, falls through to the null return.
            if (language =="CN")
            {
                return Freq_string_CN;
            }
            else if (language =="EN")
            {
                return Freq_string_EN;
            }
        
            return null;
        }

        public override String Get_ADDR_String(String language)
        {
            // Uses the same language rule as Get_Freq_String.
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
            // Hex dump of the five setting bytes without the 0xC0 lead. Convert.ToString with base
            // 16 gives lowercase digits with no padding, so 0x05 prints as 0x5 and zero prints as
            // 0x0.
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16)
                + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16)
                + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override String Get_Freq_Now()
        {
            // For example, CHAN 10 gives 10 * 1000 / 1000.0 + 862.0 = 872.0, which is formatted to
            // one decimal as "872.0MHz".
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        public override String Get_Param_String(Param_string Param, String language)
        {
            // Returns one setting's current value as display text. Numeric fields are formatted
            // directly, and coded fields index the lookup tables, throwing if a stored value is
            // past a table's end. FEC, IO and Mode need "CN" or "EN"; any other language breaks
            // out to the final null.
            switch (Param)
            {
                case Param_string.Addr:
                    // << binds tighter than |, so this rebuilds the 16-bit address. For example,
                    // 0x12 and 0x34 give "4660".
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

        /// <summary>
        /// Returns fixed help text for each setting in the chosen language. The IO and Parity texts
        /// depend on the current value. An unknown language, or a value matching no branch, breaks
        /// out to the final null.
        /// </summary>
        public override String Get_Param_TXB(Param_string Param, String language)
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
                        // IO mode 0 gets the open-drain text; any nonzero value gets the push-pull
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
                        // Two parity codes both map to the no-parity text. A code matching none of
                        // the four Parity_perf constants returns nothing here and ends as null.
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
