/*
 * Holds one radio module's settings and converts them between user input, a six-byte configuration
 * frame and display text. Write_Param and Convert_from_Bytes_to_Parameter both fill the shared
 * Param object. Convert_from_Parameter_to_Bytes, Get_Param_Now, Get_Freq_Now and the string
 * getters all read it, so each reflects whichever of those two calls ran last. The displayed
 * frequency is computed as a base plus channel times step. The helper classes at the end pack the
 * speed and option fields into single bytes and unpack a received frame into address, channel and
 * those fields.
 */
using System;

namespace RF_Setting
{
    public class E330_400T13S_typedef : Module
    {
        #region init
        /// <summary>
        /// Single settings object shared by every method in this class; its contents are whatever
        /// the latest Write_Param or Convert_from_Bytes_to_Parameter call left in it.
        /// </summary>
        E330_Parameter Param = new E330_Parameter();
        #region Lable
        /// <summary>
        /// Label texts returned unchanged by Get_Freq_String and Get_ADDR_String; the formula in
        /// them agrees with Freq_base 410 and a 0.5 MHz step set in the constructor.
        /// </summary>
        string Freq_string_CN =  "信道CH:0 - 168  对应频率:410MHz + CH*0.5MHz";
        string Freq_string_EN =  "Channel:0 - 168  Frequency:410MHz + CH*0.5MHz";
        string ADDR_string_CN =  "地址AD: 0 - 0xFFFF";
        string ADDR_string_EN =  "Address: 0 - 0xFFFF";
        #endregion
        /// <summary>
        /// Fills inherited Module fields: the default frame, the text tables that Get_Param_String
        /// indexes with field values, and the numbers Get_Freq_Now uses.
        /// </summary>
        public E330_400T13S_typedef()
        {
            #region RF参数
            // Default frame in the same byte order Convert_from_Parameter_to_Bytes produces: fixed
            // header, ADDH, ADDL, speed byte, channel, option byte.
            Preset_Param = new byte[6] { 0xC0, 0x00, 0x00, 0x18, 0x2E, 0x14 };
            #endregion
            #region 波特率选项
            // Indexed by UART_Baud in Get_Param_String; eight entries cover values 0 to 7, and
            // indices 5, 6 and 7 all display 38400bps.
            Uart_Rate_enum = new string[8] { "1200bps", "2400bps", "4800bps", "9600bps", "19200bps", "38400bps", "38400bps", "38400bps" };
            // These tables hold four entries each, so the fields indexing them must stay within 0
            // to 3 or Get_Param_String throws IndexOutOfRangeException.
            Air_Rate_enum = new string[4] { "2.0Kbps", "5.0Kbps", "10.0Kbps", "25.0Kbps" };
            PA_Level_enum = new string[4] { "13dBm","10dBm","7dBm","4dBm" };
            WOR_enum = new string[4] { "0ms","1000ms","2000ms","3000ms" };
            #endregion
            Name = "E330";
            ID = 0;
            Additional = 19;
            // Freq_base is in MHz and Freq_step in thousandths of a MHz, because Get_Freq_Now
            // divides the channel-step product by 1000: step 500 gives 0.5 MHz per channel.
            Freq_base = 410;
            Freq_step = 500;
            longflag = 1;
            IDname = "E330-400T13S/D";
        }

        /// <summary>
        /// Param entries by index: 0 baud, 1 parity, 2 channel, 3 address, 4 air rate, 5 power, 6
        /// IO mode, 7 FEC, 8 fixed mode, 9 WOR timing. The array needs at least ten entries. Only
        /// channel and address are clamped, and those clamps are written back into the caller's
        /// array.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Caps the channel before the byte cast; without it a value such as 300 would wrap to
            // 44 when truncated to a byte.
            if (Param[2] > 166) { Param[2] = 166; }
            this.Param.CHAN = (byte)Param[2];
            // Keeps the address within 16 bits so that splitting it into two bytes below loses
            // nothing.
            if (Param[3] > 65535) { Param[3] = 65535; }
            // Example: address 4660 (0x1234) gives ADDH 0x12 and ADDL 0x34.
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xff);
            
