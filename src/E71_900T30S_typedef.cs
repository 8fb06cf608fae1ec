/*
 * Describes a second module model whose register image is an E70_Parameter, where channel and
 * packet length share one command byte through CHANLEN. Write_Param fills the image from UI
 * values, Convert_from_Bytes_to_Parameter fills it from device bytes, and
 * Convert_from_Parameter_to_Bytes packs it back into a six-byte command starting with 0xc0. All
 * display methods read that one image through label tables the constructor creates. Both reserved
 * UI slots are switched on: the first shows a band text chosen from Freq_base, and the second
 * shows the packet length.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Overrides the Module hooks for this model. It reads inherited tables and numbers that the
    /// constructor fills or leaves at their Module values.
    /// </summary>
    public class E71_900T30S_typedef : Module
    {
        /// <summary>
        /// The register image shared by all methods. Its CHANLEN part packs channel and packet
        /// length, which travel as a single byte in the command.
        /// </summary>
        E70_Parameter Param = new E70_Parameter();
        /// <summary>
        /// Help text for Get_Freq_String, covering channels 0 to 31 at 0.5 MHz apart. 31 is the
        /// clamp Write_Param uses, and Freq_step 500 over 1000.0 gives the 0.5 MHz step.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:861MHz + CH*0.5MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:861MHz + CH*0.5MHz";
        /// <summary>
        /// Address help. 0xFFFF is the same limit Write_Param clamps to before splitting the
        /// address.
        /// </summary>
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        public E71_900T30S_typedef()
        {
            // Default command in the layout Convert_from_Parameter_to_Bytes produces. Byte 4 here
            // is the packed CHANLEN byte rather than a bare channel number.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xc0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x4e;
            Preset_Param[5] = 0x1c;

            // Eight air-rate labels for SPED.Air_rate 0 to 7. Values 5, 6 and 7 all show
            // "168Kbps", so the display cannot tell them apart.
            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "2.5Kbps"; Air_Rate_enum[1] = "5.0Kbps"; Air_Rate_enum[2] = "12Kbps"; Air_Rate_enum[3] = "28Kbps";
            Air_Rate_enum[4] = "64Kbps"; Air_Rate_enum[5] = "168Kbps"; Air_Rate_enum[6] = "168Kbps"; Air_Rate_enum[7] = "168Kbps";
            // Four power labels for OPTION.PA_level 0 to 3, falling in 3 dB steps from 30 dBm. A
            // larger value throws IndexOutOfRangeException in the Power lookup.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "30dBm"; PA_Level_enum[1] = "27dBm"; PA_Level_enum[2] = "24dBm"; PA_Level_enum[3] = "21dBm";
            // Wake-up timing labels for values 0 to 7, rising in 500 ms steps from 500 to 4000.
            WOR_enum = new string[8];
            WOR_enum[0] = "500MS"; WOR_enum[1] = "1000MS"; WOR_enum[2] = "1500MS"; WOR_enum[3] = "2000MS";
            WOR_enum[4] = "2500MS"; WOR_enum[5] = "3000MS"; WOR_enum[6] = "3500MS"; WOR_enum[7] = "4000MS";

            // Identity and frequency numbers. Freq_step 500 yields 0.5 MHz per channel in
            // Get_Freq_Now. Freq_base is not assigned in this constructor, so the frequency and
            // the Reserved1 text use the value Module holds.
            Name = "E70";
            ID = 0x71;
            Additional = 30;
            CenterFreq = 10;
            Freq_step = 500;
            // Turns on both reserved UI slots and sets their labels. Reserved1 has no value table;
            // its text comes from the Freq_base check in Get_Param_String.
            Is_Reserved1_used = true;
            Is_Reserved2_used = true;
            Reserved1_lable_CN = "频率档位";
            Reserved1_lable_EN = "Set Fre gear";
            Reserved2_lable_CN = "包长设定";
            Reserved2_lable_EN = "Set PLength";
            // Packet-length labels indexed by CHANLEN.PACKAGE_length. Value n shows 16 times 2 to
            // the n bytes, so 0 is 16 Bytes and 7 is 2K Bytes. The CN and EN tables hold the same
            // text.
            Reserved2_enum_CN = new string[8];
            Reserved2_enum_CN[0] = "16 Bytes"; Reserved2_enum_CN[1] = "32 Bytes"; Reserved2_enum_CN[2] = "64 Bytes"; Reserved2_enum_CN[3] = "128 Bytes";
            Reserved2_enum_CN[4] = "256 Bytes"; Reserved2_enum_CN[5] = "512 Bytes"; Reserved2_enum_CN[6] = "1K Bytes"; Reserved2_enum_CN[7] = "2K Bytes";
            Reserved2_enum_EN = new string[8];
            Reserved2_enum_EN[0] = "16 Bytes"; Reserved2_enum_EN[1] = "32 Bytes"; Reserved2_enum_EN[2] = "64 Bytes"; Reserved2_enum_EN[3] = "128 Bytes";
            Reserved2_enum_EN[4] = "256 Bytes"; Reserved2_enum_EN[5] = "512 Bytes"; Reserved2_enum_EN[6] = "1K Bytes"; Reserved2_enum_EN[7] = "2K Bytes";

        }
        /// <summary>
        /// Copies UI values into the image by fixed index, with the same mapping for 0 to 9 as the
        /// other models and packet length at index 11. Entry 10 is not read, but the array needs at
        /// least twelve entries or indexing throws.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // The clamp to 31 matches the 0 to 31 range in the help text; an input of 40 becomes
            // 31. The caller's array keeps the clamped value.
            if (Param[2] > 0x1f) Param[2] = 0x1f;
            this.Param.CHANLEN.CHAN = (byte)Param[2];
            // Clamp, then split: 0xABCD gives ADDH 0xAB and ADDL 0xCD, and anything above 0xFFFF
            // becomes 0xFF and 0xFF.
            if (Param[3] > 0xffff) Param[3] = 0xffff;
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xff);
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
            // Cast to byte without a clamp. The value must stay between 0 and 7 for the Reserved2
            // tables, or the display lookup throws.
            this.Param.CHANLEN.PACKAGE_length = (byte)Param[11];

        }
        /// <summary>
        /// Builds the command from the image: 0xc0, ADDH, ADDL, then the packed SPED, CHANLEN and
        /// OPTION bytes from their Get_value. A new array is made on each call.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] buffer = new byte[6] { 0xc0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHANLEN.Get_value(), Param.OPTION.Get_value() };
            return buffer;
        }
        /// <summary>
        /// Lets E70_Parameter replace the image fields from device bytes, so the getters then show
        /// the device's settings.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        /// <summary>
        /// Only "CN" and "EN" return text; any other language returns null.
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
            else return null;
        }
        /// <summary>
        /// Uses the same exact-match language rule, returning null for anything but "CN" or "EN".
        /// </summary>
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
            else return null;
        }
        /// <summary>
        /// Lists the five bytes after the 0xc0 header as unpadded lowercase hex. The fourth value
        /// is the packed CHANLEN byte, not the bare channel.
        /// </summary>
        public override string Get_Param_Now()
        {
            return ("0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHANLEN.Get_value(), 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16));
        }

        /// <summary>
        /// Only the channel part of CHANLEN counts toward the frequency. With Freq_base 861,
        /// channel 14 gives 14*500/1000.0 + 861 = 868.0, shown as "868.0MHz".
        /// </summary>
        public override string Get_Freq_Now()
        {
            return (Param.CHANLEN.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// Returns the display text of one field. Numbers are printed in decimal and the rest is
        /// looked up in tables by field value, where an out-of-range value throws.
        /// Language-dependent fields give null for anything but "CN" or "EN".
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            string result = null;
            switch (Param)
            {
                // Rejoins the address bytes: ADDH 0x01 and ADDL 0x00 give 256, shown in decimal.
                case Param_string.Addr: result = Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10); break;
                case Param_string.AirRate: result = Air_Rate_enum[this.Param.SPED.Air_rate]; break;
                // Uses only CHAN, so the packet length packed beside it does not change this text.
                case Param_string.Channel: result = Convert.ToString(this.Param.CHANLEN.CHAN); break;
                case Param_string.FEC:
                    if (language == "CN")
                        result = Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if (language == "EN")
                        result = Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    break;
                case Param_string.IO:
                    if (language == "CN")
                        result = Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    else if (language == "EN")
                        result = Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Param_string.Mode:
                    if (language == "CN")
                        result = Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN")
                        result = Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                case Param_string.Parity: result = Uart_Parity_enum[this.Param.SPED.Parity]; break;
                case Param_string.Power: result = PA_Level_enum[this.Param.OPTION.PA_level]; break;
                case Param_string.UartRate: result = Uart_Rate_enum[this.Param.SPED.UART_Baud]; break;
                case Param_string.WOR: result = WOR_enum[this.Param.OPTION.WOR_timing]; break;
                case Param_string.Reserved1:
                    // The band text depends on Freq_base alone, not on the image: 861 shows "868",
                    // 907 shows "915", and any other base leaves null.
                    if (Freq_base == 861) result = "868";
                    else if (Freq_base == 907) result = "915";
                    break;
                case Param_string.Reserved2:
                    // Shows the packet-length label in the caller's language; any other language
                    // gives null.
                    if (language == "CN")
                        result = Reserved2_enum_CN[this.Param.CHANLEN.PACKAGE_length];
                    else if (language == "EN")
                        result = Reserved2_enum_EN[this.Param.CHANLEN.PACKAGE_length];
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns a hint about a field rather than its value. The IO and Parity hints depend on
        /// the current image, the reserved band slot has none, and unknown languages give null.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            string result = null;
            switch (Param)
            {
                case Param_string.Addr:
                    if (language == "CN")
                    {
                        result = "10进制";
                    }
                    else if (language == "EN")
                    {
                        result = "Decimal Format";
                    }
                    break;
                case Param_string.AirRate:
                    if (language == "CN")
                    {
                        result = "数据在空中传输的速率";
                    }
                    else if (language == "EN")
                    {
                        result = "Data rate in the air";
                    }
                    break;
                case Param_string.Channel:
                    if (language == "CN")
                    {
                        result = "不同信道对应不同频率,10进制";
                    }
                    else if (language == "EN")
                    {
                        result = "Carrier Frequency,Decimal";
                    }
                    break;
                case Param_string.FEC:
                    if (language == "CN")
                    {
                        result = "前向纠错算法";
                    }
                    else if (language == "EN")
                    {
                        result = "Forward Error Correction";
                    }
                    break;
                case Param_string.IO:
                    if (language == "CN")
                    {
                        // IO mode 0 reads as open drain and floating; any nonzero value reads as
                        // push-pull and pull-up.
                        if (this.Param.OPTION.IO_mode == 0x00)
                        {
                            result = "开漏,浮空";
                        }
                        else
                        {
                            result = "推挽,上拉";
                        }
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0x00)
                        {
                            result = "OpenDrain,Floating";
                        }
                        else
                        {
                            result = "PushPull,PullUp";
                        }
                    }
                    break;
                case Param_string.Mode:
                    if (language == "CN")
                    {
                        result = "透传或定点";
                    }
                    else if (language == "EN")
                    {
                        result = "Open FixedMode or not";
                    }
                    break;
                case Param_string.Parity:
                    if (language == "CN")
                    {
                        // Either no-parity constant gives the none text. A value equal to none of
                        // the four constants leaves result null.
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2)
                        {
                            result = "无奇偶校验";
                        }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd)
                        {
                            result = "奇校验";
                        }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even)
                        {
                            result = "偶校验";
                        }
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2)
                        {
                            result = "None Parity";
                        }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd)
                        {
                            result = "Odd Parity";
                        }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even)
                        {
                            result = "Even Parity";
                        }
                    }
                    break;
                case Param_string.Power:
                    if (language == "CN")
                    {
                        result = "模块发射功率";
                    }
                    else if (language == "EN")
                    {
                        result = "RF Output Power";
                    }
                    break;
                case Param_string.UartRate:
                    if (language == "CN")
                    {
                        result = "串口波特率";
                    }
                    else if (language == "EN")
                    {
                        result = "Uart BaudRate";
                    }
                    break;
                case Param_string.WOR:
                    if (language == "CN")
                    {
                        result = "无线唤醒时间";
                    }
                    else if (language == "EN")
                    {
                        result = "Work On Radio Timing";
                    }
                    break;
                // No hint is given for the band slot, so it returns null.
                case Param_string.Reserved1:
                    break;
                // The packet-length slot is the only reserved field with a hint here.
                case Param_string.Reserved2:
                    if (language == "CN")
                    {
                        result = "设置连传发送包长度";
                    }
                    else if (language == "EN")
                    {
                        result = "Set the length of sending data ";
                    }
                    break;
            }
            return result;
        }
    }
}
