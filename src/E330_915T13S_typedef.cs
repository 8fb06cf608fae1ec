/*
 * Holds the settings of another radio module variant and converts them between user input, a
 * six-byte frame and display text. The frame layout, clamping and getters match
 * E330_400T13S_typedef. This class differs in its default frame, its ID, and a frequency base of
 * 900.125 MHz with a 1 MHz channel step. Write_Param or Convert_from_Bytes_to_Parameter fills the
 * shared Param object, and every conversion and getter reads from it afterwards.
 */
using System;

namespace RF_Setting
{
    public class E330_915T13S_typedef : Module
    {
        #region init
        /// <summary>
        /// Shared settings object; the frame builder and all getters read whatever the last
        /// Write_Param or Convert_from_Bytes_to_Parameter call stored here.
        /// </summary>
        E330_Parameter Param = new E330_Parameter();
        #region Lable
        /// <summary>
        /// Returned unchanged by Get_Freq_String and Get_ADDR_String; the frequency that
        /// Get_Freq_Now shows is computed from Freq_base and Freq_step instead.
        /// </summary>
        string Freq_string_CN = "信道CH:0 - 168  对应频率:410MHz + CH*0.5MHz";
        string Freq_string_EN = "Channel:0 - 168  Frequency:410MHz + CH*0.5MHz";
        string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        string ADDR_string_EN = "Address: 0 - 0xFFFF";
        #endregion
        /// <summary>
        /// Sets the inherited Module fields that the getters index or compute with: the default
        /// frame, the text tables and the frequency numbers.
        /// </summary>
        public E330_915T13S_typedef()
        {
            #region RF参数
            // Default frame in the order Convert_from_Parameter_to_Bytes writes: fixed header,
            // ADDH, ADDL, speed byte, channel, option byte.
            Preset_Param = new byte[6] { 0xC0, 0x00, 0x00, 0x18, 0x0F, 0x14 };
            #endregion
            #region 波特率选项
            // Eight baud labels cover UART_Baud values 0 to 7; indices 5 to 7 repeat 38400bps.
            Uart_Rate_enum = new string[8] { "1200bps", "2400bps", "4800bps", "9600bps", "19200bps", "38400bps", "38400bps", "38400bps" };
            // Four-entry tables; an air rate, power or WOR value above 3 makes Get_Param_String
            // throw IndexOutOfRangeException.
            Air_Rate_enum = new string[4] { "2.0Kbps", "5.0Kbps", "10.0Kbps", "25.0Kbps" };
            PA_Level_enum = new string[4] { "13dBm", "10dBm", "7dBm", "4dBm" };
            WOR_enum = new string[4] { "0ms", "1000ms", "2000ms", "3000ms" };
            #endregion
            Name = "E330";
            ID = 1;
            Additional = 19;
            // Freq_step 1000, divided by 1000 in Get_Freq_Now, gives 1 MHz per channel above
            // 900.125 MHz.
            Freq_base = 900.125;
            Freq_step = 1000;
            longflag = 1;
            IDname = "E330-915T13S/D";
        }

        /// <summary>
        /// Expects at least ten entries: baud, parity, channel, address, air rate, power, IO mode,
        /// FEC, fixed mode, WOR timing. Clamped channel and address values are written back into
        /// the caller's array.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Without this cap, the byte cast would wrap large channels, for example 300 to 44.
            if (Param[2] > 166) { Param[2] = 166; }
            this.Param.CHAN = (byte)Param[2];
            // Bounds the address to 16 bits before it is split into high and low bytes.
            if (Param[3] > 65535) { Param[3] = 65535; }
            // Example: 0xABCD splits into ADDH 0xAB and ADDL 0xCD.
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xff);

            // Unclamped fields are truncated to their low 8 bits by the cast.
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
        /// Writes address at 1 and 2, speed at 3, channel at 4, option at 5, matching
        /// E330_915_Parameter's decoder.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] tmp = new byte[6];
            // Fixed first byte that the decoder skips.
            tmp[0] = 0xC0;
            tmp[1] = Param.ADDH;
            tmp[2] = Param.ADDL;
            tmp[3] = Param.SPED.Get_value();
            tmp[4] = Param.CHAN;
            tmp[5] = Param.OPTION.Get_value();
            return tmp;
        }

        /// <summary>
        /// Leaves decoding to the shared Param object, so the getters show the received values
        /// afterwards.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Only "CN" and "EN" match, case-sensitively; any other language returns null.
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
        /// Same rule as Get_Freq_String: unrecognised languages give null.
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
            // Five lowercase, unpadded hex values after the header, for example ADDL 0x1A appears
            // as "0x1a".
            return ("0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16));
        }
        public override string Get_Freq_Now()  //频点用 f3
        {
            // Example: CHAN 15 gives 15 * 1000 / 1000 + 900.125 = 915.125, shown as "915.125MHz";
            // three decimals keep the .125 fraction visible.
            return (Param.CHAN * Freq_step / (double)1000 + Freq_base).ToString("f3") + "MHz";
        }

        /// <summary>
        /// Cases that do not depend on language return directly from the tables; FEC, IO and Mode
        /// return null for a language other than CN or EN.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language) //	得到显示值
        {
            switch (Param)
            {
                // ADDH 0xAB and ADDL 0xCD display as "43981".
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
                // Reserved slots have no value for this module and return null.
                case Param_string.Reserved1: break;
                case Param_string.Reserved2: break;
            }
            return null;
        }

        /// <summary>
        /// Returns help text per field and language, or null for a reserved field or an unknown
        /// language.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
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
                        // Text depends on IO_mode: 0 gives the open-drain description, any other
                        // value gives push-pull.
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
                            // Both free-parity members map to the no-parity text; an unmatched
                            // value drops to the final null.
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
                case Param_string.Reserved1: break;
                case Param_string.Reserved2: break;
            }
            return null;
        }
        #endregion
    }
}
