/*
 * Holds the settings of a radio module with twelve channels split across two frequency bases, and
 * converts them between user input, a six-byte frame and display text. A resend count shares frame
 * byte 1 with the upper address bits, so both are clamped to 4 bits. Write_Param or
 * Convert_from_Bytes_to_Parameter fills the shared E34_Parameter object, and the frame builder and
 * getters read it. FEC and WOR are not taken from input and are reported as not supported, while
 * Reserved1 carries the resend count. The E38 helper classes pack and unpack speed and option
 * bytes with a different option layout from the E330 helpers.
 */
using System;

namespace RF_Setting
{
    public class E34TTL500_typedef : Module
    {
        #region init
        /// <summary>
        /// Channels 0 to 5 count up from Freq_base0 and channels 6 and above count up from
        /// Freq_base1, both in MHz (see Get_Freq_Now).
        /// </summary>
        ushort Freq_base0 = 2400;
        ushort Freq_base1 = 2508;
        E34_Parameter Param = new E34_Parameter();
        #region Lable
        string Freq_string_CN = "信道CH:0 - 11  对应频率:2400M - 2518M";
        string Freq_string_EN = "Channel:0 - 11  Frequency:2400M -2518M";
        string ADDR_string_CN = "地址AD: 0 - 0xFFF";
        string ADDR_string_EN = "Address: 0 - 0xFFF";
        #endregion
        /// <summary>
        /// Uart_Rate_enum and WOR_enum are not assigned here; Get_Param_String reads Uart_Rate_enum
        /// as inherited from Module.
        /// </summary>
        public E34TTL500_typedef()
        {
            #region RF参数
            Preset_Param = new byte[6] { 0xC0, 0xF0, 0x00, 0x18, 0x00, 0x40 };
            #endregion
            #region 波特率选项
            // Four labels for air-rate values 0 to 3; indices 2 and 3 both show 2Mbps.
            Air_Rate_enum = new string[4] { "250Kbps", "1Mbps", "2Mbps", "2Mbps"};
            PA_Level_enum = new string[4] { "27dBm", "21dBm", "15dBm", "9dBm" };
            #endregion
            Name = "E34";
            ID = 52;
            Additional = 27;
            IDname =  "E34-2G4H27D";
            // A step of 1000 becomes 1 MHz per channel once Get_Freq_Now divides by 1000;
            // Get_Freq_Now uses Freq_base0 and Freq_base1 rather than Freq_base.
            Freq_step = 1000;
            // Enables the Reserved1 slot with these labels; Get_Param_String returns the resend
            // count for it.
            Is_Reserved1_used = true;
            Reserved1_lable_CN = "重发次数";
            Reserved1_lable_EN = "Resend Times";
        }

