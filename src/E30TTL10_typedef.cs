/*
 * Describes a lower-power variant of the module in E30TTL100_typedef. It shares that class's frame
 * layout, preset, channel plan and most tables; only the PA level labels and Additional differ.
 * This file also defines the E30 register model used by both variants. E30_SPED_typedef and
 * E30_OPTION_typedef each pack their fields into one byte through Get_value, and E30_Parameter
 * unpacks a read-back frame into them with masks that mirror those shifts. Data flows from
 * Write_Param or a read-back buffer into E30_Parameter, then out through
 * Convert_from_Parameter_to_Bytes and the string getters.
 */
using System;

namespace RF_Setting
{
    public class E30TTL10_typedef : Module
    {
        /// <summary>
        /// Holds the current fields, which start all zero. Until a write or read-back, the getters
        /// show address 0 and channel 0, which is 425.0MHz.
        /// </summary>
        private E30_Parameter Param = new E30_Parameter();
        private string Freq_string_CN = "信道CH:0 - 255  对应频率:425MHz + CH*0.1MHz";
        private string Freq_string_EN = "Channel:0 - 255  Frequency:425MHz + CH*0.1MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        public E30TTL10_typedef()
        {
            // Frame order is head byte, ADDH, ADDL, SPED, CHAN, OPTION, the same order
            // Convert_from_Parameter_to_Bytes and E30_Parameter use. 0x18 packs baud 3 into bits
            // 5-3 of SPED, 0x50 is channel 80 or 433.0MHz, and 0x44 sets the IO mode bit 6 and the
            // FEC bit 2.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x50;
            Preset_Param[5] = 0x44;
            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "1Kbps";
            Air_Rate_enum[1] = "2Kbps";
            Air_Rate_enum[2] = "5Kbps";
            Air_Rate_enum[3] = "8Kbps";
            Air_Rate_enum[4] = "10Kbps";
            Air_Rate_enum[5] = "15Kbps";
            Air_Rate_enum[6] = "20Kbps";
            Air_Rate_enum[7] = "25Kbps";
            // Indexed by the two-bit PA_level, where 0 is the strongest setting in this table,
            // 10dBm.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "10dBm";
            PA_Level_enum[1] = "9dBm";
            PA_Level_enum[2] = "8dBm";
            PA_Level_enum[3] = "7dBm";
            WOR_enum = new string[8];
            WOR_enum[0] = "250ms";
            WOR_enum[1] = "500ms";
            WOR_enum[2] = "750ms";
            WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms";
            WOR_enum[5] = "1500ms";
            WOR_enum[6] = "1750ms";
            WOR_enum[7] = "2000ms";
            // Name and ID match E30TTL100_typedef; Additional is the only identity value here that
            // differs.
            Name = "E30";
            ID = 0x30;
            Additional = 10;
            Freq_base = 425;
            Freq_step = 100;
        }

        /// <summary>
        /// Reads a ten-element array by fixed position: 0 baud, 1 parity, 2 channel, 3 address, 4
        /// air rate, 5 PA, 6 IO, 7 FEC, 8 fixed mode, 9 WOR. Channel and address are clamped in
        /// place, so the caller's array holds the clamped values afterwards. The rest are truncated
        /// to byte and must fit their bit fields, since Get_value ORs them in unmasked.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            if (Param[2] > 0xFF) Param[2] = 0xFF;
            this.Param.CHAN = (byte)Param[2];
            // Splits the 16-bit address into a high and a low byte: 0xABCD gives ADDH 0xAB and
            // ADDL 0xCD.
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
        /// <summary>
        /// Returns a new array on each call, with the SPED and OPTION bytes packed from the current
        /// fields at call time.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] temp = new byte[6];

            temp[0] = 0xC0;
            temp[1] = this.Param.ADDH;
            temp[2] = this.Param.ADDL;
            temp[3] = this.Param.SPED.Get_value();
            temp[4] = this.Param.CHAN;
            temp[5] = this.Param.OPTION.Get_value();

