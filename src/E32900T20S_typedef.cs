/*
 * Models the six-byte configuration frame of an E32 module in the 862 MHz band.
 * E32_900_SPED_typedef and E32_900_OPTION_typedef each pack fields into one byte, and
 * E32_900_Parameter holds the address, the channel and both groups, unpacking a received frame.
 * E32900T20S_typedef wraps it for the Module base: Write_Param or Convert_from_Bytes_to_Parameter
 * fill the private Param, Convert_from_Parameter_to_Bytes emits the frame, and the Get_ methods
 * turn Param into hex, a frequency or "CN"/"EN" display text.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// E32-900T20S模块的串口参数
    /// </summary>
    public class E32_900_SPED_typedef
    {
        public byte Parity;     //校验位
        public byte UART_Baud;  //值0-7分别对应9600,1200,2400,4800,9600,19200,38400,57600
        public byte Air_rate;   //值0-7分别对应300,1200,2400,4800,9600,19200,19200,19200

        //得到SPED的参数值
        public byte Get_value()
        {
            // Bits 7-6 Parity, 5-3 UART_Baud, 2-0 Air_rate, without masking. Example: 0, 3 and 2
            // give 0x18 | 0x02 = 0x1A, the preset SPED byte.
            return (byte)(Parity << 6 | UART_Baud << 3 | Air_rate);
        }
    }
    public class E32_900_OPTION_typedef
    {
        public byte Fixed_enable;   //0 代表透传模式，1 代表定点模式
        public byte IO_mode;        //默认为0，代表开漏和浮空上拉，1 代表推挽和无
        public byte WOR_timing;     //值0-7对应250ms,500ms,750ms,1000ms,1250ms,1500ms,1750ms,2000ms
        public byte FEC_enable;     //0 代表FEC关闭传输；1 代表FEC开启传输
        public byte PA_level;       //值0-3对应20dbm,17dbm,14dbm,10dbm

        public byte Get_value()
        {
            // Bit 7 Fixed_enable, bit 6 IO_mode, bits 5-3 WOR_timing, bit 2 FEC_enable, bits 1-0
            // PA_level. An out-of-range value is not masked and corrupts the neighbouring bits.
            return (byte)(Fixed_enable << 7 | IO_mode << 6 | WOR_timing << 3 | FEC_enable << 2 | PA_level);
        }
    }
    public class E32_900_Parameter
    {
        public byte ADDH;   //ADDH，默认0x00，地址高八位
        public byte ADDL;   //ADDL，默认0x00，地址低八位
        /// <summary>
        /// Get_Freq_Now uses base 862.0 and a step of 1000/1000 = 1, so the default channel 6 gives
        /// 868.0.
        /// </summary>
        public byte CHAN;   //CHAN，默认0x06，信道值， 频率=862MHz + CHAN * 1 MHz
        //SPED，默认0x1A
        //OPTION，默认0x44
        public E32_900_SPED_typedef SPED = new E32_900_SPED_typedef();
        public E32_900_OPTION_typedef OPTION = new E32_900_OPTION_typedef();

        /// <summary>
        /// Expects at least six bytes laid out as Convert_from_Parameter_to_Bytes writes them, and
        /// ignores byte 0. Each line reverses one Get_value field; for example, 0x1A in byte 3
        /// yields Parity 0, UART_Baud 3 and Air_rate 2.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            //buffer0内部固定为0xC0，从buffer第1位起，
            ADDH = buffer[1];
            ADDL = buffer[2];
            SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            SPED.Air_rate = (byte)(buffer[3] & 0x07);
            CHAN = buffer[4];
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            OPTION.WOR_timing = (byte)((buffer[5] >> 3) & 0x07);
            OPTION.FEC_enable = (byte)((buffer[5] >> 2) & 0x01);
            OPTION.PA_level = (byte)(buffer[5] & 0x03);
        }
    }
    public class E32900T20S_typedef : Module
    {
        /// <summary>
        /// Every method of this class reads or writes this instance. Its fields start at zero and
        /// are not copied from Preset_Param.
        /// </summary>
        private E32_900_Parameter Param = new E32_900_Parameter();

        //信道和地址范围
        string Freq_string_CN = "信道CH:0 - 31  对应频率:862MHz + CH*1MHz";
        string Freq_string_EN = "Channel:0 - 31  Frequency:862MHz + CH*1MHz";
        string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E32900T20S_typedef()
        {
            // Bytes 3 to 5 of this default frame match the Get_value examples above and the
            // channel-6 frequency example.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;           //0xC0 掉电保存, 0xC2或者0xC3 掉电不保存
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x1A;
            Preset_Param[4] = 0x06;
            Preset_Param[5] = 0x44;
            //
            Air_Rate_enum = new string[8]; //300, 1200, 2400, 4800, 9600, 19200, 19200, 19200
            // The 3-bit Air_rate indexes this array, so all eight codes need a label even where
            // codes 5 to 7 repeat.
            Air_Rate_enum[0] = "300";
            Air_Rate_enum[1] = "1200";
            Air_Rate_enum[2] = "2400";
            Air_Rate_enum[3] = "4800";
            Air_Rate_enum[4] = "9600";
            Air_Rate_enum[5] = "19200";
            Air_Rate_enum[6] = "19200";
            Air_Rate_enum[7] = "19200";
            //
            PA_Level_enum = new string[4]; //20dBm, 17dBm, 14dBm, 10dBm
            // The 2-bit PA_level indexes this array, so it holds four entries.
            PA_Level_enum[0] = "20dBm";
            PA_Level_enum[1] = "17dBm";
            PA_Level_enum[2] = "14dBm";
            PA_Level_enum[3] = "10dBm";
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
            Name = "E32";
            // This constructor sets D_ID and CenterFreq rather than ID, and those Module members
            // keep whatever values the base gives them otherwise.
            D_ID = 0x45;
            IDname = "E32-900T20S/D";
            Additional = 20;
            CenterFreq = 0x0B;
            // Get_Freq_Now divides Freq_step 1000 by 1000, giving 1 per channel.
            Freq_base = 862.0;
            Freq_step = 1000;
        }

        //更新模块参数
        public override void Write_Param(uint[] Param)
        {
            // Reads ten positions in the same order as the other module classes. Only positions 2
            // and 3 are bounded; the others must already fit their bit widths.
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // The channel is capped at 69, written back into the caller's array; for example, an
            // input of 100 leaves 69 there and in CHAN.
            if (Param[2] > 69) Param[2] = 69;
            this.Param.CHAN = (byte)Param[2];
            if (Param[3] > 65535) Param[3] = 65535;
            // Address 0xFFFF, the cap, gives ADDH 0xFF and ADDL 0xFF.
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
            // The header is fixed, and the following five bytes are in the order E32_900_Parameter
            // decodes them.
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
            // Overwrites every field of Param from the buffer.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        //得到提示字符串
        public override string Get_Freq_String(string language)
        {
            // Exact, case-sensitive keys; any other language, or null, yields null.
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
        //得到地址字符串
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
        //得到参数
        public override string Get_Param_Now()
        {
            // Example: the preset values would print "0x0, 0x0, 0x1a, 0x6, 0x44", because base-16
            // output is lowercase and unpadded.
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) +
                ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) +
                ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }
        //得到参数
        public override string Get_Freq_Now()
        {
            // Example: CHAN 6 gives 6 * 1000 / 1000.0 + 862.0 = 868.0, shown as "868.0MHz". The
            // cap of 69 reaches 931.0.
            return (Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
        }
        //得到参数
        public override string Get_Param_String(Param_string Param, string language)
        {
            // Air rate, parity, power, baud and WOR ignore language. FEC, IO and Mode choose a CN
            // or EN array and return null for other keys.
            switch (Param)
            {
                case Param_string.Addr:
                    // Example: ADDH 0xFF and ADDL 0xFF give "65535".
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
                    // PA_Level_enum has four entries, so a PA_level above 3 throws
                    // IndexOutOfRangeException.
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
            // Builds text-box hints. Most are fixed per language, while IO and Parity depend on
            // the current Param values.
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
                    else if (language == "EN") return "Carrier Frequency,Decimal";//不同信道对应不同频率,10进制
                    else break;
                case Param_string.FEC:
                    if (language == "CN") return "前向纠错算法";
                    else if (language == "EN") return "Forward Error Correction";
                    else break;
                case Param_string.IO:
                    if (language == "CN")
                    {
                        // Zero selects the first description, and any non-zero IO_mode selects the
                        // second.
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
                        // Two Parity_perf members share the no-parity text. A stored value
                        // matching none of the compared members exits to the break and returns
                        // null.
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
                    // The missing else does not change the result, because the EN test is reached
                    // only if CN did not return.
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
            // Reached for the reserved settings, unknown language keys and unmatched parity
            // values.
            return null;
        }

    }
}
