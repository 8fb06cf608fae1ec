/*
 * Describes one radio module model for the settings tool by converting between three forms of the
 * same configuration: a ten-entry uint array from the UI, the fields held in Param, and a six-byte
 * frame headed by 0xC0. Write_Param or Convert_from_Bytes_to_Parameter fills Param.
 * Convert_from_Parameter_to_Bytes and every getter only read it, so they show a chosen
 * configuration only after one of those two has run. The constructor sets the inherited tables and
 * the base and step frequency that Get_Freq_Now combines with the channel. Text getters accept
 * only "CN" or "EN" and return null otherwise.
 */
using System;

namespace RF_Setting
{
    public class E51TTL500_typedef : Module
    {
        /// <summary>
        /// Shared state of this class. The two fill methods overwrite it and all other methods read
        /// it, so a change made here shows up in the next frame and in every getter.
        /// </summary>
        private E51_Parameter Param = new E51_Parameter();
        /// <summary>
        /// Returned unchanged by Get_Freq_String. Its formula agrees with Get_Freq_Now, since
        /// Freq_step 200 divided by 1000 is the 0.2MHz step added to Freq_base 225.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 63  对应频率:225MHz + CH*0.2MHz";
        private string Freq_string_EN = "Channel:0 - 63  Frequency:225MHz + CH*0.2MHz";
        /// <summary>
        /// Returned by Get_ADDR_String; the stated range is the limit Write_Param clamps Param[3]
        /// to.
        /// </summary>
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E51TTL500_typedef()
        {

            // Default frame in the same byte order Convert_from_Parameter_to_Bytes produces. Its
            // CHAN byte 0x19 is channel 25, which Get_Freq_Now renders as 225 + 25*0.2 = 230.0MHz
            // once decoded.
            this.Preset_Param = new byte[] { 0xC0, 0x00, 0x00, 0x18, 0x19, 0x44 };

            // Entry i is the text for Air_rate code i, so the eight entries line up with codes
            // 0x00–0x07 listed for Param[4]. Get_Param_String indexes it with no bounds check of
            // its own.
            this.Air_Rate_enum = new string[] { "1.2Kbps", "2.4Kbps", "4.8Kbps", "9.6Kbps", "19.2Kbps", "38.4Kbps", "50Kbps", "70Kbps" };
            // Indexed by PA_level. The order follows the Param[5] codes, so code 0 is the highest
            // output and each step down lowers it by 3dB.
            this.PA_Level_enum = new string[] { "27dBm", "24dBm", "21dBm", "18dBm" };
            // Code n maps to (n+1)*250ms; for example, code 3 gives 1000ms.
            this.WOR_enum = new string[] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };
            this.Name = "E31";
            this.ID = 0x51;
            this.Additional = 27;  /* 收发转换的Delay */
            // Get_Freq_Now adds CHAN*Freq_step/1000 to Freq_base, so Freq_base is in MHz and
            // Freq_step is in kHz.
            this.Freq_base = 225;  /* 基础频率，模块不同该频率也会不同 */
            this.Freq_step = 200;  /* 步进频率，模块不同该频率也会不同 */
        }