            return temp;
        }
        /// <summary>
        /// Delegates to E30_Parameter, which needs at least six bytes and never reads buffer[0].
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }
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
        /// Hex of ADDH, ADDL, SPED, CHAN and OPTION, each without padding, so 0x05 prints as 0x5.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(this.Param.ADDH, 16) +
                   ", 0x" + Convert.ToString(this.Param.ADDL, 16) +
                   ", 0x" + Convert.ToString(this.Param.SPED.Get_value(), 16) +
                   ", 0x" + Convert.ToString(this.Param.CHAN, 16) +
                   ", 0x" + Convert.ToString(this.Param.OPTION.Get_value(), 16);
        }
        /// <summary>
        /// Channel 255 gives 255 * 100 / 1000.0 + 425 = 450.5, printed as 450.5MHz.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return (this.Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
        }
        /// <summary>
        /// Maps a field to its display text by indexing a table with the stored value; the tables
        /// inherited from Module are indexed the same way. Returns null for reserved fields, and
        /// for FEC, IO or Mode when the language is neither CN nor EN.
        /// </summary>
        public override string Get_Param_String(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    // ADDH 0xFF with ADDL 0xFF gives 65535, the top of the range in
                    // ADDR_string_EN.
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
                case Module.Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Module.Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Module.Param_string.FEC:
                    if (language == "CN") return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if (language == "EN") return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    break;
                case Module.Param_string.IO:
                    if (language == "CN") return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    else if (language == "EN") return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Module.Param_string.Mode:
                    if (language == "CN") return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN") return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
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
                    break;
                default:
                    break;
            }

            return null;
        }
        /// <summary>
        /// Help text for a field. Most cases are fixed per language, but IO and Parity depend on
        /// the current value; an unknown language or an unmatched parity code returns null.
        /// </summary>
        public override string Get_Param_TXB(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    if (language == "CN") return "10进制";
                    else if (language == "EN") return "Decimal Format";                    
                    break;
                case Module.Param_string.AirRate:
                    if (language == "CN") return "数据在空中传输的速率";
                    else if (language == "EN") return "Data rate in the air";
                    break;
                case Module.Param_string.Channel:
                    if (language == "CN") return "不同信道对应不同频率,10进制";
                    else if (language == "EN") return "Carrier Frequency,Decimal";
                    break;
                case Module.Param_string.FEC:
                    if (language == "CN") return "前向纠错算法";
                    else if (language == "EN") return "Forward Error Correction";
                    break;
                case Module.Param_string.IO:
                    if (language == "CN")
                    {
                        // IO mode 0 selects the open-drain text; every other value, not only 1,
                        // selects push-pull.
                        if (this.Param.OPTION.IO_mode == 0) { return "开漏,浮空"; }
                        else { return "推挽,上拉"; }
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0) { return "OpenDrain,Floating"; }
                        else { return "PushPull,PullUp"; }
                    }
                    break;
                case Module.Param_string.Mode:
                    if (language == "CN") return "透传或定点";
                    else if (language == "EN") return "Open FixedMode or not";
                    break;
                case Module.Param_string.Parity:
                    if (language == "CN")
                    {
                        // Parity is compared against the Parity_perf codes of SPED_typedef, where
                        // two different codes both mean no parity.
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2) { return "无奇偶校验"; }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd) { return "奇校验"; }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even) { return "偶校验"; }
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2) { return "None Parity"; }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd) { return "Odd Parity"; }
                        else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even) { return "Even Parity"; }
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
                    break;
                default:
                    break;
            }

            return null;
        }
    }



    /// <summary>
    /// Packs the SPED byte with parity in bits 7-6, UART baud in bits 5-3 and air rate in bits 2-0.
    /// </summary>
    public class E30_SPED_typedef
    {
        public byte Parity;     //奇偶校验，默认00
        public byte UART_Baud;  //串口波特率，默认011
        public byte Air_rate;   //空中速率
        public byte Get_value()
        {
            // Nothing is masked here, so each field must already fit its width, and the byte cast
            // keeps only bits 7-0. Parity 0, baud 3 and air rate 0 give 3 << 3 = 0x18.
            return (byte)(0b00000000 | this.Parity << 6 | this.UART_Baud << 3 | this.Air_rate);
        }
    }
    /// <summary>
    /// Packs the OPTION byte with fixed mode in bit 7, IO mode in bit 6, WOR in bits 5-3, FEC in
    /// bit 2 and PA level in bits 1-0.
    /// </summary>
    public class E30_OPTION_typedef
    {
        public byte Fixed_enable;  //透传或定点模式，默认0
        public byte IO_mode;       //上拉下拉模式，默认1
        public byte WOR_timing;    //WOR定时时间，默认000
        public byte FEC_enable;    //FEC开关，默认1
        public byte PA_level;      //发射功率，默认00
        public byte Get_value()
        {
            // IO mode 1 and FEC 1 with the rest at 0 give 0x40 | 0x04 = 0x44, the preset OPTION
            // byte.
            return (byte)(0b00000000 | this.Fixed_enable << 7 | this.IO_mode << 6 | this.WOR_timing << 3 | this.FEC_enable << 2 | this.PA_level);
        }
    }
    /// <summary>
    /// Register model for one frame. SPED and OPTION are created once and changed in place by both
    /// write paths.
    /// </summary>
    public class E30_Parameter
    {
        public E30_SPED_typedef SPED = new E30_SPED_typedef();
        public E30_OPTION_typedef OPTION = new E30_OPTION_typedef();
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;

        /// <summary>
        /// Reverses the Get_value packers: each mask picks exactly the bits its field was shifted
        /// into, so decoding then encoding returns bytes 1-5 unchanged. Needs at least six bytes
        /// and does not read buffer[0].
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.ADDH = buffer[1];
            this.ADDL = buffer[2];
            // 0xD8 splits into parity 3, baud 3 and air rate 0.
            this.SPED.Parity = (byte)((buffer[3] & 0b11000000) >> 6);
            this.SPED.UART_Baud = (byte)((buffer[3] & 0b00111000) >> 3);
            this.SPED.Air_rate = (byte)(buffer[3] & 0b00000111);
            this.CHAN = buffer[4];
            this.OPTION.Fixed_enable = (byte)((buffer[5] & 0b10000000) >> 7);
            this.OPTION.IO_mode = (byte)((buffer[5] & 0b01000000) >> 6);
            this.OPTION.WOR_timing = (byte)((buffer[5] & 0b00111000) >> 3);
            this.OPTION.FEC_enable = (byte)((buffer[5] & 0b00000100) >> 2);
            this.OPTION.PA_level = (byte)(buffer[5] & 0b00000011);
        }
    }
}