            // The remaining fields are cast straight to byte; values above 255 keep only their low
            // 8 bits.
            this.Param.SPED.Air_rate = (byte)Param[4];

            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
        }
        #endregion 
        #region override
        /// <summary>
        /// Byte order here matches the positions E330_915_Parameter.Convert_from_Bytes_to_Parameter
        /// reads below: address at 1 and 2, speed at 3, channel at 4, option at 5.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] tmp = new byte[6];
            // Byte 0 is a fixed value; the decoder at the end of this file ignores it and starts
            // reading at index 1.
            tmp[0] = 0xC0;
            tmp[1] = Param.ADDH;
            tmp[2] = Param.ADDL;
            tmp[3] = Param.SPED.Get_value();
            tmp[4] = Param.CHAN;
            tmp[5] = Param.OPTION.Get_value();
            return tmp;
        }

        /// <summary>
        /// Decoding is left to the shared Param object, so the getters show the received values
        /// afterwards.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Returns null for any language other than "CN" or "EN"; the comparison is case-sensitive.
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
        /// Same language rule as Get_Freq_String: only "CN" and "EN" get text, anything else gives
        /// null.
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

        public override string Get_Param_Now()			//	得到设置值
        {
            // Emits the five bytes after the header as lowercase hex without zero padding; for
            // example, ADDH 0 and ADDL 0x1A start the text as "0x0, 0x1a".
            return ("0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16));
        }
        public override string Get_Freq_Now()  //频点用 f3
		{
            // Example: CHAN 20 gives 20 * 500 / 1000 + 410 = 420, shown as "420.000MHz".
            return (Param.CHAN * Freq_step / 1000d + Freq_base).ToString("f3") + "MHz";
		}

        public override string Get_Param_String(Param_string Param, string language) //	得到显示值
        {
            // Language-independent cases return directly from the inherited tables; FEC, IO and
            // Mode choose a CN or EN table and fall through to the final null for any other
            // language.
            switch (Param)
            {
                // Rejoins the two address bytes for decimal display: ADDH 0x12 and ADDL 0x34 give
                // "4660".
                case Param_string.Addr: return Convert.ToString((this.Param.ADDH << 8 | this.Param.ADDL), 10);
                case Param_string.AirRate: return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel: return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC: if (language == "CN") return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]); else if (language == "EN") return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]); break;
                case Param_string.IO: if (language == "CN") return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]); else if (language == "EN") return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]); break;
                case Param_string.Mode: if (language == "CN") return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]); else if (language == "EN") return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]); break;
                case Param_string.Parity: return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power: return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate: return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR: return WOR_enum[this.Param.OPTION.WOR_timing];
                // Reserved fields have no display value for this module and yield null.
                case Param_string.Reserved1: break;
                case Param_string.Reserved2: break;
            }
            return null;
        }

        /// <summary>
        /// Returns a short help text for the chosen field in the requested language, or null when
        /// the field or language has none.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param,string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    {
                        if (language == "CN") { return "10进制"; }
                        else if (language == "EN") { return "Decimal Format"; }
                        break;
                    }
                case Param_string.AirRate:
                    {
                        if (language == "CN") { return "数据在空中传输的速率"; }
                        else if (language == "EN") { return "Data rate in the air"; }
                        break;
                    }
                case Param_string.Channel:
                    {
                        if (language == "CN") { return "不同信道对应不同频率,10进制"; }
                        else if (language == "EN") { return "Carrier Frequency,Decimal"; }
                        break;
                    }
                case Param_string.FEC:
                    {
                        if (language == "CN") { return "前向纠错算法"; }
                        else if (language == "EN") { return "Forward Error Correction"; }
                        break;
                    }
                case Param_string.IO:
                    {
                        // The IO hint follows the current IO_mode: 0 reads as open-drain, any
                        // other value as push-pull.
                        if (language == "CN") { if (this.Param.OPTION.IO_mode == 0) { return "开漏,浮空"; } else { return "推挽,上拉"; } }
                        else if (language == "EN") { if (this.Param.OPTION.IO_mode == 0) { return "OpenDrain,Floating"; } else { return "PushPull,PullUp"; } }
                        break;
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN") { return "透传或定点"; }
                        else if (language == "EN") { return "Open FixedMode or not"; }
                        break;
                    }
                case Param_string.Parity:
                    {
                        if (language == "CN")
                        {
                            // Parity_Free and Parity_Free2 both count as no parity; a value
                            // matching none of the listed members leaves the block and ends with
                            // null.
                            if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2) { return ("无奇偶校验"); }
                            else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd) { return ("奇校验"); }
                            else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even) { return ("偶校验"); }
                        }
                        else if (language == "EN")
                        {
                            if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free || this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2) { return "None Parity"; }
                            else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Odd) { return "Odd Parity"; }
                            else if (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Even) { return "Even Parity"; }
                        }
                        break;
                    }
                case Param_string.Power:
                    {
                        if (language == "CN")
                        {
                            return "模块发射功率";
                        }
                        else if (language == "EN")
                        {
                            return "RF Output Power";
                        }
                        break;
                    }
                case Param_string.UartRate:
                    {
                        if (language == "CN")
                        {
                            return "串口波特率";
                        }
                        else if (language == "EN")
                        {
                            return "Uart BaudRate";
                        }
                        break;
                    }
                case Param_string.WOR:
                    {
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
                case Param_string.Reserved1:break;
                case Param_string.Reserved2:break;
            }
            return null;
        }
        #endregion
    }
    #region 类定义
    /// <summary>
    /// Packs three speed fields into one byte: Parity in bits 7-6, UART_Baud in bits 5-3, Air_rate
    /// in the low bits.
    /// </summary>
    public class E330_915_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;
        
        public byte Get_value()
        {
            // Example: Parity 1, UART_Baud 5, Air_rate 2 gives 0x40 | 0x28 | 0x02 = 0x6A. A field
            // wider than its slot would overlap the neighbouring bits.
            return (byte)((Parity << 6) | (UART_Baud << 3) | (Air_rate));
        }
    }

    /// <summary>
    /// Option byte layout: Fixed_enable bit 7, FEC_enable bit 6, WOR_timing bits 5-4, IO_mode bit
    /// 2, PA_level bits 1-0; bit 3 stays zero.
    /// </summary>
    public class E330_915_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte PA_level;
        public byte Get_value()
        {
            // Example: Fixed 1, FEC 1, WOR 2, IO 1, PA 0 packs to 0x80 | 0x40 | 0x20 | 0x04 =
            // 0xE4.
            return (byte)((Fixed_enable << 7) | (IO_mode << 2) | (WOR_timing << 4) | (FEC_enable << 6) | PA_level);
        }
    }

    /// <summary>
    /// Holds the address bytes, channel and the split speed and option fields of one frame.
    /// </summary>
    public class E330_915_Parameter
    {
        public E330_SPED_typedef SPED = new E330_SPED_typedef();
        public E330_OPTION_typedef OPTION = new E330_OPTION_typedef();
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;

        /// <summary>
        /// Reads indexes 1 to 5 and ignores index 0, so buffer needs at least six bytes or an
        /// IndexOutOfRangeException is thrown.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            // Each shift and mask undoes one slot of the speed byte: 0x6A yields Parity 1,
            // UART_Baud 5, Air_rate 2. Air_rate keeps only bits 1-0.
            SPED.Parity = (byte)((buffer[3] >> 6) & 3);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 7);
            SPED.Air_rate = (byte)(buffer[3] & 3);
            CHAN = buffer[4];
            // Follows the same layout as E330_915_OPTION_typedef.Get_value, so 0xE4 yields Fixed
            // 1, IO 1, WOR 2, FEC 1, PA 0.
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 1);
            OPTION.IO_mode = (byte)((buffer[5] >> 2) & 1);
            OPTION.WOR_timing = (byte)((buffer[5] >> 4) & 3);
            OPTION.FEC_enable = (byte)((buffer[5] >> 6) & 1);
            OPTION.PA_level = (byte)(buffer[5] & 3);
        }
    }
    #endregion
}
