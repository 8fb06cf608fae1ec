/*
 * Describes one radio module model to the settings program. It keeps a single E30_Parameter
 * register image and fills it in one of two ways: from UI values through Write_Param, or from
 * device bytes through Convert_from_Bytes_to_Parameter. Convert_from_Parameter_to_Bytes turns that
 * image back into a six-byte command whose first byte is always 0xc0. Every display method reads
 * the same image, so it shows whatever was written or read last, using label tables the
 * constructor fills. Only channel and address are clamped on the way in; the other fields are cast
 * to byte, and the display lookups index the tables directly by field value.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Overrides the Module hooks for this model. The tables and numbers filled in the constructor
    /// (Preset_Param, the *_enum arrays, Freq_base, Freq_step) are inherited members that these
    /// overrides read.
    /// </summary>
    public class E30TTL5W_typedef : Module
    {
        /// <summary>
        /// The one register image shared by every method here. Write_Param and
        /// Convert_from_Bytes_to_Parameter overwrite it and all getters read it, so a getter
        /// reflects only the latest write.
        /// </summary>
        E30_Parameter Param = new E30_Parameter();
        /// <summary>
        /// Help text returned by Get_Freq_String. The formula it shows matches Get_Freq_Now, where
        /// Freq_base 425 plus CHAN*100/1000.0 gives 0.1 MHz per channel.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 255  对应频率:425MHz + CH*0.1MHz";
        private string Freq_string_EN = "Channel:0 - 255  Frequency:425MHz + CH*0.1MHz";
        /// <summary>
        /// Address help for Get_ADDR_String. 0xFFFF is also the clamp Write_Param applies before
        /// splitting the address into ADDH and ADDL.
        /// </summary>
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        public E30TTL5W_typedef()
        {
            // Default command in the same six-byte layout Convert_from_Parameter_to_Bytes
            // produces: 0xc0, ADDH, ADDL, packed SPED byte, CHAN, packed OPTION byte.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xc0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x50;
            Preset_Param[5] = 0x44;

            // Air-rate labels indexed by SPED.Air_rate in Get_Param_String. The eight entries
            // cover values 0 to 7; a larger value throws IndexOutOfRangeException there.
            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "1Kbps"; Air_Rate_enum[1] = "2Kbps"; Air_Rate_enum[2] = "5Kbps"; Air_Rate_enum[3] = "8Kbps";
            Air_Rate_enum[4] = "10Kbps"; Air_Rate_enum[5] = "15Kbps"; Air_Rate_enum[6] = "20Kbps"; Air_Rate_enum[7] = "25Kbps";

            // Only one power label exists, so Get_Param_String can show OPTION.PA_level 0 only.
            // Any other value written through Write_Param makes the Power lookup throw
            // IndexOutOfRangeException.
            PA_Level_enum = new string[1];

            PA_Level_enum[0] = "37dBm";

            // Wake-up timing labels indexed by OPTION.WOR_timing, rising in 250 ms steps from 250
            // ms at value 0 to 2000 ms at value 7.
            WOR_enum = new string[8];
            WOR_enum[0] = "250ms"; WOR_enum[1] = "500ms"; WOR_enum[2] = "750ms"; WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms"; WOR_enum[5] = "1500ms"; WOR_enum[6] = "1750ms"; WOR_enum[7] = "2000ms";

            // Identity and frequency numbers. Freq_base and Freq_step feed Get_Freq_Now, where 100
            // divided by 1000.0 yields the 0.1 MHz channel spacing.
            Name = "E30";
            ID = 0x30;
            Additional = 37;
            Freq_base = 425;
            Freq_step = 100;
        }
        /// <summary>
        /// Copies UI values into the image by fixed index: 0 baud, 1 parity, 2 channel, 3 address,
        /// 4 air rate, 5 power, 6 IO mode, 7 FEC, 8 fixed mode, 9 wake timing. The array needs at
        /// least ten entries or indexing throws. Entries other than channel and address are cast to
        /// byte, which keeps only the low eight bits, so 0x105 becomes 0x05.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // The clamp writes back into the caller's array, so after the call Param[2] holds at
            // most 255; an input of 300 becomes 255.
            if (Param[2] > 0xff) Param[2] = 0xff;
            this.Param.CHAN = (byte)Param[2];
            // Clamp, then split: 0x1234 gives ADDH 0x12 and ADDL 0x34, while 0x12345 is first cut
            // to 0xFFFF and gives 0xFF and 0xFF. As with the channel, the caller's array keeps the
            // clamped value.
            if (Param[3] > 0xffff) Param[3] = 0xffff;
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xff);
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
        }
        /// <summary>
        /// Builds the command from the current image: fixed 0xc0, then ADDH, ADDL, the SPED fields
        /// packed by Get_value, CHAN as a whole byte, and the packed OPTION byte. Each call makes a
        /// new array.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] buffer = new byte[6] { 0xc0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHAN, Param.OPTION.Get_value() };
            return buffer;
        }
        /// <summary>
        /// Hands the device bytes to E30_Parameter, which replaces the image fields. Afterwards
        /// every getter reports the device's values rather than those of the last Write_Param.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        /// <summary>
        /// Exact, case-sensitive match on "CN" or "EN". Any other string, null included, returns
        /// null, so callers must cope with a missing text.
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
        /// Follows the same language rule as Get_Freq_String: only "CN" and "EN" give text,
        /// anything else returns null.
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
        /// Lists the five image bytes that follow the 0xc0 header, in command order.
        /// Convert.ToString with base 16 gives lowercase hex and drops leading zeros, so ADDH 0 and
        /// ADDL 5 read as "0x0, 0x5, ...".
        /// </summary>
        public override string Get_Param_Now()
        {
            return ("0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16));
        }
        /// <summary>
        /// Frequency in MHz with one decimal place. CHAN * Freq_step is divided by 1000.0 so the
        /// result is floating point, then Freq_base is added. Channel 23 gives 23*100/1000.0 + 425
        /// = 427.3, shown as "427.3MHz".
        /// </summary>
        public override string Get_Freq_Now()
        {
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }
        /// <summary>
        /// Returns the display text of one field of the image. Address and channel are printed as
        /// decimal numbers; the other fields are looked up in tables by value, so a value past a
        /// table's end throws IndexOutOfRangeException. FEC, IO and Mode need "CN" or "EN" and stay
        /// null otherwise. Reserved1 and Reserved2 always give null for this model.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            string result = null;
            switch (Param)
            {
                // Rejoins the two address bytes: ADDH 0x12 and ADDL 0x34 give 0x1234, shown as
                // "4660".
                case Param_string.Addr: result = Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10); break;
                case Param_string.AirRate: result = Air_Rate_enum[this.Param.SPED.Air_rate]; break;
                case Param_string.Channel: result = Convert.ToString(this.Param.CHAN); break;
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
                // The parity, baud-rate, FEC, IO and fixed-mode tables used in these cases are
                // inherited from Module and are not set by this constructor.
                case Param_string.Parity: result = Uart_Parity_enum[this.Param.SPED.Parity]; break;
                case Param_string.Power: result = PA_Level_enum[this.Param.OPTION.PA_level]; break;
                case Param_string.UartRate: result = Uart_Rate_enum[this.Param.SPED.UART_Baud]; break;
                case Param_string.WOR: result = WOR_enum[this.Param.OPTION.WOR_timing]; break;
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns a short hint about a field rather than its value. Most hints depend only on the
        /// language, but the IO and Parity hints change with the current image. Unknown languages
        /// and the two reserved fields give null.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            string result = null;
            switch (Param)
            {
                // Says "decimal" because Get_Param_String prints the rejoined address in base 10.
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
                // Matches Get_Param_String, which prints CHAN in decimal with Convert.ToString.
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
                    // IO mode 0 is described as open drain and floating; every other value, not
                    // only 1, gets the push-pull text.
                    if (language == "CN")
                    {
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
                        // Parity_Free and Parity_Free2 both count as no parity. A value matching
                        // none of the four constants leaves result null.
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
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
            }
            return result;
        }
    }
}
