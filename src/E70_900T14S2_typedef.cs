/*
 * Keeps one radio module's settings in an E70_Parameter and moves them between three forms.
 * Write_Param takes them from the UI's UInt32 array. Convert_from_Parameter_to_Bytes and
 * Convert_from_Bytes_to_Parameter turn them into, or read them from, a six-byte frame that starts
 * with 0xC0. The remaining methods turn them into display text. Every getter reads the shared
 * Param, so it shows whichever writer ran last. Text lookups take "CN" or "EN" and return null for
 * any other language, and Freq_base and several tables come from Module rather than from this
 * class.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Settings model for the E70-900T14S2 module. It keeps the user's choices in an
    /// E70_Parameter and turns them into, or reads them from, the six-byte command frame.
    /// </summary>
    public class E70_900T14S2_typedef : Module
    {
        /// <summary>
        /// The one store of current settings. Write_Param and Convert_from_Bytes_to_Parameter both
        /// write it and every getter reads it, so each writer overwrites the values the other set.
        /// </summary>
        private E70_Parameter Param = new E70_Parameter();
        
        /// <summary>
        /// Channel help text; the 907MHz base and 0.5MHz step it states match Get_Freq_Now only
        /// while Freq_base is 907.0 and Freq_step is 500.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:907MHz + CH*0.5MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:907MHz + CH*0.5MHz";
        /// <summary>
        /// Address help text; its 0xFFFF bound is the same limit Write_Param clamps to.
        /// </summary>
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        /// <summary>
        /// Fills the tables, labels and limits that Module's shared code reads for this model;
        /// Preset_Param is a full six-byte frame with the same 0xC0 header that
        /// Convert_from_Parameter_to_Bytes writes.
        /// </summary>
        public E70_900T14S2_typedef()
        {
            Preset_Param = new Byte[] { 0xC0, 0x00, 0x00, 0x18, 0x4E, 0x1C };
            
            // Get_Param_String indexes this directly with the air-rate code, so it holds one entry
            // for each of the eight codes; codes 5, 6 and 7 all show 168Kbps.
            Air_Rate_enum = new String[] { "2.5Kbps", "5.0Kbps", "12Kbps", "28Kbps", "64Kbps", 
                                          "168Kbps", "168Kbps", "168Kbps" };
            // Indexed by OPTION.PA_level: code 0 shows 14dBm and code 3 shows 4dBm.
            PA_Level_enum = new String[] { "14dBm", "10dBm", "7dBm", "4dBm" };
            // Eight entries in 500ms steps, indexed by OPTION.WOR_timing.
            WOR_enum = new String[] { "500MS", "1000MS", "1500MS", "2000MS", "2500MS", "3000MS", 
                                     "3500MS", "4000MS" };

            Name = "E70";
            IDname = "E70-900T14S2";
            ID = 0x70;
            Additional = 14;
            CenterFreq = 7;
            Freq_step = 500;

            // Both reserved slots are on for this model. Reserved1 shows a band taken from
            // Freq_base, and Reserved2 shows the packet length taken from CHANLEN.PACKAGE_length.
            Is_Reserved1_used = true;
            Is_Reserved2_used = true;
            Reserved1_lable_CN = "频率档位";
            Reserved1_lable_EN = "Set Fre gear";
            Reserved2_lable_CN = "包长设定";
            Reserved2_lable_EN = "Set PLength";
            // The CN and EN lists are identical. The index is the package-length code, so code 0
            // shows 16 Bytes, each step doubles, and code 7 shows 2K Bytes.
            Reserved2_enum_CN = new String[] { "16 Bytes", "32 Bytes", "64 Bytes", "128 Bytes", 
                                              "256 Bytes", "512 Bytes", "1K Bytes", "2K Bytes" };
            Reserved2_enum_EN = new String[] { "16 Bytes", "32 Bytes", "64 Bytes", "128 Bytes", 
                                              "256 Bytes", "512 Bytes", "1K Bytes", "2K Bytes" };
        }

        /// <summary>
        /// Copies UI values into Param by fixed index: 0 baud, 1 parity, 2 channel, 3 address, 4
        /// air rate, 5 power, 6 IO mode, 7 FEC, 8 fixed mode, 9 WOR timing, 11 package length. Only
        /// the channel and the address are range-limited here; every other entry is cast to byte as
        /// given.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // A channel above 31 becomes 31, and the clamped value is written back into the
            // caller's array, so the caller sees it too.
            if (Param[2] > 31) Param[2] = 31;
            this.Param.CHANLEN.CHAN = (byte)Param[2];
            // The address is clamped and written back the same way, then split into two bytes,
            // e.g. 0x1234 gives ADDH 0x12 and ADDL 0x34.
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
        /// Builds the frame for the module: the 0xC0 header, the address high and low bytes, then
        /// the packed SPED, CHANLEN and OPTION bytes from their Get_value methods. Each call
        /// returns a new array.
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

        /// <summary>
        /// Passes the whole frame to E70_Parameter, which unpacks it; this method does not check
        /// the frame's length or header.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(Byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Matches "CN" or "EN" exactly and case-sensitively; anything else, null included, returns
        /// null.
        /// </summary>
        public override string Get_Freq_String(string language)
        {
            if (language == "CN") return Freq_string_CN;
            else if (language == "EN") return Freq_string_EN;
            return null;
        }

        public override string Get_ADDR_String(string language)
        {
            if (language == "CN") return ADDR_string_CN;
            else if (language == "EN") return ADDR_string_EN;
            return null;
        }

        /// <summary>
        /// Shows the five setting bytes after the header in hex without zero padding, so an ADDH of
        /// 0x05 prints as 0x5. The packed bytes come from the same Get_value calls the frame uses.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) +
                   ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" +
                   Convert.ToString(Param.CHANLEN.Get_value(), 16) + ", 0x" + 
                   Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// The channel times Freq_step gives the offset, and dividing by 1000.0 turns it into MHz
        /// as a double. With Freq_base 907.0 and channel 10, 10*500/1000.0 = 5.0, so the result is
        /// "912.0MHz", with one decimal place.
        /// </summary>
        public override string Get_Freq_Now()
        {
            double freq = Param.CHANLEN.CHAN * Freq_step / 1000.0 + Freq_base;
            return freq.ToString("f1") + "MHz";
        }

        /// <summary>
        /// Gives display text for one setting by indexing the tables with the raw field code.
        /// Language matters only for FEC, IO, Mode and Reserved2, and an unmatched language or
        /// setting falls through to null.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // Rebuilds the 16-bit address for decimal display, e.g. ADDH 0x12 and ADDL
                    // 0x34 give 4660.
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHANLEN.CHAN, 10);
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
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                // Chooses the band by exact comparison of Freq_base: 861.0 gives 868, 907.0 gives
                // 915, and any other base returns null.
                case Param_string.Reserved1:
                    if (Freq_base == 861.0) return "868";
                    else if (Freq_base == 907.0) return "915";
                    break;
                case Param_string.Reserved2:
                    if (language == "CN") return Reserved2_enum_CN[this.Param.CHANLEN.PACKAGE_length];
                    else if (language == "EN") return Reserved2_enum_EN[this.Param.CHANLEN.PACKAGE_length];
                    break;
            }
            return null;
        }

        /// <summary>
        /// Gives the help text shown beside a setting. Most cases depend only on the language,
        /// while IO and Parity also read the current value. Reserved1 has no case here and returns
        /// null.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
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
                    // Any nonzero IO_mode reads as push-pull with pull-up; only 0 reads as open
                    // drain.
                    if (language == "CN")
                    {
                        if (this.Param.OPTION.IO_mode == 0x00) return "开漏,浮空";
                        else return "推挽,上拉";
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0x00) return "OpenDrain,Floating";
                        else return "PushPull,PullUp";
                    }
                    break;
                case Param_string.Mode:
                    if (language == "CN") return "透传或定点";
                    else if (language == "EN") return "Open FixedMode or not";
                    break;
                case Param_string.Parity:
                    // Two parity codes both read as no parity. A code that matches none of the
                    // four named values leaves the if chain and falls through to null.
                    if (language == "CN")
                    {
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2) return "无奇偶校验";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd) return "奇校验";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even) return "偶校验";
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2) return "None Parity";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd) return "Odd Parity";
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even) return "Even Parity";
                    }
                    break;
                case Param_string.Power:
                    if (language == "CN") return "模块发射功率";
                    else if (language == "EN") return "RF Output Power";
                    break;
                case Param_string.UartRate:
                    if (language == "CN") return "串口波特率";
                    else if (language == "EN") return "Uart BaudRate";
                    break;
                case Param_string.WOR:
                    if (language == "CN") return "无线唤醒时间";
                    else if (language == "EN") return "Work On Radio Timing";
                    break;
                case Param_string.Reserved2:
                    if (language == "CN") return "设置连传发送包长度";
                    else if (language == "EN") return "Set the length of sending data ";
                    break;
            }
            return null;
        }
    }
}
