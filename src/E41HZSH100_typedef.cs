/*
 * Adapts a module variant with a four-byte address to the shared Module interface, keeping every
 * current setting in one parameter object. Write_Param fills that object from a ten-entry UInt32
 * array. Convert_from_Parameter_to_Bytes packs it into an eight-byte frame, and
 * Convert_from_Bytes_to_Parameter refills it from a received buffer. The Get_ methods only read
 * the object, so they show whichever writer ran last. Language arguments must equal "CN" or "EN"
 * exactly; anything else yields null.
 */
using System;

namespace RF_Setting
{
    public class E41HZSH100_typedef:Module
    {
        /// <summary>
        /// Shared by every method below: Write_Param and Convert_from_Bytes_to_Parameter write it,
        /// and the rest only read it.
        /// </summary>
        E41HZSH_Parameter Param = new E41HZSH_Parameter();
        /// <summary>
        /// The 0 - 80 channel range in this text matches the 0x50 cap in Write_Param.
        /// </summary>
        string Freq_string_CN = "信道CH:0 - 80  对应频率:425MHz + CH*0.2MHz";
        string Freq_string_EN = "Channel:0 - 80  Frequency:425MHz + CH*0.2MHz";
        string ADDR_string_CN = "地址AD: 0 - 0xFFFFFFFF";
        string ADDR_string_EN = "Address: 0 - 0xFFFFFFFF";
        /// <summary>
        /// Fills the tables that Get_Param_String indexes with stored field values, so Air_rate and
        /// PA_level must stay 0 to 3 and WOR_timing 0 to 7. A larger value throws
        /// IndexOutOfRangeException at lookup, not when it is written.
        /// </summary>
        public E41HZSH100_typedef()
        {
            // Uses the same eight-byte order that Convert_from_Parameter_to_Bytes builds: leading
            // byte, four address bytes, speed byte, channel, option byte.
            this.Preset_Param = new byte[8];
            this.Preset_Param[0] = 0xC0;
            this.Preset_Param[1] = 0;
            this.Preset_Param[2] = 0;
            this.Preset_Param[3] = 0;
            this.Preset_Param[4] = 0;
            this.Preset_Param[5] = 0b00011000;
            this.Preset_Param[6] = 40;
            this.Preset_Param[7] = 0b00011100;
            this.Air_Rate_enum = new string[4];
            this.Air_Rate_enum[0] = "2000";
            this.Air_Rate_enum[1] = "5000";
            this.Air_Rate_enum[2] = "10000";
            this.Air_Rate_enum[3] = "25000";
            this.PA_Level_enum = new string[4];
            this.PA_Level_enum[0] = "20dbm";
            this.PA_Level_enum[1] = "16dbm";
            this.PA_Level_enum[2] = "13dbm";
            this.PA_Level_enum[3] = "10dbm";
            this.WOR_enum = new string[8];
            this.WOR_enum[0] = "1S";
            this.WOR_enum[1] = "2S";
            this.WOR_enum[2] = "3S";
            this.WOR_enum[3] = "4S";
            this.WOR_enum[4] = "5S";
            // Indexes 5 and 6 are sub-second intervals, so the table is not sorted by duration;
            // the stored WOR_timing is the index, not a time.
            this.WOR_enum[5] = "250mS";
            this.WOR_enum[6] = "500mS";
            this.WOR_enum[7] = "8S";

            Name = "E41";
            ID = 0x41;
            Additional = 21;
            Freq_base = 425;
            Freq_step = 200;
        }
        /// <summary>
        /// Copies UI values into Param by position: 0 baud, 1 parity, 2 channel, 3 address, 4 air
        /// rate, 5 power, 6 IO mode, 7 FEC, 8 fixed mode, 9 WOR, so the array needs at least ten
        /// entries. Casting to byte keeps only the low eight bits, so 300 becomes 44.
        /// </summary>
        public override void Write_Param(UInt32 [] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Caps the channel at 80 and writes the capped value back into the caller's array, so
            // the caller's copy changes too. A channel of 95 becomes 80, the top of the range at
            // 425 + 80 * 0.2 = 441 MHz.
            if (Param[2] > 0x50) Param[2] = 0x50;
            this.Param.CHAN = (byte)Param[2];
            if (Param[3] > 0xffFFffFF) Param[3] = 0xffFFffFF;
            // Splits the address high byte first: 0x12345678 gives ADD0 0x12, ADD1 0x34, ADD2 0x56
            // and ADD3 0x78. The top byte needs no mask, because a UInt32 shifted right by 24 has
            // only eight bits left.
            this.Param.ADD0 = (byte)(Param[3] >> 24);
            this.Param.ADD1 = (byte)((Param[3] >> 16) & 0xff);
            this.Param.ADD2 = (byte)((Param[3] >> 8) & 0xff);
            this.Param.ADD3 = (byte)(Param[3] & 0xff);
            // These fields get no range check; each must fit its bit field in the packed bytes and
            // the size of its display table.
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
        }
        /// <summary>
        /// Returns a new array on each call, so the caller may change it without touching Param.
        /// The address bytes go out ADD0 first, matching the split in Write_Param.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] temp=new byte[8];
            // Fixed leading byte, the same value as Preset_Param[0].
            temp[0] = 0xc0;
            temp[1] = this.Param.ADD0;
            temp[2] = this.Param.ADD1;
            temp[3] = this.Param.ADD2;
            temp[4] = this.Param.ADD3;
            temp[5] = this.Param.SPED.Get_value();
            temp[6] = this.Param.CHAN;
            temp[7] = this.Param.OPTION.Get_value();
            return temp;
        }

