/*
 * Adapts a two-byte-address module variant whose power table runs from 10 down to 3 dBm, keeping
 * its settings in one E41_Parameter object. Write_Param fills that object from a ten-entry UInt32
 * array, and Convert_from_Bytes_to_Parameter fills it from a received frame.
 * Convert_from_Parameter_to_Bytes packs it into a six-byte frame, and the Get_ methods turn its
 * fields into display and hint text. Only an exact "CN" or "EN" language produces text; others
 * give null.
 */
using System;

namespace RF_Setting
{
    public class E41T10S2_typedef : Module
    {
        /// <summary>
        /// This is the only state the methods share, so every Get_ result depends on the last
        /// Write_Param or Convert_from_Bytes_to_Parameter call.
        /// </summary>
        E41_Parameter Param = new E41_Parameter();
        /// <summary>
        /// The 0 - 80 channel range in this text matches the 0x50 cap in Write_Param.
        /// </summary>
        string Freq_string_CN = "信道CH:0 - 80  对应频率:425MHz + CH*0.2MHz";
        string Freq_string_EN = "Channel:0 - 80  Frequency:425MHz + CH*0.2MHz";
        string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        string ADDR_string_EN = "Address: 0 - 0xFFFF";
        public E41T10S2_typedef()
        {
            // The preset frame follows the order Convert_from_Parameter_to_Bytes writes: lead
            // byte, ADDH, ADDL, speed, channel, option.
            this.Preset_Param = new byte[6];
            this.Preset_Param[0] = 0xC0;
            this.Preset_Param[1] = 0;
            this.Preset_Param[2] = 0;
            this.Preset_Param[3] = 0b00011000;
            this.Preset_Param[4] = 40;
            this.Preset_Param[5] = 0b00011100;
            this.Air_Rate_enum = new string[4];
            this.Air_Rate_enum[0] = "2000";
            this.Air_Rate_enum[1] = "5000";
            this.Air_Rate_enum[2] = "10000";
            this.Air_Rate_enum[3] = "25000";
            // PA_level indexes this table, so level 0 shows the highest power here, 10dbm, and
            // level 3 the lowest, 3dbm.
            this.PA_Level_enum = new string[4];
            this.PA_Level_enum[0] = "10dbm";
            this.PA_Level_enum[1] = "8dbm";
            this.PA_Level_enum[2] = "6dbm";
            this.PA_Level_enum[3] = "3dbm";
            // WOR_timing is masked to three bits when decoded, so a received value always fits
            // these eight entries.
            this.WOR_enum = new string[8];
            this.WOR_enum[0] = "1S";
            this.WOR_enum[1] = "2S";
            this.WOR_enum[2] = "3S";
            this.WOR_enum[3] = "4S";
            this.WOR_enum[4] = "5S";
            this.WOR_enum[5] = "6S";
            this.WOR_enum[6] = "7S";
            this.WOR_enum[7] = "8S";
            Name = "E41";
            ID = 0x41;
            Additional = 10;
            // Get_Freq_Now divides the step by 1000.0 before adding the base, so Freq_base is in
            // MHz and Freq_step in kHz.
            Freq_base = 425;
            Freq_step = 200;
        }
        /// <summary>
        /// Entry order is baud, parity, channel, address, air rate, power, IO mode, FEC, fixed
        /// mode, WOR, so at least ten entries are needed. Values are only stored here, and each
        /// single-byte value is truncated to its low eight bits.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Caps the channel at 80 and writes that value back into the caller's array.
            if (Param[2] > 0x50) Param[2] = 0x50;
            this.Param.CHAN = (byte)Param[2];
            // An address above 0xFFFF is capped, then split high byte first: 0xABCD gives ADDH
            // 0xAB and ADDL 0xCD.
            if (Param[3] > 0xffff) Param[3] = 0xffff;
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xff);
            // There is no range check here. These fields must fit the bit widths Get_value packs
            // them into and the table sizes Get_Param_String indexes.
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
        }
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // Builds six bytes, fresh on each call, in the order E41_Parameter decodes them.
            byte[] temp = new byte[6];
            temp[0] = 0xc0;
            temp[1] = this.Param.ADDH;
            temp[2] = this.Param.ADDL;
            // The speed byte comes from Get_value: parity 1, baud 3 and air rate 0 give 0x40 |
            // 0x18 = 0x58.
            temp[3] = this.Param.SPED.Get_value();
            temp[4] = this.Param.CHAN;
            // The option byte comes from Get_value: power level 2 with every other field 0 gives
            // 0x02.
            temp[5] = this.Param.OPTION.Get_value();
            return temp;
        }

        /// <summary>
        /// Needs a buffer of at least six bytes, and byte 0 is ignored. Every field is masked, so
        /// any byte values decode without error.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        /// <summary>
        /// The match is ordinal and case-sensitive, so "en" returns null.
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
        /// Prints hex values without leading zeros and without the 0xC0 lead byte; an ADDL of 0x0A
        /// prints as "0xa".
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(this.Param.ADDH, 16)
                + ", " + "0x" + Convert.ToString(this.Param.ADDL, 16)
                + ", " + "0x" + Convert.ToString(this.Param.SPED.Get_value(), 16)
                + ", " + "0x" + Convert.ToString(this.Param.CHAN, 16)
                + ", " + "0x" + Convert.ToString(this.Param.OPTION.Get_value(), 16);
        }
        public override string Get_Freq_Now()
        {
            // Channel 0 gives 0 * 200 / 1000.0 + 425 = 425.0, returned as "425.0MHz"; each further
            // channel adds 0.2 MHz.
            return (this.Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
        }
        /// <summary>
        /// Address and channel become decimal text, and the rest are looked up in a table by stored
        /// value, throwing on out-of-range values. An unknown language makes FEC, IO and Mode
        /// return null.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // ADDH 1 and ADDL 0 give 1 * 0x100 + 0 = 256.
                    return Convert.ToString(this.Param.ADDH * 0x100 + this.Param.ADDL, 10);
                case Param_string.AirRate:
                    return this.Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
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
                    return this.Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    // Power level 1 shows "8dbm" from this class's own table.
                    return this.PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return this.Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    return this.WOR_enum[this.Param.OPTION.WOR_timing];
            }
            return null;
        }
        /// <summary>
        /// Only the IO and Parity hints depend on current fields; an unmatched language or parity
        /// value returns null at the end.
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
                        // Any nonzero IO_mode chooses the push-pull text.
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
                    if (language == "CN") return "透传或定点";
                    else if (language == "EN") return "Open FixedMode or not";
                    break;
                case Param_string.Parity:
                    if (language == "CN")
                    {
                        // Either Parity_Free or Parity_Free2 gives the no-parity text; other
                        // unmatched values break to null.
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
