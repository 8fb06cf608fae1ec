/*
 * Handles the E31 variant whose power table runs from 17 dBm down to 7 dBm. All of its state sits
 * in one E31_Parameter instance. Either Write_Param, from a ten-entry array, or
 * Convert_from_Bytes_to_Parameter, from a six-byte frame, loads that instance.
 * Convert_from_Parameter_to_Bytes turns it back into a 0xC0-headed frame. The remaining methods
 * read it to produce UI text: a hex listing, the frequency for the stored channel, and per-setting
 * value and hint strings in "CN" or "EN"; any other language makes them return null.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Additional holds 17, the same number as the first and strongest PA_Level_enum entry.
    /// </summary>
    public class E31TTL50_typedef : Module
    {

        private string Freq_string_CN = "信道CH:0 - 255  对应频率:425MHz + CH*0.1MHz";
        private string Freq_string_EN = "Channel:0 - 255  Frequency:425MHz + CH*0.1MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        /// <summary>
        /// Private by default. Its byte fields hold zero until Write_Param or
        /// Convert_from_Bytes_to_Parameter runs, and every other method reads from it.
        /// </summary>
        E31_Parameter Param = new E31_Parameter();

        public E31TTL50_typedef()
        {
            // Default frame in the byte order Convert_from_Parameter_to_Bytes uses.
            Preset_Param = new byte[] { 0xC0, 0x00, 0x00, 0x18, 0x50, 0x44 };

            // Stored field values index these lists directly. That is why the 3-bit air rate and
            // WOR fields have eight entries each and the 2-bit power level has four.
            Air_Rate_enum = new string[] { "1.2Kbps", "2.4Kbps", "4.8Kbps", "9.6Kbps", "19.2Kbps", "38.4Kbps", "50Kbps", "70Kbps" };
            PA_Level_enum = new string[] { "17dBm", "14dBm", "10dBm", "7dBm" };
            WOR_enum = new string[] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };
            base.Name = "E31";//模组名字
            base.ID = 0x31;//模组型号ID
            base.Additional = 17;//50mW模块
            base.Freq_base = 425.0;
            // Freq_base is in MHz and Freq_step in 0.001 MHz steps; Get_Freq_Now divides by 1000.0
            // to combine them.
            base.Freq_step = 100;
        }

       
        /// <summary>
        /// Reads ten entries: baud, parity, channel, address, air rate, power, IO mode, FEC, fixed
        /// mode and WOR timing. Only channel and address are clamped; the rest are cast to byte as
        /// given and must fit their packed bit widths.
        /// </summary>
        public override void Write_Param( uint[] Param)
        {
            #region //写参数到Param类//Write_Param_to_Parameter

            this.Param.SPED.UART_Baud = (byte)Param[0];//UART波特率
            this.Param.SPED.Parity = (byte)Param[1];//UART字节同步

            // Clamps a too-large value and stores the clamped value back into the caller's array;
            // channel 1000 becomes 255.
            if (Param[2] > 0xFF) Param[2] = 0xFF;//信道
            this.Param.CHAN = (byte)Param[2];

            if (Param[3] > 0xFFFF) Param[3] = 0xFFFF;//地址
            // Address 0xABCD is stored as ADDH 0xAB and ADDL 0xCD.
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xFF);

            this.Param.SPED.Air_rate = (byte)Param[4];//空气速率
            this.Param.OPTION.PA_level = (byte)Param[5];//发射功率
            this.Param.OPTION.IO_mode = (byte)Param[6];//IO端口模式
            this.Param.OPTION.FEC_enable = (byte)Param[7];//前向纠错
            this.Param.OPTION.Fixed_enable = (byte)Param[8];//定点传输模式
            this.Param.OPTION.WOR_timing = (byte)Param[9];//唤醒时长
            #endregion
        }

        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // Packs the two bit-field bytes through Get_value. The byte order must match what
            // E31_Parameter.Convert_from_Bytes_to_Parameter reads.
            byte[] buffer = { 0xC0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHAN, Param.OPTION.Get_value() };
            return buffer;
        }

        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Needs a buffer of six or more bytes; index 0 is skipped.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
    
        public override string Get_Freq_String(string language)
        {
            // Unmatched language strings, null included, get null back.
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
        public override string Get_Param_Now()
        {
            // Lists ADDH, ADDL, SPED, CHAN and OPTION as unpadded lowercase hex; an OPTION byte of
            // 0x5E shows as "0x5e".
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {

            // Channel 5 gives 5*100/1000.0 + 425.0 = 425.5, rendered "425.5MHz" by the one-decimal
            // format.
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";

        }

        /// <summary>
        /// this.Param is needed because the Param argument hides the field. A field value past the
        /// end of its list throws IndexOutOfRangeException. Reserved entries return null, as do the
        /// language-dependent cases when the language is not "CN" or "EN".
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // Shifts ADDH up 8 bits, ORs in ADDL and prints base 10: ADDH 0xAB and ADDL
                    // 0xCD give "43981".
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);//地址
                    
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate]; //空中速率
                   
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);//信道
                   
                case Param_string.FEC:
                    if(language=="CN") return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);//前向纠错
                    else if(language=="EN") return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    break;
                   
                case Param_string.IO:
                    if(language=="CN") return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]);//IO端口
                    else if(language=="EN") return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;

                case Param_string.Mode:
                    if(language=="CN") return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);//传输模式
                    else if(language=="EN") return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;


                case Param_string.Parity:
                    // These lookups ignore the language argument.
                    return Uart_Parity_enum[this.Param.SPED.Parity];//校验模式
                   
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];//发射功率PA_Level_enum


                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];//波特率
                 
                case Param_string.WOR:
                    return WOR_enum[this.Param.OPTION.WOR_timing];//WOR时长
                  
                case Param_string.Reserved1:


                    break;
                case Param_string.Reserved2:

                    break;
                default: break;
            }
            return null;


        }
        /// <summary>
        /// Supplies a hint line for each setting. The IO hint follows IO_mode and the Parity hint
        /// follows SPED.Parity; all others are constant text.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param,string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    if(language=="CN")return "10进制";//地址
                    else if(language=="EN") return "Decimal Format";
                    break;
                   
                case Param_string.AirRate:
                    if(language=="CN")return "数据在空中传输的速率";//空中速率
                    else if(language=="EN") return "Data rate in the air";
                    break;


                case Param_string.Channel:
                    if(language=="CN")  return "不同信道对应不同频率,10进制";//信道
                    else if(language=="EN") return "Carrier Frequency,Decimal";
                    break;

                case Param_string.FEC:
                    if(language=="CN") return "前向纠错算法";//前向纠错
                    else if(language=="EN") return "Forward Error Correction";
                    break;


                case Param_string.IO:

                    if(language=="CN")//IO端口
                    {
                        // Only 0 maps to the open-drain description.
                        if (this.Param.OPTION.IO_mode == 0)
                        {
                            return "开漏,浮空";
                        }
                        else return "推挽,上拉";
                    }
                    else if(language=="EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0)
                        {
                            return "OpenDrain,Floating";
                        }
                        else return "PushPull,PullUp";
                    }
                    break;
                    
                case Param_string.Mode:
                    if(language=="CN") return "透传或定点";//传输模式
                    else if(language=="EN") return "Open FixedMode or not";
                    break;


                case Param_string.Parity:
                    if(language=="CN")//校验模式
                    {
                        // Two Parity_perf values both count as no parity. A parity value outside
                        // the three checks breaks out and the method returns null.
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
                    else if(language=="EN")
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
                    if(language=="CN")//发射功率PA_Level_enum
                    {
                        return "模块发射功率";
                    }
                    else if(language=="EN")
                    {
                        return "RF Output Power";
                    }
                    break;
                case Param_string.UartRate:
                    if(language=="CN")//波特率
                    {
                        return "串口波特率";
                    }
                    else if(language=="EN")
                    {
                        return "Uart BaudRate";
                    }
                    break;
                case Param_string.WOR:
                    if(language=="CN")//WOR时长
                    {
                        return "无线唤醒时间";
                    }
                    else if(language=="EN")
                    {
                        return "Work On Radio Timing";
                    }
                    break;
                case Param_string.Reserved1:


                    break;
                case Param_string.Reserved2:

                    break;
                default: break;
            }
            return null;

        }
    }
  
}
