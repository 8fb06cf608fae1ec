/*
 * Describes a module model in the 425MHz band that reuses the E31_Parameter settings type, with
 * the same ten-value input, six-byte frame and display queries as the other full-featured models.
 * Write_Param fills the single E31_Parameter instance, and Convert_from_Parameter_to_Bytes packs
 * it into a frame starting with 0xC0. Convert_from_Bytes_to_Parameter loads a received frame back
 * into the same instance. All value and description lookups read that instance, so their results
 * follow the most recent write or decode. Languages are matched by the exact strings "CN" and
 * "EN".
 */
using System;


namespace RF_Setting
{
    public class E3ADTU1W_typedef : Module
    {
         /// <summary>
         /// One instance shared by all methods. Its type is E31_Parameter, so the SPED and OPTION
         /// packing is defined in that type, not here.
         /// </summary>
         E31_Parameter Param = new E31_Parameter();

        /// <summary>
        /// The quoted base and step match Freq_base 425.0 and Freq_step 100 set in the constructor.
        /// </summary>
        string Freq_string_CN = "信道CH:0 - 255  对应频率:425MHz + CH*0.1MHz";
        string Freq_string_EN = "Channel:0 - 255  Frequency:425MHz + CH*0.1MHz";

        string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E3ADTU1W_typedef()
        {
             // Default frame in the same layout as Convert_from_Parameter_to_Bytes; CHAN 0x50 is
             // channel 80, which Get_Freq_Now shows as 433.0MHz.
             Preset_Param = new byte[6];

            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;      //ADDH
            Preset_Param[2] = 0x00;      //ADDL 
            Preset_Param[3] = 0x18;        //SPED
            Preset_Param[4] = 0x50;      //CHAN
            Preset_Param[5] = 0x44;      //OPTION

            // Air-rate codes 0 to 7 index this table in Get_Param_String.
            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "1.2Kbps";
            Air_Rate_enum[1] = "2.4Kbps";
            Air_Rate_enum[2] = "4.8Kbps";
            Air_Rate_enum[3] = "9.6Kbps";
            Air_Rate_enum[4] = "19.2Kbps";
            Air_Rate_enum[5] = "38.4Kbps";
            Air_Rate_enum[6] = "50Kbps";
            Air_Rate_enum[7] = "70Kbps";

            // Codes 0 to 3, each listed 3dB lower than the one before.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "30dBm";           
            PA_Level_enum[1] = "27dBm";
            PA_Level_enum[2] = "24dBm";
            PA_Level_enum[3] = "21dBm";

            // WOR code n maps to (n + 1) * 250ms.
            WOR_enum = new string[8];
            WOR_enum[0] = "250ms";
            WOR_enum[1] = "500ms";
            WOR_enum[2] = "750ms";
            WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms";
            WOR_enum[5] = "1500ms";
            WOR_enum[6] = "1750ms";
            WOR_enum[7] = "2000ms";


            Name = "E3A";
            ID = 0x3A;
            // 0x1E is 30 decimal, the top entry of PA_Level_enum.
            Additional = 0x1E;          //30dBm
            Freq_base = 425.0;
            // In Get_Freq_Now, 100 / 1000.0 adds 0.1MHz per channel.
            Freq_step = 100;
        }

        /// <summary>
        /// Takes the interface values in fixed slots 0 to 9 (baud, parity, channel, address, air
        /// rate, power, IO mode, FEC, fixed mode, WOR), so the array needs at least ten entries.
        /// Only channel and address are range-clamped; the rest are truncated to their low byte.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];

            // Values above 255 become 255 in the caller's array as well, since the array itself is
            // modified.
            if (Param[2] > 0xFF) Param[2] = 0xFF;
            this.Param.CHAN = (byte)Param[2];

            // The address is clamped and then split; for example, 70000 becomes 0xFFFF, giving
            // both ADDH and ADDL 0xFF.
            if (Param[3] > 0xFFFF) Param[3] = 0xFFFF;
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
            // Byte 0 is the fixed 0xC0 value also used in Preset_Param. Bytes 3 and 5 come from
            // the packing of the individual fields in E31_Parameter.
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
            // Parsing is left entirely to E31_Parameter, so the buffer must meet its length
            // requirement.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Returns null for any language string other than exactly "CN" or "EN".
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
        /// Prints ADDH, ADDL, SPED, CHAN and OPTION as lower-case hex with no padding, so a zero
        /// address prints "0x0, 0x0".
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
            // CHAN 80 gives 8000 / 1000.0 + 425.0 = 433.0, printed with one decimal as "433.0MHz";
            // CHAN 255 gives 450.5MHz.
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        //根据参数名称获取KEY
        public override string Get_Param_String(Param_string Param, string language)
        {
            // Each case returns a display value from the stored settings. The parameter named
            // Param hides the field, so the field is reached through this.Param.
            switch (Param)
            {
                case Param_string.Addr:
                    // ADDH is shifted up eight bits and OR-ed with ADDL, then printed in base 10;
                    // 0xFFFF prints "65535".
                    return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
                    // These tables depend on language: an unrecognised language falls to break and
                    // the method returns null.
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
                    // Table lookups use the stored code directly as the index, so a code past the
                    // end of the table throws IndexOutOfRangeException.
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
                default:
                    break;
            }
            return null;
        }
        //根据参数名称获取THW
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Returns the hint text for a setting. IO and Parity vary with the stored value; the
            // rest vary only with language.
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
                        // Only 0 selects the open-drain text; any other IO_mode value gets the
                        // push-pull text.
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
                        return "透传或定点";
                    else if (language == "EN")
                        return "Open FixedMode or not";
                    break;
                case Param_string.Parity:
                    if (language == "CN")
                    {
                        // Parity_Free and Parity_Free2 both map to the no-parity text. A value
                        // equal to none of the four enum members reaches break and returns null.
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
                        return "无线唤醒时间";
                    }
                    else if (language == "EN")
                    {
                        return "Work On Radio Timing";
                    }
                    break;
                // No text is returned for reserved or unrecognised entries.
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