        /// <summary>
        /// Reads indexes 0 to 6, 8 and 10 and skips 7 and 9, the FEC and WOR entries, so the array
        /// needs at least eleven entries.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Caps the channel at 11, the last one Get_Freq_Now maps: 2508 + 5 = 2513 MHz.
            if (Param[2] > 11) { Param[2] = 11; }
            this.Param.CHAN = (byte)Param[2];
            // A 12-bit cap keeps ADDH at most 0x0F, leaving the upper nibble of frame byte 1 free
            // for the resend count.
            if (Param[3] > 4095) { Param[3] = 4095; }
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xff);
            this.Param.SPED.Air_rate = (byte)Param[4];

            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            // Caps the resend count at 15 so it fits the 4-bit nibble it occupies in frame byte 1.
            if (Param[10] > 15) { Param[10] = 15; }
            this.Param.ReSend_times = (byte)Param[10];
        }
        #endregion 
        #region override
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] tmp = new byte[6];
            tmp[0] = 0xC0;
            // Resend count goes in bits 7-4 and ADDH in bits 3-0: resend 3 with address 0x234
            // gives 0x30 | 0x02 = 0x32.
            tmp[1] = (byte)((Param.ReSend_times << 4) | Param.ADDH);
            tmp[2] = Param.ADDL;
            tmp[3] = Param.SPED.Get_value();
            tmp[4] = Param.CHAN;
            tmp[5] = Param.OPTION.Get_value();
            return tmp;
        }

        /// <summary>
        /// Decoding is done by the shared E34_Parameter object, which the getters read afterwards.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Returns null for any language other than the case-sensitive "CN" or "EN".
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
        /// Same language handling as Get_Freq_String.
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
            // The first value repeats the byte 1 combination used in the frame, so resend 3 with
            // ADDH 2 shows as "0x32".
            return ("0x" + Convert.ToString(Param.ReSend_times<<4 | Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16));
        }
        public override string Get_Freq_Now()  //频点用 f1
        {
            // Channels 0 to 5 give 2400 to 2405 MHz and 6 to 11 give 2508 to 2513 MHz; for
            // example, CHAN 7 gives (7 - 6) * 1000 / 1000 + 2508, shown as "2509.0MHz".
            if (Param.CHAN <= 5) return (Param.CHAN * Freq_step / 1000d + Freq_base0).ToString("f1") + "MHz";
            else                 return ((Param.CHAN-6) * Freq_step / 1000d + Freq_base1).ToString("f1") + "MHz";
        }

        public override string Get_Param_String(Param_string Param, string language) //	得到显示值
        {
            switch (Param)
            {
                // Address shown in decimal: ADDH 0x02 and ADDL 0x34 give "564".
                case Param_string.Addr: return Convert.ToString((this.Param.ADDH << 8 | this.Param.ADDL), 10);
                case Param_string.AirRate: return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel: return Convert.ToString(this.Param.CHAN);
                // FEC and WOR have no display value here and return null; Get_Param_TXB labels
                // them as not supported.
                case Param_string.FEC: break;
                case Param_string.IO: if (language == "CN") return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]); else if (language == "EN") return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]); break;
                case Param_string.Mode: if (language == "CN") return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]); else if (language == "EN") return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]); break;
                case Param_string.Parity: return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power: return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate: return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR: break;
                // The resend count, shown in decimal.
                case Param_string.Reserved1: return Convert.ToString(this.Param.ReSend_times);    //重发次数
                case Param_string.Reserved2: break;
            }
            return null;
        }

        /// <summary>
        /// Returns help text per field and language, or null for Reserved2, an unknown language or
        /// an unmatched parity value.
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
                // FEC, like WOR below, gets a not-supported hint instead of a description.
                case Param_string.FEC:
                    {
                        if (language == "CN") { return "不支持"; }
                        else if (language == "EN") { return "Not Supported"; }
                        break;
                    }
                case Param_string.IO:
                    {
                        // The hint depends on IO_mode: 0 reads as open-drain, any other value as
                        // push-pull.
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
                            // Either free-parity member gives the no-parity text; a value matching
                            // none of the members falls through to null.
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
                            return "不支持";
                        }
                        else if (language == "EN")
                        {
                            return "Not Supported";
                        }
                        break;
                    }
                // Describes the resend count that the Reserved1 slot carries.
                case Param_string.Reserved1:
                    {
                        if (language == "CN")
                        {
                            return "发送失败后重发的次数";
                        }
                        else if (language == "EN")
                        {
                            return "Resend times after send failed";
                        }
                        break;
                    }
                case Param_string.Reserved2: break;
            }
            return null;
        }
        #endregion
    }
    #region 类定义
    /// <summary>
    /// Speed byte packing: Parity in bits 7-6, UART_Baud in bits 5-3, Air_rate in bits 2-0.
    /// </summary>
    public class E38_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;

        public byte Get_value()
        {
            // Example: Parity 2, UART_Baud 7, Air_rate 4 gives 0x80 | 0x38 | 0x04 = 0xBC.
            return (byte)((Parity << 6) | (UART_Baud << 3) | (Air_rate));
        }
    }

    /// <summary>
    /// Option byte layout: Fixed_enable bit 7, IO_mode bit 6, WOR_timing bits 5-3, FEC_enable bit
    /// 2, PA_level bits 1-0.
    /// </summary>
    public class E38_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte PA_level;
        public byte Get_value()
        {
            // Example: Fixed 1, IO 1, WOR 0, FEC 1, PA 1 packs to 0x80 | 0x40 | 0x04 | 0x01 =
            // 0xC5.
            return (byte)((Fixed_enable << 7) | (IO_mode << 6) | (WOR_timing << 3) | (FEC_enable << 2) | PA_level);
        }
    }

    /// <summary>
    /// Holds a decoded frame, with the speed and option bytes split into the E38 helper fields.
    /// </summary>
    public class E38_Parameter
    {
        public E38_SPED_typedef SPED = new E38_SPED_typedef();
        public E38_OPTION_typedef OPTION = new E38_OPTION_typedef();
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;

        /// <summary>
        /// Reads indexes 1 to 5 and ignores index 0; a buffer shorter than six bytes throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            SPED.Parity = (byte)((buffer[3] >> 6) & 3);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 7);
            // Air_rate takes all three low bits, matching its bits 2-0 slot in
            // E38_SPED_typedef.Get_value.
            SPED.Air_rate = (byte)(buffer[3] & 7);
            CHAN = buffer[4];
            // Reverses E38_OPTION_typedef.Get_value: 0xC5 yields Fixed 1, IO 1, WOR 0, FEC 1, PA
            // 1.
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 1);
            OPTION.IO_mode = (byte)((buffer[5] >> 6) & 1);
            OPTION.WOR_timing = (byte)((buffer[5] >> 3) & 7);
            OPTION.FEC_enable = (byte)((buffer[5] >> 2) & 1);
            OPTION.PA_level = (byte)(buffer[5] & 3);
        }
    }
    #endregion
}