        /* uint从低位开始，一共32bit，详见串口上位机Set_Param_from_UI函数 */
        /* Param[0]: 串口速率0x06 = 1.2Kbps, 0x07 = 2.4Kbps, 0x08 = 4.8Kbps, 0x09 = 9.6Kbps, 0x0A = 19.2Kbps, 0x0B = 38.4Kbps, 0x0C = 50Kbps, 0x0D = 70Kbps */
        /* Param[1]: 校验位0x00 = None Parity, 0x01 = Odd Parity, 0x02 = Even Parity */
        /* Param[2]: 信道，参见Get_Freq_String */
        /* Param[3]: 地址 0~0xFFFF */
        /* Param[4]: 空中速率0x00 = 1.2Kbps, 0x01 = 2.4Kbps, 0x02 = 4.8Kbps, 0x03 = 9.6Kbps, 0x04 = 19.2Kbps, 0x05 = 38.4Kbps, 0x06 = 50Kbps, 0x07 = 70Kbps */
        /* Param[5]: 发射功率0x00 = 27dBm, 0x01 = 24dBm, 0x02 = 21dBm, 0x03 = 18dBm */
        /* Param[6]: AUX引脚模式0x00 = OpenDrain + Floating, 0x01 = PushPull + PullUp */
        /* Param[7]: FEC功能0x01 = On, 0x00 = Off */
        /* Param[8]: 定点发送0x01 = On, 0x00 = Off */
        /* Param[9]: 无线唤醒时间0x00 = 250ms, 0x01 = 500ms, 0x02 = 750ms, 0x03 = 1000ms, 0x04 = 1250ms, 0x05 = 1500ms, 0x06 = 1750ms, 0x07 = 2000ms */
        public override void Write_Param(uint[] Param)
        {
            // Every field is copied with a byte cast and no mask, so each entry must already fit
            // its field's width for the packed SPED and OPTION bytes to carry the codes listed
            // above. Only channel and address are clamped.
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // The clamp writes back into the caller's array, so after the call Param[2] holds the
            // channel actually stored; 70 becomes 63.
            if (Param[2] > 63) { Param[2] = 63; } /* 0~63 */
            this.Param.CHAN = (byte)Param[2];
            // The address is clamped to 16 bits before the split, so 0x12345 becomes 0xFFFF rather
            // than 0x2345.
            if (Param[3] > 0xFFFF) { Param[3] = 0xFFFF; } /* 0~0xFFFF */
            // The high byte goes to ADDH and the low byte to ADDL: 0x1234 gives 0x12 and 0x34,
            // which Get_Param_String recombines as 0x12*256 + 0x34 = 4660.
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xFF);
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.IO_mode = (byte)Param[6];
            this.Param.OPTION.FEC_enable = (byte)Param[7];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            this.Param.OPTION.WOR_timing = (byte)Param[9];
        }

        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // Indices 1 to 5 are overwritten below, so only the 0xC0 header byte survives from
            // this initializer and every frame starts with it.
            byte[] buffer = new byte[6] { 0xC0, 0x00, 0x00, 0x18, 0x19, 0x44 }; /* {0xC0, ADDH, ADDL, SPED, CHAN, OPTION }*/

            buffer[1] = Param.ADDH;
            buffer[2] = Param.ADDL;
            // SPED and OPTION each collapse several sub-fields into a single byte through their
            // Get_value methods.
            buffer[3] = Param.SPED.Get_value();
            buffer[4] = Param.CHAN;
            buffer[5] = Param.OPTION.Get_value();

            return buffer;
        }

        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // All decoding is left to the parameter object; this method adds no length or header
            // check of its own.
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        public override string Get_Freq_String(string language)
        {
            // Only the exact strings "CN" and "EN" match. Any other value, null included, falls
            // through to return null, so callers must handle a null result.
            if (language == "CN")
            {
                return Freq_string_CN;
            }
            else if (language == "EN")
            {
                return Freq_string_EN;
            }
            return null;
        }

        public override string Get_ADDR_String(string language)
        {
            // Uses the same language rule as Get_Freq_String.
            if (language == "CN")
            {
                return ADDR_string_CN;
            }
            else if (language == "EN")
            {
                return ADDR_string_EN;
            }
            return null;
        }

        public override string Get_Param_Now()
        {
            // Prints the five configuration bytes in frame order without the 0xC0 header.
            // Convert.ToString(value, 16) gives lowercase hex with no padding, so the preset
            // values print as "0x0, 0x0, 0x18, 0x19, 0x44".
            return "0x" + Convert.ToString(this.Param.ADDH, 16) + ", 0x" + 
                    Convert.ToString(this.Param.ADDL, 16) + ", 0x" + 
                    Convert.ToString(this.Param.SPED.Get_value(), 16) + ", 0x" +
                    Convert.ToString(this.Param.CHAN, 16) + ", 0x" + 
                    Convert.ToString(this.Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // CHAN is cast to double before the product so the division keeps fractions. CHAN 1
            // gives 0.2 rather than 0, and CHAN 25 gives 25*200/1000 + 225 = 230.0, shown with one
            // decimal as "230.0MHz".
            return ((double)this.Param.CHAN * this.Freq_step / 1000 + this.Freq_base).ToString("f1") + "MHz";
        }

        public override string Get_Param_String(Param_string Param, string language)
        {
            // Each case turns one stored field into display text. Table-backed cases index the
            // table with the raw field value, so a value past a table's end throws instead of
            // returning null.
            switch (Param)
            {
                case Param_string.Addr:
                    {
                        // Shown as a decimal number, matching the "Decimal Format" help text from
                        // Get_Param_TXB.
                        return Convert.ToString(this.Param.ADDH * 256 + this.Param.ADDL);
                    }
                case Param_string.AirRate:
                    {
                        return this.Air_Rate_enum[this.Param.SPED.Air_rate];
                    }
                case Param_string.Channel:
                    {
                        return Convert.ToString(this.Param.CHAN);
                    }
                case Param_string.FEC:
                    {
                        // FEC, IO and Mode choose a CN or EN table. With any other language they
                        // break out of the switch and the method returns null.
                        if (language == "CN")
                            return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                        else if (language == "EN")
                            return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                        break;
                    }
                case Param_string.IO:
                    {
                        if (language == "CN")
                            return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                        else if (language == "EN")
                            return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                        break;
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN")
                            return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                        else if (language == "EN")
                            return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                        break;
                    }
                case Param_string.Parity:
                    {
                        // Parity, power, UART rate and WOR text each come from one table and do
                        // not depend on language.
                        return Uart_Parity_enum[this.Param.SPED.Parity];
                    }
                case Param_string.Power:
                    {
                        return PA_Level_enum[this.Param.OPTION.PA_level];
                    }
                case Param_string.UartRate:
                    {
                        return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                    }
                case Param_string.WOR:
                    {
                        return WOR_enum[this.Param.OPTION.WOR_timing];
                    }
                case Param_string.Reserved1:
                    {
                        // Reserved fields have no text and end in the null return.
                        break;
                    }
                case Param_string.Reserved2:
                    {
                        break;
                    }
                default:
                    break;
            }
            return null;
        }

        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Returns help text for a field. Only the IO and Parity cases read the current
            // settings; the rest are fixed per language.
            switch (Param)
            {
                case Param_string.Addr:
                    {
                        if (language == "CN")
                            return "10进制";
                        else if (language == "EN")
                            return "Decimal Format";
                        break;
                    }
                case Param_string.AirRate:
                    {
                        if (language == "CN")
                            return "数据在空中传输的速率";
                        else if (language == "EN")
                            return "Data rate in the air";
                        break;
                    }
                case Param_string.Channel:
                    {
                        if (language == "CN")
                            return "不同信道对应不同频率,10进制";
                        else if (language == "EN")
                            return "Carrier Frequency,Decimal";
                        break;
                    }
                case Param_string.FEC:
                    {
                        if (language == "CN")
                            return "前向纠错算法";
                        else if (language == "EN")
                            return "Forward Error Correction";
                        break;
                    }
                case Param_string.IO:
                    {
                        if (language == "CN")
                        {
                            // Any non-zero IO_mode is described as push-pull with pull-up; only 0
                            // gives open-drain, floating.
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
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN")
                            return "透传或定点";
                        else if (language == "EN")
                            return "Open FixedMode or not";
                        break;
                    }
                case Param_string.Parity:
                    {
                        if (language == "CN")
                        {
                            // Two different codes are both described as no parity. A code matching
                            // none of the four comparisons breaks out and ends in the null return.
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
                case Param_string.Reserved1:
                    {
                        break;
                    }
                case Param_string.Reserved2:
                    {
                        break;
                    }
                default:
                    break;
            }
            // Reached for Reserved and unknown fields, unrecognised languages and unmatched parity
            // codes.
            return null;
        }

    }
}
