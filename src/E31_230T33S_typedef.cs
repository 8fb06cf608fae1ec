/*
 * Adapts an E31 radio module to the Module base, using the same six-byte frame shape as the E30T
 * class: a header byte, two address bytes, a SPED byte, a channel byte and an OPTION byte.
 * Write_Param or Convert_from_Bytes_to_Parameter fills the private E31_Parameter, and
 * Convert_from_Parameter_to_Bytes assembles the outgoing frame from it. The Get_ methods render
 * those settings as hex, as a frequency in MHz, or as display text chosen by a "CN" or "EN" key.
 */
using System;

namespace RF_Setting
{
    public class E31_230T33S_typedef : Module
    {
        /// <summary>
        /// Every method below reads or writes this one instance. This constructor does not seed it
        /// from Preset_Param.
        /// </summary>
        private E31_Parameter Param = new E31_Parameter();

        //信道和地址范围
        string Freq_string_CN = "信道CH:0 - 255  对应频率:425MHz + CH*0.1MHz";
        string Freq_string_EN = "Channel:0 - 255  Frequency:425MHz + CH*0.1MHz";
        string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E31_230T33S_typedef()
        {
            // Default frame in the order Convert_from_Parameter_to_Bytes produces. Byte 4 is
            // channel 25, which Get_Freq_Now renders as 230.0 MHz.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;           //0xC0 掉电保存, 0xC2或者0xC3 掉电不保存
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x19;
            Preset_Param[5] = 0x44;
            //
            Air_Rate_enum = new string[8]; //1.2Kbps,2.4Kbps,4.8Kbps,9.6Kbps,19.2Kbps,38.4Kbps,50Kbps,70Kbps
            // Eight labels cover every 3-bit air-rate code. Here each code maps to a distinct
            // rate.
            Air_Rate_enum[0] = "1.2Kbps";
            Air_Rate_enum[1] = "2.4Kbps";
            Air_Rate_enum[2] = "4.8Kbps";
            Air_Rate_enum[3] = "9.6Kbps";
            Air_Rate_enum[4] = "19.2Kbps";
            Air_Rate_enum[5] = "38.4Kbps";
            Air_Rate_enum[6] = "50Kbps";
            Air_Rate_enum[7] = "70Kbps";
            //
            PA_Level_enum = new string[4];//33dBm, 30dBm, 27dBm, 24dBm
            // Four labels, indexed by the 2-bit power code, strongest output first.
            PA_Level_enum[0] = "33dBm";
            PA_Level_enum[1] = "30dBm";
            PA_Level_enum[2] = "27dBm";
            PA_Level_enum[3] = "24dBm";
            //
            WOR_enum = new string[8];   //250ms,500ms,750ms,1000ms,1250ms,1500ms,1750ms,2000ms
            WOR_enum[0] = "250ms";
            WOR_enum[1] = "500ms";
            WOR_enum[2] = "750ms";
            WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms";
            WOR_enum[5] = "1500ms";
            WOR_enum[6] = "1750ms";
            WOR_enum[7] = "2000ms";
            //
            Name = "E31";
            IDname = "E31-230T33S/D";
            ID = 0x31;
            Additional = 33;
            // With base 225.0 and step 200, each channel adds 0.2 in Get_Freq_Now.
            Freq_base = 225.0;
            Freq_step = 200;
        }
        //更新模块参数
        public override void Write_Param(uint[] Param)
        {
            // Uses the same ten-position order as the other module classes: baud, parity, channel,
            // address, air rate, power, IO mode, FEC, fixed mode, WOR. Fields other than channel
            // and address are cast to byte unchecked.
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Values above 255 are clamped in the caller's array itself.
            if (Param[2] > 255) Param[2] = 255;
            this.Param.CHAN = (byte)Param[2];
            if (Param[3] > 65535) Param[3] = 65535;
            // Example: address 0x0102 gives ADDH 0x01 and ADDL 0x02.
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0x00FF);
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
        }
        //将参数转化为发送串口字符串
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] buffer = new byte[6];
            // Only bytes 1 to 5 depend on Param, and the header is fixed.
            buffer[0] = 0xC0; //0xC0 掉电保存, 0xC2或者0xC3 掉电不保存
            buffer[1] = Param.ADDH;
            buffer[2] = Param.ADDL;
            buffer[3] = Param.SPED.Get_value();
            buffer[4] = Param.CHAN;
            buffer[5] = Param.OPTION.Get_value();
            return buffer;
        }
        //将串口字符串进行转化
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // All unpacking is left to E31_Parameter; this class adds no length check on the
            // buffer.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        //得到模块频率信道字段
        public override string Get_Freq_String(string language)        
        {
            // Only the exact keys "CN" and "EN" match. Anything else, including null, returns
            // null.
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
        //得到模块地址字段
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
        //得到当前参数
        public override string Get_Param_Now()
        {
            // Hex without leading zeros, in frame order and without the header byte; for example,
            // CHAN 25 appears as "0x19".
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) +
                ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) +
                ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }
        //得到当前频率
        public override string Get_Freq_Now()
        {
            // Example: CHAN 25 gives 25 * 200 / 1000.0 + 225.0 = 230.0, shown as "230.0MHz", and
            // CHAN 255 gives "276.0MHz".
            return (Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
        }
        //得到参数
        public override string Get_Param_String(Param_string Param, string language)
        {
            // Language-specific cases (FEC, IO, Mode) return null for an unknown key. Parity,
            // Power, UartRate and WOR ignore the language entirely.
            switch (Param)
            {
                case Param_string.Addr:
                    // Shifts ADDH up 8 bits and ORs in ADDL, then prints decimal; 0x01 and 0x02
                    // give "258".
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
                case Param_string.AirRate:
                    return this.Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
                    if (language == "CN") return Convert.ToString(this.FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if (language == "EN") return Convert.ToString(this.FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    else break;
                case Param_string.IO:
                    if (language == "CN") return Convert.ToString(this.IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    else if (language == "EN") return Convert.ToString(this.IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    else break;
                case Param_string.Mode:
                    if (language == "CN") return Convert.ToString(this.Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN") return Convert.ToString(this.Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    else break;
                case Param_string.Parity:
                    return this.Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    // With four labels, a PA_level above 3 throws IndexOutOfRangeException.
                    return this.PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return this.Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    return this.WOR_enum[this.Param.OPTION.WOR_timing];
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
            }
            return null;
        }
        //得到文本框信息
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Returns a per-setting hint. Reserved settings and unrecognised keys reach the final
            // return null.
            switch (Param)
            {
                case Param_string.Addr:
                    if (language == "CN") return "10进制";//10进制
                    else if (language == "EN") return "Decimal Format";//10进制
                    else break;
                case Param_string.AirRate:
                    if (language == "CN") return "数据在空中传输的速率";
                    else if (language == "EN") return "Data rate in the air";
                    else break;
                case Param_string.Channel:
                    if (language == "CN") return "不同信道对应不同频率,10进制";//不同信道对应不同频率,10进制
                    else if (language == "EN") return "Carrier Frequency,Decimal";
                    else break;
                case Param_string.FEC:
                    if (language == "CN") return "前向纠错算法";
                    else if (language == "EN") return "Forward Error Correction";
                    else break;
                case Param_string.IO:
                    if (language == "CN")
                    {
                        // The text depends on the stored IO_mode: zero gives one text and any
                        // other value gives the second.
                        if (this.Param.OPTION.IO_mode == 0) return "开漏,浮空";
                        else return "推挽,上拉";
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0) return "OpenDrain,Floating";
                        else return "PushPull,PullUp";
                    }
                    else break;
                case Param_string.Mode:
                    if (language == "CN") return "透传或定点";
                    else if (language == "EN") return "Open FixedMode or not";
                    else break;
                case Param_string.Parity:
                    if (language == "CN")
                    {
                        // If the stored parity equals none of the four compared Parity_perf
                        // values, control leaves the block and returns null.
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
                    // Without an else on the first if, EN is tested only when CN did not already
                    // return.
                    if (language == "CN") { return "模块发射功率"; }
                    if (language == "EN") { return "RF Output Power"; }
                    else break;
                case Param_string.UartRate:
                    if (language == "CN") { return "串口波特率"; }
                    if (language == "EN") { return "Uart BaudRate"; }
                    else break;
                case Param_string.WOR:
                    if (language == "CN") { return "无线唤醒时间"; }
                    if (language == "EN") { return "Work On Radio Timing"; }
                    else break;
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
            }
            return null;
        }
    }
}
