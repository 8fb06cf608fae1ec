/*
 * Describes one radio module model to the settings code and keeps that model's current settings in
 * an E50_Parameter. The constructor fills the inherited Module fields: a six-byte preset, the
 * air-rate, power and wake-time text tables, and the frequency base and step. Write_Param loads a
 * uint[] of setting values into the parameter object. Convert_from_Parameter_to_Bytes packs that
 * object into a six-byte frame, and Convert_from_Bytes_to_Parameter loads a frame back into it.
 * The Get_ methods then turn the same stored fields into display text in Chinese ("CN") or English
 * ("EN").
 */
using System;

namespace RF_Setting
{
    public class E50TTL500_typedef : Module
    {
        //参数Parameters
        private E50_Parameter Param = new E50_Parameter();
        //通道物理频率String
        private string Freq_string_CN = "信道CH:0 - 255  对应频率:148MHz + CH*0.1MHz";
        /// <summary>
        /// Both strings describe the mapping Get_Freq_Now computes from Freq_base 148 and Freq_step
        /// 100, which is 0.1 MHz per channel after the division by 1000.0. The top channel, 255, is
        /// the value Write_Param clamps to.
        /// </summary>
        private string Freq_string_EN = "Channel:0 - 255  Frequency:148MHz + CH*0.1MHz";
        //地址String
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        /// <summary>
        /// The 0 - 0xFFFF range matches the clamp Write_Param applies before it splits the address
        /// into ADDH and ADDL.
        /// </summary>
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        //构造函数
        public E50TTL500_typedef() 
        {
            //Parameter Set
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xc0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0xdc;
            Preset_Param[5] = 0x44;

            //参数字符串拼接TXB
            Air_Rate_enum = new string[8]{"1Kbps","2Kbps","5Kbps","8Kbps","10Kbps","15Kbps","20Kbps","25Kbps"};
            PA_Level_enum = new string[4] { "27dBm", "24dBm", "21dBm", "18dBm" };
            WOR_enum = new string[8] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };
            
            //Type Set
            Name = "E30";
            ID = 80;
            Additional = 27;
            // Get_Freq_Now computes CHAN * Freq_step / 1000.0 + Freq_base, so these two values
            // give MHz in 0.1 MHz steps; channel 20 yields 2.0 + 148 = 150.0MHz.
            Freq_base = 148;
            Freq_step = 100;
        }

        //将参数写入Parameter参数
        //Write the data in Param into Param[]
        public override void Write_Param(uint[] Param)
        {
            //Parameter Write Into Param[]
            this.Param.SPED.UART_Baud = (byte)Param[0];             //Uart Baudrate[0,1,2,3,4,5,6,7]
            this.Param.SPED.Parity = (byte)Param[1];                //Parity Check[0,1,2,3]
            // The clamp writes back into the caller's array, so after the call the caller sees an
            // entry of 300 replaced by 255.
            if (Param[2] > 255) Param[2] = 255;                     
            this.Param.CHAN = (byte)Param[2];                       //Channel 0x0-0xff(Max:255)
            if (Param[3] > 65535) Param[3] = 65535;
            // Splits the 16-bit address, so 0x1234 gives ADDH 0x12 and ADDL 0x34.
            this.Param.ADDH = (byte)(Param[3] >> 8);                //Address High Bit 0x00-0xff(Max:0xffff)
            this.Param.ADDL = (byte)(Param[3] & 0xff);              //Address Low Bit 0x00-0xff(Max:0xffff)
            this.Param.SPED.Air_rate = (byte)Param[4];              //Air Datarate[0,1,2,3,4,5,6,7]
            this.Param.OPTION.PA_level = (byte)Param[5];            //Transmitt power[0,1,2,3]
            this.Param.OPTION.IO_mode = (byte)Param[6];             //TX IO mode[0:OD,1:PP]
            this.Param.OPTION.FEC_enable = (byte)Param[7];          //FEC switch[0:disable,1:enable]
            this.Param.OPTION.Fixed_enable = (byte)Param[8];        //Transparent[0:FixedMode,1:TransMode]
            this.Param.OPTION.WOR_timing = (byte)Param[9];          //Wireless wakeup time[0,1,2,3,4,5,6,7]
        }

