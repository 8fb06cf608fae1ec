/*
 * Describes one radio module to the settings program: a private E70_Parameter holds its current
 * configuration. Write_Param fills it from a positional uint array,
 * Convert_from_Bytes_to_Parameter fills it from a received byte buffer, and
 * Convert_from_Parameter_to_Bytes packs it back into a six-byte frame. The constructor loads the
 * inherited lookup tables, the preset frame and the frequency constants that the display methods
 * read. Every getter reads the same Param state, so it reflects whichever write or conversion ran
 * last. Text is chosen by the exact strings "CN" or "EN", and anything else yields null.
 */
using System;

namespace RF_Setting
{
    public class E71_868MS30_typedef:Module
    {
        /// <summary>
        /// Shared state for every method. The Param parameters of Write_Param and the Get_Param_
        /// methods shadow this field, so those methods reach it through this.Param.
        /// </summary>
        private E70_Parameter Param = new E70_Parameter();
        /// <summary>
        /// The formula matches Get_Freq_Now: Freq_base 861 plus Freq_step 500 divided by 1000,
        /// which is a 0.5MHz step per channel.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:861MHz + CH*0.5MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:861MHz + CH*0.5MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E71_868MS30_typedef()
        {
            // Uses the same six-byte order that Convert_from_Parameter_to_Bytes builds: 0xC0,
            // ADDH, ADDL, then one packed byte each for SPED, CHANLEN and OPTION. Here that is
            // address 0 with 0x18, 0x4E and 0x1C.
            Preset_Param = new byte[] { 0xC0, 0x00, 0x00, 0x18, 0x4E, 0x1C };
            // Indexed directly by SPED.Air_rate, so all eight values 0–7 have a label, with 5, 6
            // and 7 all showing 168Kbps. PA_Level_enum below covers only 0–3.
            Air_Rate_enum = new string[] { "2.5Kbps", "5.0Kbps", "12Kbps", "28Kbps", "64Kbps", "168Kbps", "168Kbps", "168Kbps" };
            PA_Level_enum = new string[] { "30dBm", "27dBm", "24dBm", "21dBm" };
            WOR_enum = new string[] { "500MS", "1000MS", "1500MS", "2000MS", "2500MS", "3000MS", "3500MS", "4000MS" };

            Name = "E70";
            ID = 0x71;
            Additional = 30;
            CenterFreq = 7;
            Freq_base = 861;
            Freq_step = 500;


            // Enables the package-length option kept in CHANLEN.PACKAGE_length. Get_Param_String
            // indexes the eight-entry tables below with that field, covering values 0–7.
            this.Is_Reserved2_used = true;

            this.Reserved2_lable_CN = "包长设定";
            this.Reserved2_lable_EN = "Set PLength";

            this.Reserved2_enum_CN = new string[8];
            this.Reserved2_enum_CN[0] = "16 Bytes";
            this.Reserved2_enum_CN[1] = "32 Bytes";
            this.Reserved2_enum_CN[2] = "64 Bytes";
            this.Reserved2_enum_CN[3] = "128 Bytes";
            this.Reserved2_enum_CN[4] = "256 Bytes";
            this.Reserved2_enum_CN[5] = "512 Bytes";
            this.Reserved2_enum_CN[6] = "1K Bytes";
            this.Reserved2_enum_CN[7] = "2K Bytes";
            this.Reserved2_enum_EN = new string[8];
            this.Reserved2_enum_EN[0] = "16 Bytes";
            this.Reserved2_enum_EN[1] = "32 Bytes";
            this.Reserved2_enum_EN[2] = "64 Bytes";
            this.Reserved2_enum_EN[3] = "128 Bytes";
            this.Reserved2_enum_EN[4] = "256 Bytes";
            this.Reserved2_enum_EN[5] = "512 Bytes";
            this.Reserved2_enum_EN[6] = "1K Bytes";
            this.Reserved2_enum_EN[7] = "2K Bytes";
        }
        /// <summary>
        /// Copies form values into Param by fixed position: 0 baud, 1 parity, 2 channel, 3 address,
        /// 4 air rate, 5 power, 6 IO mode, 7 FEC, 8 fixed mode, 9 WOR timing and 11 package length,
        /// so the array needs at least 12 elements. Only channel and address are clamped, and the
        /// clamped value is written back into the caller's array. The rest are cast to byte as
        /// given and must stay within the tables that Get_Param_String indexes.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // For example, 40 becomes 31, the top channel, which Get_Freq_Now shows as 876.5MHz.
            if (Param[2] > 31) Param[2] = 31;
            this.Param.CHANLEN.CHAN = (byte)Param[2];
            // 0x1234 splits into ADDH 0x12 and ADDL 0x34. A value such as 70000 is first capped to
            // 0xFFFF, so both bytes become 0xFF.
            if (Param[3] > 0xFFFF) Param[3] = 0xFFFF;
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xff);
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
            this.Param.CHANLEN.PACKAGE_length = (byte)Param[11];
        }
        /// <summary>
        /// Builds a new array on each call in the Preset_Param layout. SPED, CHANLEN and OPTION
        /// each combine their fields into one byte through their own Get_value.
        /// </summary>
        public override Byte[] Convert_from_Parameter_to_Bytes()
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
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer) { Param.Convert_from_Bytes_to_Parameter(buffer); }
        /// <summary>
        /// The language match is exact and case-sensitive, so "cn" or an empty string returns null.
        /// Get_ADDR_String below follows the same rule.
        /// </summary>
        public override string Get_Freq_String(string language)
        {
            if (language == "CN")
            { return Freq_string_CN; }
            else if (language == "EN")
            { return Freq_string_EN; }
            else return null;
        }
        public override string Get_ADDR_String(string language)
        {
            if (language == "CN")
            { return ADDR_string_CN; }
            else if (language == "EN")
            { return ADDR_string_EN; }
            else return null;
        }

        /// <summary>
        /// Lists the five configuration bytes without the 0xC0 header, each in lowercase hex with
        /// no zero padding, so an ADDH of 0x05 prints as 0x5 and 0x4E prints as 0x4e.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16)
        + ", 0x" + Convert.ToString(Param.ADDL, 16)
        + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16)
        + ", 0x" + Convert.ToString(Param.CHANLEN.Get_value(), 16)
        + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }
        public override string Get_Freq_Now()
        {
            // CHAN * Freq_step is integer math before the division by 1000d. Channel 7 gives 3500,
            // then 3.5, plus 861 makes 864.5, printed as "864.5MHz". The "f1" format follows the
            // current culture, so the decimal separator may be a comma.
            return (Param.CHANLEN.CHAN * Freq_step / 1000d + Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// Most items index a lookup table with the raw stored value, so that value must lie inside
        /// the table. Reserved1, unlisted items, and an unrecognized language on the per-language
        /// items all end at null.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // Rejoins the address bytes and prints them in decimal: ADDH 0x12 and ADDL
                    // 0x34 give 4660.
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHANLEN.CHAN);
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
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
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
        /// Returns hint text for each setting. IO and Parity vary with the current Param values,
        /// and unlisted items, Reserved1 or any other language give null.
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
                        // Only IO_mode 0 gets the open-drain text; any nonzero value gets the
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
                        // Both Parity_Free and Parity_Free2 show as no parity. A stored value
                        // matching none of the four members skips every return, and the method
                        // ends at null.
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
