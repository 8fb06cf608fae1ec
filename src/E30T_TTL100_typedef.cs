/*
 * Models the six-byte configuration frame of an E30T radio module. E30T_SPED_typedef and
 * E30T_OPTION_typedef each pack small fields into one byte, E30T_Parameter holds the address, the
 * channel and those two groups, and E30T_TTL100_typedef adapts it all to the Module base. Settings
 * arrive from UI values through Write_Param or from a frame read back through
 * Convert_from_Bytes_to_Parameter, and both fill the same private Param.
 * Convert_from_Parameter_to_Bytes builds the outgoing frame from Param. The Get_ methods render
 * Param as hex, as a frequency, or as display text chosen by a "CN" or "EN" key.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// E30T模块的串口参数
    /// </summary>
    public class E30T_SPED_typedef
    {
        public byte Parity;     //校验位
        public byte UART_Baud;  //值0-7分别对应9600,1200,2400,4800,9600,19200,38400,57600
        public byte Air_rate;   //值0-7分别对应1K,1K,1K,10K,10K,25K,25K,25K

        //得到SPED的参数值
        public byte Get_value()
        {
            // Fields land in bits 7-6, 5-3 and 2-0, so Parity must fit in 2 bits and the other two
            // in 3 bits. Nothing is masked, so extra bits spill into the neighbouring field.
            // Example: Parity 0, UART_Baud 3 and Air_rate 0 give 3 << 3 = 0x18, the preset SPED
            // byte.
            return (byte)(Parity << 6 | UART_Baud << 3 | Air_rate);
        }
    }
    /// <summary>
    /// E30T模块的可选参数
    /// </summary>
    public class E30T_OPTION_typedef
    {
        public byte Fixed_enable;   //0 代表透传模式，1 代表定点模式
        public byte IO_mode;        //默认为0，代表开漏和浮空上拉，1 代表推挽和无
        public byte WOR_timing;     //值0-7对应250ms,500ms,750ms,1000ms,1250ms,1500ms,1750ms,2000ms
        public byte FEC_enable;     //0 代表FEC关闭传输；1 代表FEC开启传输
        public byte PA_level;       //值0-3对应20dbm,17dbm,14dbm,10dbm

        public byte Get_value()
        {
            // The layout is bit 7 Fixed_enable, bit 6 IO_mode, bits 5-3 WOR_timing, bit 2
            // FEC_enable and bits 1-0 PA_level, with no masking. Example: IO_mode 1 and FEC_enable
            // 1 with the rest 0 give 0x40 | 0x04 = 0x44, the preset OPTION byte.
            return (byte)(Fixed_enable << 7 | IO_mode << 6 | WOR_timing << 3 | FEC_enable << 2 | PA_level);
        }
    }
    /// <summary>
    /// E30T模块的串口参数定义
    /// </summary>
    public class E30T_Parameter
    {
        public byte ADDH;   //ADDH，默认0x00，地址高八位
        public byte ADDL;   //ADDL，默认0x00，地址低八位
        public byte CHAN;   //CHAN，默认0x5C，信道值， 频率=410MHz + CHAN * 0.25 MHz
        //SPED，默认0x18
        //OPTION，默认0x44
        public E30T_SPED_typedef SPED = new E30T_SPED_typedef();
        public E30T_OPTION_typedef OPTION = new E30T_OPTION_typedef();

        /// <summary>
        /// Reads the frame in the order Convert_from_Parameter_to_Bytes writes it: byte 0 is
        /// skipped, 1 and 2 are the address, 3 is SPED, 4 is CHAN and 5 is OPTION. The buffer needs
        /// at least six bytes or indexing throws. Each shift-and-mask reverses a Get_value layout,
        /// so 0x44 in byte 5 yields IO_mode 1, FEC_enable 1 and zeros elsewhere.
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

    public class E30T_TTL100_typedef : Module
    {
        /// <summary>
        /// Every method below reads or writes this one instance. Its byte fields start at zero and
        /// are not seeded from Preset_Param, so they stay zero until Write_Param or
        /// Convert_from_Bytes_to_Parameter runs.
        /// </summary>
        private E30T_Parameter Param = new E30T_Parameter();

        //信道和地址范围
        string Freq_string_CN = "信道CH:0 - 255  对应频率:425MHz + CH*0.1MHz";
        string Freq_string_EN = "Channel:0 - 255  Frequency:425MHz + CH*0.1MHz";
        string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E30T_TTL100_typedef()
        {
            // The default frame uses the byte order Convert_from_Parameter_to_Bytes produces.
            // Bytes 3 and 5 decode to the SPED and OPTION examples above, and byte 4 is channel
            // 92.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;           //0xC0 掉电保存, 0xC2或者0xC3 掉电不保存
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x5C;
            Preset_Param[5] = 0x44;
            //
            Air_Rate_enum = new string[8]; //1Kbps,1Kbps,1Kbps,10Kbps,10Kbps,25Kbps,25Kbps,25Kbps
            // The 3-bit Air_rate field indexes this array directly, so all eight slots must exist
            // even where codes share a label.
            Air_Rate_enum[0] = "1Kbps";
            Air_Rate_enum[1] = "1Kbps";
            Air_Rate_enum[2] = "1Kbps";
            Air_Rate_enum[3] = "10Kbps";
            Air_Rate_enum[4] = "10Kbps";
            Air_Rate_enum[5] = "25Kbps";
            Air_Rate_enum[6] = "25Kbps";
            Air_Rate_enum[7] = "25Kbps";
            //
            PA_Level_enum = new string[4]; //20dBm, 17dBm, 14dBm, 10dBm
            // The 2-bit PA_level indexes this array, so it holds exactly four entries.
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
            Name = "E30T";
            ID = 0x30;
            Additional = 20;
            // Get_Freq_Now divides Freq_step by 1000 before adding it to Freq_base, so 250 means
            // 0.25 per channel.
            Freq_base = 410.0;
            Freq_step = 250;
            IDname = "E30T-433T20S/D";
        }
        //更新模块参数
        public override void Write_Param(uint[] Param)
        {
            // Values are read by position: 0 baud, 1 parity, 2 channel, 3 address, 4 air rate, 5
            // power, 6 IO mode, 7 FEC, 8 fixed mode, 9 WOR, so the array needs ten entries. Only
            // the channel and the address are bounded here. The rest are cast straight to byte and
            // must already fit their bit widths before Get_value packs them.
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // The clamp writes into the caller's array, so after the call the caller sees 255 in
            // place of any larger channel.
            if (Param[2] > 255) Param[2] = 255;
            this.Param.CHAN = (byte)Param[2];
            if (Param[3] > 65535) Param[3] = 65535;
            // Splits the 16-bit address into two bytes; for example, 0x1234 gives ADDH 0x12 and
            // ADDL 0x34. The clamp above keeps the value within 16 bits, so the shift loses
            // nothing.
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
            // The header byte is a constant, and only bytes 1 to 5 come from Param.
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
            // Every field of Param is overwritten from the buffer.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        //得到频率,信道提示字段
        public override string Get_Freq_String(string language)        //得到频率,信道提示字段
        {
            // The key is compared exactly and is case-sensitive. Any other value, including null,
            // returns null.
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
        //得到地址选值范围字符串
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
        //得到当前参数值序列
        public override string Get_Param_Now()
        {
            // Lists ADDH, ADDL, SPED, CHAN and OPTION in frame order, without the header byte.
            // Base-16 Convert.ToString drops leading zeros and uses lowercase, so preset values
            // would print "0x0, 0x0, 0x18, 0x5c, 0x44".
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) +
                ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) +
                ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }
        //得到当前频率参数
        public override string Get_Freq_Now()
        {
            // Example: CHAN 92 gives 92 * 250 / 1000.0 + 410.0 = 433.0, formatted to one decimal
            // as "433.0MHz".
            return (Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
        }
        //得到String格式的参数
        public override string Get_Param_String(Param_string Param, string language)
        {
            // Most cases index a label array with the stored field value. FEC, IO and Mode pick a
            // CN or EN array. An unknown key in those cases, and both reserved cases, fall through
            // to return null.
            switch (Param)
            {
                case Param_string.Addr:
                    // Rejoins the two bytes and prints the result in decimal; for example, ADDH
                    // 0x12 and ADDL 0x34 give "4660".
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
                    return this.PA_Level_enum[this.Param.OPTION.PA_level] ;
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

        //得到文本框提示信息
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Returns hint text for a setting's text box. Only the IO and Parity hints depend on
            // stored values; the rest are fixed per language.
            switch(Param)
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
                        // An IO_mode of 0 gives one text, and any non-zero value gives the other.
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
                        // The 2-bit parity is compared with Parity_perf values, and two members
                        // share the no-parity text. A value that matches none falls out of the
                        // block to the break and returns null.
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
					// The EN test still runs only after CN did not return, so this behaves like
					// the if-else cases above.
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