        /// <summary>
        /// Builds the frame as a fixed header byte followed by address high, address low, the
        /// packed SPED byte, the channel and the packed OPTION byte. E50_Parameter's Get_value
        /// methods do the bit packing of the SPED and OPTION bytes.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] databuffer = new byte[6];
            databuffer[0] = 0xc0;               //Save Flash = 0xc0;  Not Save Flash = 0xc2
            databuffer[1] = Param.ADDH;         //Address High Byte
            databuffer[2] = Param.ADDL;         //Address Low Byte
            databuffer[3] = Param.SPED.Get_value();
            databuffer[4] = Param.CHAN;
            databuffer[5] = Param.OPTION.Get_value();
            return databuffer;
        }

        /// <summary>
        /// Passes the whole buffer to E50_Parameter, which decides which bytes it reads. This
        /// method adds no length or header check of its own.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            //Convert Byte buffer[] into Parameter
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// The comparison is exact and case-sensitive. Any other language, including null, returns
        /// null, so callers must handle a missing hint.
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
            else
                return null;
        }

        /// <summary>
        /// Follows the same language rule as Get_Freq_String: only "CN" and "EN" produce text.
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
            else
                return null;
        }

        //获取模块当前参数
        public override string Get_Param_Now()
        {
            // Joins the five stored bytes in frame order, skipping the header, as lowercase hex
            // without zero padding. For example, ADDH 0 and ADDL 5 appear as "0x0, 0x5".
            return
            ("0x" + Convert.ToString(Param.ADDH, 16)) + ", "
            + ("0x" + Convert.ToString(Param.ADDL, 16)) + ", "
            + ("0x" + Convert.ToString(Param.SPED.Get_value(), 16)) + ", "
            + ("0x" + Convert.ToString(Param.CHAN, 16)) + ", "
            + ("0x" + Convert.ToString(Param.OPTION.Get_value(), 16));
        }

        public override string Get_Freq_Now()
        {
            // Dividing by 1000.0 keeps the fraction, and "f1" formats to one decimal place: CHAN
            // 255 gives 25.5 + 148 = "173.5MHz".
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        //获取不同信息
        public override string Get_Param_String(Param_string Param, string language)
        {
            // The parameter named Param hides the field, which is why the stored settings are
            // reached through this.Param. Each table lookup uses the stored value as its index, so
            // a value past the table's end throws IndexOutOfRangeException.
            switch (Param)
            {
                // Rebuilds the 16-bit address as decimal text, so ADDH 0x12 with ADDL 0x34 gives
                // "4660".
                case Param_string.Addr: return Convert.ToString(((this.Param.ADDH<<8)|this.Param.ADDL), 10);
                case Param_string.AirRate: return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel: return Convert.ToString(this.Param.CHAN);
                // FEC, IO and Mode use separate Chinese and English tables. For any other language
                // these cases break out, and the method returns null.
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
                // Parity, Power, UartRate and WOR ignore the language and use a single table each.
                case Param_string.Parity: return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power: return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate: return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR: return WOR_enum[this.Param.OPTION.WOR_timing];
            }
            return null;
        }

        //获取提示信息
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Returns a fixed hint for each setting and language, except that the IO and Parity
            // hints depend on the current values. An unmatched language leaves its case through
            // break and ends at the final null.
            switch (Param)
            {
                case Param_string.Addr:
                    {
                        if (language == "CN") return "10进制";
                        else if (language == "EN") return "Decimal Format";
                    }break;
                case Param_string.AirRate:
                    {
                        if (language == "CN") return "数据在空中传输的速率";
                        else if (language == "EN") return "Data rate in the air";
                    }
                    break;
                case Param_string.Channel:
                    {
                        if (language == "CN") return "不同信道对应不同频率,10进制";
                        else if (language == "EN") return "Carrier Frequency,Decimal";
                    }
                    break;
                case Param_string.FEC:
                    {
                        if (language == "CN") return "前向纠错算法";
                        else if (language == "EN") return "Forward Error Correction";
                    }
                    break;
                // IO_mode 0 gives the open-drain text, and any other value gives the push-pull
                // text.
                case Param_string.IO:
                    {
                        if (language == "CN")
                        {
                            if (this.Param.OPTION.IO_mode == 0) { return "开漏,浮空"; }
                            else return "推挽,上拉";
                        }
                        else if (language == "EN")
                        {
                            if (this.Param.OPTION.IO_mode == 0) { return "OpenDrain,Floating"; }
                            else return "PushPull,PullUp";
                        }
                    }
                    break;
                case Param_string.Mode:
                    {
                        if (language == "CN") return "透传或定点";
                        else if (language == "EN") return "Open FixedMode or not";
                    }
                    break;
                // Two different parity codes both mean no parity. A stored value equal to none of
                // the four codes falls through to null.
                case Param_string.Parity:
                    {
                        if (language == "CN")
                        {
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
                    }
                    break;
                case Param_string.Power:
                    {
                        if (language == "CN") { return "模块发射功率"; }
                        else if (language == "EN") { return "RF Output Power"; }
                    }
                    break;
                case Param_string.UartRate:
                    {
                        if (language == "CN") { return "串口波特率"; }
                        else if (language == "EN") { return "Uart BaudRate"; }
                    }
                    break;
                case Param_string.WOR:
                    {
                        if (language == "CN") { return "无线唤醒时间"; }
                        else if (language == "EN") { return "Work On Radio Timing";}
                    }
                    break;
            }
            return null;
        }
    }
}
