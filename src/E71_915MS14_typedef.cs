/*
 * Describes a third module model that shares its register image type, E70_Parameter, with the
 * previous one, packing channel and packet length into one CHANLEN byte. Data enters through
 * Write_Param or Convert_from_Bytes_to_Parameter, leaves as a six-byte 0xc0 command from
 * Convert_from_Parameter_to_Bytes, and is shown through label tables the constructor fills. Unlike
 * the previous model, this constructor sets Freq_base to 907 itself and turns on only the second
 * reserved slot, for packet length. It also uses its own lower power table.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Overrides the Module hooks for this model, reading the inherited tables and numbers set in
    /// its constructor.
    /// </summary>
    public class E71_915MS14_typedef : Module
    {
        /// <summary>
        /// The register image shared by all methods. Channel and packet length live together in
        /// CHANLEN and are sent as one byte.
        /// </summary>
        E70_Parameter Param = new E70_Parameter();
        /// <summary>
        /// Frequency help: channels 0 to 31 from 907 MHz in 0.5 MHz steps. This is the same formula
        /// Get_Freq_Now evaluates with Freq_base 907 and Freq_step 500.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:907MHz + CH*0.5MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:907MHz + CH*0.5MHz";
        /// <summary>
        /// Address help. It matches the 0xFFFF clamp in Write_Param.
        /// </summary>
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        public E71_915MS14_typedef()
        {
            // Default command in the same six-byte layout Convert_from_Parameter_to_Bytes builds.
            // Byte 4 is the packed CHANLEN byte.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xc0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x50;
            Preset_Param[5] = 0x1c;

            // Air-rate labels for values 0 to 7. Values 5 to 7 all show "168Kbps".
            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "2.5Kbps"; Air_Rate_enum[1] = "5.0Kbps"; Air_Rate_enum[2] = "12Kbps"; Air_Rate_enum[3] = "28Kbps";
            Air_Rate_enum[4] = "64Kbps"; Air_Rate_enum[5] = "168Kbps"; Air_Rate_enum[6] = "168Kbps"; Air_Rate_enum[7] = "168Kbps";
            // Four power labels for PA_level 0 to 3, from 14 dBm down to 4 dBm. A value of 4 or
            // more throws in the Power lookup.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "14dBm"; PA_Level_enum[1] = "10dBm"; PA_Level_enum[2] = "7dBm"; PA_Level_enum[3] = "4dBm";
            // Wake-up timing labels, 500 ms apart, for values 0 to 7.
            WOR_enum = new string[8];
            WOR_enum[0] = "500MS"; WOR_enum[1] = "1000MS"; WOR_enum[2] = "1500MS"; WOR_enum[3] = "2000MS";
            WOR_enum[4] = "2500MS"; WOR_enum[5] = "3000MS"; WOR_enum[6] = "3500MS"; WOR_enum[7] = "4000MS";

            // Identity and frequency numbers. Freq_base 907 and Freq_step 500 let Get_Freq_Now
            // compute 907 MHz plus 0.5 MHz per channel.
            Name = "E70";
            ID = 0x71;
            Additional = 14;
            CenterFreq = 8;
            Freq_base = 907;
            Freq_step = 500;
            // Only the second reserved slot is switched on. Get_Param_String and Get_Param_TXB
            // both return null for Reserved1.
            Is_Reserved2_used = true;
            Reserved2_lable_CN = "包长设定";
            Reserved2_lable_EN = "Set PLength";
            // Packet-length labels indexed by CHANLEN.PACKAGE_length, doubling from 16 Bytes at 0
            // to 2K Bytes at 7. The CN and EN tables hold identical text.
            Reserved2_enum_CN = new string[8];
            Reserved2_enum_CN[0] = "16 Bytes"; Reserved2_enum_CN[1] = "32 Bytes"; Reserved2_enum_CN[2] = "64 Bytes"; Reserved2_enum_CN[3] = "128 Bytes";
            Reserved2_enum_CN[4] = "256 Bytes"; Reserved2_enum_CN[5] = "512 Bytes"; Reserved2_enum_CN[6] = "1K Bytes"; Reserved2_enum_CN[7] = "2K Bytes";
            Reserved2_enum_EN = new string[8];
            Reserved2_enum_EN[0] = "16 Bytes"; Reserved2_enum_EN[1] = "32 Bytes"; Reserved2_enum_EN[2] = "64 Bytes"; Reserved2_enum_EN[3] = "128 Bytes";
            Reserved2_enum_EN[4] = "256 Bytes"; Reserved2_enum_EN[5] = "512 Bytes"; Reserved2_enum_EN[6] = "1K Bytes"; Reserved2_enum_EN[7] = "2K Bytes";

        }
        /// <summary>
        /// Maps UI entries to image fields: 0 baud, 1 parity, 2 channel, 3 address, 4 air rate, 5
        /// power, 6 IO, 7 FEC, 8 fixed mode, 9 wake timing, 11 packet length. The array must hold
        /// at least twelve entries, and entry 10 is not read.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Channels above 31 are cut to 31, and the caller's array keeps the cut value.
            if (Param[2] > 0x1f) Param[2] = 0x1f;
            this.Param.CHANLEN.CHAN = (byte)Param[2];
            // Clamp, then split: 0x0102 gives ADDH 0x01 and ADDL 0x02, and larger inputs become
            // 0xFF and 0xFF.
            if (Param[3] > 0xffff) Param[3] = 0xffff;
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xff);
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
            // Cast without a clamp. Values above 7 cannot be displayed through the Reserved2
            // tables, whose lookup then throws.
            this.Param.CHANLEN.PACKAGE_length = (byte)Param[11];

        }
        /// <summary>
        /// Packs the image into a new command: 0xc0, ADDH, ADDL, then the SPED, CHANLEN and OPTION
        /// bytes from each part's Get_value.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] buffer = new byte[6] { 0xc0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHANLEN.Get_value(), Param.OPTION.Get_value() };
            return buffer;
        }
        /// <summary>
        /// Lets E70_Parameter overwrite the image from device bytes. Every getter afterwards
        /// reports those values.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        /// <summary>
        /// Returns text for "CN" or "EN" only, and null otherwise.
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
        /// Follows the same language rule: an exact "CN" or "EN" match, otherwise null.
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
        /// Shows the five bytes after 0xc0 as unpadded lowercase hex, with the packed CHANLEN byte
        /// fourth.
        /// </summary>
        public override string Get_Param_Now()
        {
            return ("0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHANLEN.Get_value(), 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16));
        }

        /// <summary>
        /// Computes the frequency from the channel only: channel 16 gives 16*500/1000.0 + 907 =
        /// 915.0, and channel 31 gives 922.5, shown with one decimal and "MHz".
        /// </summary>
        public override string Get_Freq_Now()
        {
            return (Param.CHANLEN.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// Returns the display text of one field. Table lookups throw on values past a table's end,
        /// language-dependent fields need "CN" or "EN", and Reserved1 is always null.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            string result = null;
            switch (Param)
            {
                // Rejoins the address: ADDH 0x00 and ADDL 0x0A show as "10".
                case Param_string.Addr: result = Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10); break;
                case Param_string.AirRate: result = Air_Rate_enum[this.Param.SPED.Air_rate]; break;
                // Prints only the channel part of CHANLEN in decimal.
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
                // This model has no band slot, so Reserved1 yields null.
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    // Shows the packet-length label; any language other than "CN" or "EN" leaves
                    // null.
                    if (language == "CN")
                        result = Reserved2_enum_CN[this.Param.CHANLEN.PACKAGE_length];
                    else if (language == "EN")
                        result = Reserved2_enum_EN[this.Param.CHANLEN.PACKAGE_length];
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns hint text for a field. The IO and Parity hints follow the current image,
        /// Reserved1 gives none, and unknown languages give null.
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
                        // IO mode 0 is described as open drain and floating; any other value as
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
                        // Both no-parity constants give the none text; an unmatched value leaves
                        // result null.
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
                // Reserved1 is unused here, so it has no hint.
                case Param_string.Reserved1:
                    break;
                // Hint for the packet-length slot that the constructor enabled.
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
