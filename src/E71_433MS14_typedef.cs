/*
 * Stores one radio module's settings in an E70_Parameter and converts them between three forms:
 * the positional uint[] given to Write_Param, the six-byte frame from
 * Convert_from_Parameter_to_Bytes, and CN/EN display strings. The frame is a 0xC0 header, address
 * high and low bytes, then the packed SPED, CHANLEN and OPTION bytes. The constructor fills the
 * inherited lookup tables, the preset frame and the 431 MHz base with a 500 kHz channel step.
 * Either Write_Param or Convert_from_Bytes_to_Parameter loads the shared Param, and the value
 * getters report whichever of the two ran last.
 */
using System;
/// <summary>
/// Name: E70
/// ID: 113
/// Additional: 14
/// 
/// Preset_Param[0] = 0xC0;
/// Preset_Param[1] = 0x00;
/// Preset_Param[2] = 0x00;
/// Preset_Param[3] = 0x18;
/// Preset_Param[4] = 0x44;
/// Preset_Param[5] = 0x1C;
/// </summary>
/// 

namespace RF_Setting
{
    /// <summary>
    /// Each instance creates its own E70_Parameter, so separate module objects keep separate
    /// settings, while the tables set in the constructor are inherited Module fields that the
    /// getters index with stored values.
    /// </summary>
    public class E71_433MS14_typedef : Module
    {
        /// <summary>
        /// Holds the current settings. Write_Param, Get_Param_String and Get_Param_TXB each have a
        /// parameter also named Param that hides this field, so inside them the settings are
        /// reached only as this.Param.
        /// </summary>
        E70_Parameter Param = new E70_Parameter();

        /// <summary>
        /// Help text for the channel field. Its formula matches Get_Freq_Now with Freq_base 431 and
        /// Freq_step 500, so CH 31 gives 446.5 MHz.
        /// </summary>
        string Freq_string_CN = "信道CH:0 - 31  对应频率:431MHz + CH*0.5MHz";
        string Freq_string_EN = "Channel:0 - 31  Frequency:431MHz + CH*0.5MHz";
        string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        string ADDR_string_EN = "Address: 0 - 0xFFFF";
        public E71_433MS14_typedef()
        {
            // Default frame, in the same byte order that Convert_from_Parameter_to_Bytes emits:
            // 0xC0 header, address high, address low, then the SPED, CHANLEN and OPTION bytes,
            // with the address here set to 0.
            Preset_Param = new byte[6];

            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x44;
            Preset_Param[5] = 0x1C;

            // Indexed by SPED.Air_rate. Indices 5, 6 and 7 all display 168Kbps, and a stored value
            // of 8 or more makes Get_Param_String throw IndexOutOfRangeException.
            Air_Rate_enum = new string[]
            {
                "2.5Kbps",
                "5.0Kbps",
                "12Kbps",
                "28Kbps",
                "64Kbps",
                "168Kbps",
                "168Kbps",
                "168Kbps"
            };

            // Indexed by OPTION.PA_level. Only indices 0 to 3 exist, and index 0 is the highest
            // level, 14dBm.
            PA_Level_enum = new string[]
            {
                "14dBm",
                "10dBm",
                "7dBm",
                "4dBm"
            };

            // Indexed by OPTION.WOR_timing. Entry n reads 500 ms times (n + 1), so index 3 gives
            // 2000MS.
            WOR_enum = new string[]
            {
                "500MS",
                "1000MS",
                "1500MS",
                "2000MS",
                "2500MS",
                "3000MS",
                "3500MS",
                "4000MS"
            };

            Name = "E70";
            ID = 113;
            Additional = 14;
            CenterFreq = 4;

            // Get_Freq_Now divides Freq_step by 1000.0 and adds it to Freq_base in MHz, so the
            // step is in kHz. Channel 10 gives 10 * 500 / 1000.0 + 431 = 436.0 MHz.
            Freq_base = 431;
            Freq_step = 500;

            // Turns on the Reserved2 slot, which this class uses for CHANLEN.PACKAGE_length. Both
            // language tables list the same eight sizes, each double the one before, from 16 bytes
            // up to 2K.
            Is_Reserved2_used = true;
            Reserved2_lable_CN = "包长设定";
            Reserved2_lable_EN = "Set PLength";
            Reserved2_enum_CN = new string[]
            {
                "16 Bytes",
                "32 Bytes",
                "64 Bytes",
                "128 Bytes",
                "256 Bytes",
                "512 Bytes",
                "1K Bytes",
                "2K Bytes"
            };
            Reserved2_enum_EN = new string[]
            {
                "16 Bytes",
                "32 Bytes",
                "64 Bytes",
                "128 Bytes",
                "256 Bytes",
                "512 Bytes",
                "1K Bytes",
                "2K Bytes"
            };
        }
        /// <summary>
        /// Loads values by position: 0 baud, 1 parity, 2 channel, 3 address, 4 air rate, 5 to 9 the
        /// OPTION fields, and 11 packet length. The array needs at least 12 entries because index
        /// 11 is read. Each byte cast keeps only the low 8 bits, so 256 stores 0.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];

            // The clamp is written back into the caller's array, so after the call the caller sees
            // 31 where it passed 40.
            if (Param[2] > 31) Param[2] = 31;
            this.Param.CHANLEN.CHAN = (byte)Param[2];

            // Clamps the address to 16 bits, then splits it. 0x1234 gives ADDH 0x12 and ADDL 0x34,
            // and 70000 becomes 0xFFFF, giving 0xFF and 0xFF.
            if (Param[3] > 0xFFFF) Param[3] = 0xFFFF;
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xFF);