        /// <summary>
        /// Decoding is left wholly to the parameter object, so buffer length and layout rules are
        /// set by its decoder.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        /// <summary>
        /// String == is ordinal and case-sensitive, so "cn" or a null language returns null.
        /// </summary>
        public override string Get_Freq_String(string language)
        {
            if(language=="CN")
            {
                return Freq_string_CN;
            }
            else if(language=="EN")
            {
                return Freq_string_EN;
            }
            else return null;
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
            else return null;
        }
        /// <summary>
        /// Prints the frame bytes after the leading 0xC0 as lowercase hex without zero padding: an
        /// ADD0 of 5 shows as "0x5" and channel 40 as "0x28". Speed and option bytes are repacked
        /// through Get_value, so they match what Convert_from_Parameter_to_Bytes sends.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(this.Param.ADD0, 16)
                + ", " + "0x" + Convert.ToString(this.Param.ADD1, 16)
                + ", " + "0x" + Convert.ToString(this.Param.ADD2, 16)
                + ", " + "0x" + Convert.ToString(this.Param.ADD3, 16)
                + ", " + "0x" + Convert.ToString(this.Param.SPED.Get_value(), 16)
                + ", " + "0x" + Convert.ToString(this.Param.CHAN, 16)
                + ", " + "0x" + Convert.ToString(this.Param.OPTION.Get_value(), 16);
        }
        /// <summary>
        /// Multiplies channel by step, divides by 1000.0, adds the base and prints one decimal:
        /// channel 10 gives 10 * 200 / 1000.0 + 425 = 427.0, returned as "427.0MHz". The double
        /// literal keeps the fraction, which integer division would drop.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return (this.Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
        }
        /// <summary>
        /// Address and channel are formatted as decimal numbers; every other field indexes a string
        /// table with its stored value, so an out-of-range value throws instead of returning text.
        /// Language matters only for FEC, IO and Mode, where an unknown language reaches break and
        /// the method yields null.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch(Param)
            {
                case Param_string.Addr:
                    // Address is shown in decimal, as the Addr hint text says. ADD0 * 0x1000000 is
                    // computed as uint, so an ADD0 of 0x80 or above stays positive.
                    return Convert.ToString(this.Param.ADD0*0x1000000u+this.Param.ADD1*0x10000u+this.Param.ADD2*0x100u+this.Param.ADD3, 10);
                case Param_string.AirRate:
                    return this.Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
                    if (language == "CN")return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if (language == "EN") return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    break;
                case Param_string.IO:
                    if (language == "CN")return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    else if (language == "EN") return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Param_string.Mode:
                    if (language == "CN")return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN") return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                case Param_string.Parity:
                    // Uart_Parity_enum and Uart_Rate_enum are not set in this constructor; they
                    // are inherited from Module.
                    return this.Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return this.PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return this.Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    return this.WOR_enum[this.Param.OPTION.WOR_timing];
            }
            return null;
        } 
        /// <summary>
        /// Most cases return fixed hint text, while IO and Parity pick theirs from the current
        /// field value. An unknown language, or a parity value matching none of the compared
        /// values, falls through to return null.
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
                    if (language == "CN")
                    {
                        // Only zero gives the open-drain text; any nonzero IO_mode, including
                        // values above 1 stored by Write_Param, gives push-pull.
                        if(this.Param.OPTION.IO_mode==0)
                        {
                            return "开漏,浮空";
                        }
                        else
                        {
                            return "推挽,上拉";
                        }
                    }
                    else if (language == "EN") { 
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
                    if (language == "CN") return "透传或定点";
                    else if (language == "EN") return "Open FixedMode or not";
                    break;
                case Param_string.Parity:
                    if (language == "CN") {
                        // Parity_Free and Parity_Free2 both give the no-parity text. A value equal
                        // to none of the three compared values leaves the chain, and the case
                        // breaks to null.
                        if(this.Param.SPED.Parity==(uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity==(uint)SPED_typedef.Parity_perf.Parity_Free2)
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
                    if(language=="CN")
                    {
                        return "模块发射功率";
                    }
                    else if(language=="EN")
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