            this.Param.SPED.Air_rate = (byte)Param[4];

            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];

            this.Param.CHANLEN.PACKAGE_length = (byte)Param[11];
        }
        /// <summary>
        /// Builds a new array on every call. Byte 0 is always 0xC0 whatever was loaded, and the
        /// Get_value calls pack the bit fields set by Write_Param into one byte each.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            Byte[] buffer = new Byte[6];

            buffer[0] = 0xC0;
            buffer[1] = Param.ADDH;
            buffer[2] = Param.ADDL;
            buffer[3] = Param.SPED.Get_value();
            buffer[4] = Param.CHANLEN.Get_value();
            buffer[5] = Param.OPTION.Get_value();

            return buffer;
        }
        /// <summary>
        /// Passes the whole buffer to E70_Parameter without any length check, and the result lands
        /// in the same Param that every value getter reads.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(Byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// The language test is an ordinal, case-sensitive string comparison, so "cn" or any value
        /// other than exactly CN or EN returns null.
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
        /// Lists the five stored bytes in hex without the 0xC0 header. Base-16 Convert.ToString
        /// gives lowercase digits with no zero padding, so address 0x0005 prints as 0x0, 0x5.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) +
                ", 0x" + Convert.ToString(Param.CHANLEN.Get_value(), 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }
        /// <summary>
        /// With CHAN 31: 31 * 500 = 15500, divided by 1000.0 gives 15.5, plus 431 gives 446.5,
        /// printed to one decimal as 446.5MHz. The 1000.0 literal forces floating-point division,
        /// which keeps the half steps.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return ((Param.CHANLEN.CHAN * Freq_step) / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }
        /// <summary>
        /// Turns one stored field into display text by indexing the constructor's tables. Addr,
        /// AirRate, Channel, Parity, Power, UartRate and WOR ignore language. FEC, IO, Mode and
        /// Reserved2 return null for a language other than CN or EN, and Reserved1 always returns
        /// null.
        /// </summary>
        public override string Get_Param_String(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    // Rebuilds the 16-bit address from its two bytes and prints it in decimal, so
                    // ADDH 0x12 with ADDL 0x34 gives 4660.
                    return Convert.ToString(((this.Param.ADDH << 8) | this.Param.ADDL), 10);
                case Module.Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Module.Param_string.Channel:
                    return Convert.ToString(this.Param.CHANLEN.CHAN);
                case Module.Param_string.FEC:
                    if (language == "CN")
                        return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if (language == "EN")
                        return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    break;
                case Module.Param_string.IO:
                    if (language == "CN")
                        return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    else if (language == "EN")
                        return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Module.Param_string.Mode:
                    if (language == "CN")
                        return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN")
                        return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                case Module.Param_string.Parity:
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Module.Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Module.Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Module.Param_string.WOR:
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                case Module.Param_string.Reserved1:
                    break;
                case Module.Param_string.Reserved2:
                    if (language == "CN")
                        return Reserved2_enum_CN[this.Param.CHANLEN.PACKAGE_length];
                    else if (language == "EN")
                        return Reserved2_enum_EN[this.Param.CHANLEN.PACKAGE_length];
                    break;
                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// Returns a short help text for a field instead of its value. Only the IO and Parity texts
        /// depend on the stored settings, and an unknown language ends at the final null.
        /// </summary>
        public override string Get_Param_TXB(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    if (language == "CN")
                        return "10进制";
                    else if (language == "EN")
                        return "Decimal Format";
                    break;
                case Module.Param_string.AirRate:
                    if (language == "CN")
                        return "数据在空中传输的速率";
                    else if (language == "EN")
                        return "Data rate in the air";
                    break;
                case Module.Param_string.Channel:
                    if (language == "CN")
                        return "不同信道对应不同频率,10进制";
                    else if (language == "EN")
                        return "Carrier Frequency,Decimal";
                    break;
                case Module.Param_string.FEC:
                    if (language == "CN")
                        return "前向纠错算法";
                    else if (language == "EN")
                        return "Forward Error Correction";
                    break;
                case Module.Param_string.IO:
                    if (language == "CN")
                    {
                        // Any nonzero IO_mode, not just 1, selects the push-pull text.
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
                case Module.Param_string.Mode:
                    if (language == "CN")
                        return "透传或定点";
                    else if (language == "EN")
                        return "Open FixedMode or not";
                    break;
                case Module.Param_string.Parity:
                    if (language == "CN")
                    {
                        // Both Parity_Free values give the no-parity text. A stored parity equal
                        // to none of the four compared values reaches break and returns null.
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
                case Module.Param_string.Power:
                    if (language == "CN")
                    {
                        return "模块发射功率";
                    }
                    else if (language == "EN")
                    {
                        return "RF Output Power";
                    }
                    break;
                case Module.Param_string.UartRate:
                    if (language == "CN")
                    {
                        return "串口波特率";
                    }
                    else if (language == "EN")
                    {
                        return "Uart BaudRate";
                    }
                    break;
                case Module.Param_string.WOR:
                    if (language == "CN")
                    {
                        return "无线唤醒时间";
                    }
                    else if (language == "EN")
                    {
                        return "Work On Radio Timing";
                    }
                    break;
                case Module.Param_string.Reserved1:
                    break;
                case Module.Param_string.Reserved2:
                    if (language == "CN")
                    {
                        return "设置连传发送包长度";
                    }
                    else if (language == "EN")
                    {
                        return "Set the length of sending data ";
                    }
                    break;
                default:
                    break;
            }
            return null;
        }
    }
}
