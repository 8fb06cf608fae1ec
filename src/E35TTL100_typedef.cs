/*
 * Describes a radio module model whose settings live in one E35_Parameter object, with a full
 * 16-bit address and 256 channels. Write_Param fills that object from an index array, clamping
 * channel and address. Convert_from_Parameter_to_Bytes packs it into a six-byte frame with a 0xC0
 * header, and Convert_from_Bytes_to_Parameter reloads it through E35_Parameter. The Get_ methods
 * read the same object to give a hex dump, the carrier frequency as 475 MHz plus 0.1 MHz per
 * channel, and value or help strings in Chinese or English. FEC and WOR have values and help text
 * here, while both reserved slots yield null.
 */
using System;

namespace RF_Setting
{
    //定义模块类的初始状态
    public class E35TTL100_typedef : Module
    {
        //E35的参数结构体成员变量,与字节的对应关系可在比特字节映射说明中查找
        E35_Parameter Param = new E35_Parameter();


        //频率对应频道中文提示
        string Freq_string_CN = "信道CH:0 - 255  对应频率:475MHz + CH*0.1MHz";
        //频率对应频道英文提示
        string Freq_string_EN = "Channel:0 - 255  Frequency:475MHz + CH*0.1MHz";
        //地址对应频道中文提示
        string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        //地址对应频道英文提示
        string ADDR_string_EN = "Address: 0 - 0xFFFF";

        //模块的构造函数
        public E35TTL100_typedef()
        {
            //模块的出厂设置数据为6字节
            Preset_Param = new byte[6];
            //E35的默认出厂设置
            Preset_Param[0] = 0xC0;
            // The preset has the same six-byte length and the same 0xC0 first byte as the frame
            // that Convert_from_Parameter_to_Bytes builds.
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x96;
            Preset_Param[5] = 0x44;

            //模块的空气传输速率有8种，最低1Kbps，最高25Kbps
            Air_Rate_enum = new string[8];
            // Get_Param_String uses SPED.Air_rate as a direct index into these eight entries, so
            // Air_rate must be 0–7.
            Air_Rate_enum[0] = "1Kbps";
            Air_Rate_enum[1] = "2Kbps";
            Air_Rate_enum[2] = "5Kbps";
            Air_Rate_enum[3] = "8Kbps";
            Air_Rate_enum[4] = "10Kbps";
            Air_Rate_enum[5] = "15Kbps";
            Air_Rate_enum[6] = "20Kbps";
            Air_Rate_enum[7] = "25Kbps";
            //模块的发射功率有4个档，最强20dBm,最弱10dBm
            PA_Level_enum = new string[4];
            // Indexed by OPTION.PA_level for the Power lookup, so PA_level must stay in 0–3.
            PA_Level_enum[0] = "20dBm";
            PA_Level_enum[1] = "17dBm";
            PA_Level_enum[2] = "14dBm";
            PA_Level_enum[3] = "10dBm";

            //模块的RF唤醒发送时长有8个档位，最小250ms
            WOR_enum = new string[8];
            // Indexed by OPTION.WOR_timing. The entries rise in 250 ms steps, so index n reads
            // (n+1)*250 ms; for example, index 3 gives 1000ms.
            WOR_enum[0] = "250ms";
            WOR_enum[1] = "500ms";
            WOR_enum[2] = "750ms";
            WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms";
            WOR_enum[5] = "1500ms";
            WOR_enum[6] = "1750ms";
            WOR_enum[7] = "2000ms";


            Name = "E30";
            ID = 53;
            Additional = 20;
            // Get_Freq_Now adds CHAN * 100 / 1000.0 to this base, giving 0.1 MHz per channel, as
            // the hint strings state.
            Freq_base = 475;
            Freq_step = 100;

        }

        //根据输入的参数修改对应模块参数的字节数组
        public override void Write_Param(uint[] Param)
        {

            // Param slots are 0 baud, 1 parity, 2 channel, 3 address, 4 air rate, 5 power, 6 IO
            // mode, 7 FEC, 8 fixed mode and 9 WOR timing; slot 10 is not read. Every field except
            // channel and address is narrowed by a byte cast with no range check, so the caller
            // must pass indexes that fit the label tables.
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Parity = (byte)Param[1];
            // Capping at 255 keeps the byte cast from wrapping a large channel number to a small
            // one. The capped value is also written back into the caller's array.
            if (Param[2] > 255) Param[2] = 255;
            this.Param.CHAN = (byte)Param[2];
            // Caps the address at 16 bits and then splits it into two bytes. For example, 0x1234
            // gives ADDH 0x12 and ADDL 0x34, while 0x12345 is first capped to 0xFFFF.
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

        //将模块的参数结构体转换为模块对应的参数字节数组
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // A new array is returned on each call, in this order: 0xC0 header, ADDH, ADDL, packed
            // SPED byte, channel, packed OPTION byte.
            byte[] RF_Param_buff = new byte[6];

            RF_Param_buff[0] = 0xc0;

            RF_Param_buff[1] = Param.ADDH;
            RF_Param_buff[2] = Param.ADDL;

            // SPED.Get_value combines parity, baud and air rate into this single byte.
            RF_Param_buff[3] = Param.SPED.Get_value();


            RF_Param_buff[4] = Param.CHAN;

            RF_Param_buff[5] = Param.OPTION.Get_value();

            return RF_Param_buff;
        }

        //将模块的参数字节数组转换为模块对应的参数结构体
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Delegates parsing to E35_Parameter, which overwrites the working settings that all
            // the Get_ methods read.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }




        /// <summary>
        /// Returns the channel hint for "CN" or "EN" and null for any other value.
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
        /// <summary>
        /// Shows frame bytes 1–5 as unpadded lowercase hex, leaving out the 0xC0 header; for
        /// example, ADDH 0 and ADDL 5 print as 0x0, 0x5.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        { 
        
            // For example, channel 150 gives 150 * 100 / 1000.0 + 475 = 490.0MHz. "f1" keeps one
            // decimal place and uses the current culture's decimal separator.
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// Returns one setting's current value as text. The argument Param hides the field, so
        /// stored values are read through this.Param, and each table lookup uses the raw field as
        /// an index, so an out-of-range value throws.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language) 
        {
            switch (Param)
            {
                // Joins ADDH and ADDL into one 16-bit address printed in decimal; for example,
                // 0x12 and 0x34 give 4660.
                case Param_string.Addr: return Convert.ToString( (this.Param.ADDH<<8|this.Param.ADDL),10);
                case Param_string.AirRate: return Air_Rate_enum[this.Param.SPED.Air_rate];
                    case Param_string.Channel: return Convert.ToString(this.Param.CHAN);
                    case Param_string.FEC:
                    // FEC, IO and Mode each pick a Chinese or English table; for any other
                    // language the case breaks and the method returns null.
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
                    case Param_string.Parity: return Uart_Parity_enum[this.Param.SPED.Parity];
                    case Param_string.Power: return PA_Level_enum[this.Param.OPTION.PA_level];
                    case Param_string.UartRate: return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                    // WOR returns the timing label for the stored index, while both reserved slots
                    // break to null.
                    case Param_string.WOR:return WOR_enum[this.Param.OPTION.WOR_timing];
                case Param_string.Reserved1:break;
                case Param_string.Reserved2:break;
            }
            return null;

        }

        //返回各个参数对应的说明的字符串，中文,语言设置传入是CN
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Returns help text for each setting. Only IO and Parity depend on the stored value,
            // and every case yields null for a language other than "CN" or "EN".
            switch (Param) 
            {
                case Param_string.Addr:
                    {
                        if (language == "CN")
                        {
                            return "10进制";
                        }
                        else if (language == "EN")
                        {
                            return "Decimal Format";
                        }
                        break;
                    }
                case Param_string.AirRate:
                    {
                        if (language == "CN")
                        {
                            return "数据在空中传输的速率";
                        }
                        else if (language == "EN")
                        {
                            return "Data rate in the air";
                        }
                        break;
                    }
                case Param_string.Channel:
                    {
                        if (language == "CN")
                        {
                            return "不同信道对应不同频率,10进制";
                        }
                        else if (language == "EN")
                        {
                            return "Carrier Frequency,Decimal";
                        }
                        break;
                    }
                case Param_string.FEC:
                    {
                        if (language == "CN")
                        {
                            return "前向纠错算法";
                        }
                        else if (language == "EN")
                        {
                            return "Forward Error Correction";
                        }
                        break;
                    }
                case Param_string.IO:
                    {
                        if (language == "CN")
                        {
                            // IO_mode 0 gives the open-drain text; any non-zero value gives the
                            // push-pull text.
                            if (this.Param.OPTION.IO_mode == 0)
                            {
                                return "开漏,浮空";
                            }
                            return "推挽,上拉";
                        }
                       
                        else if (language == "EN")
                        {
                            if (this.Param.OPTION.IO_mode == 0)
                            {
                                return "OpenDrain,Floating";
                            }
                            return "PushPull,PullUp";
                        }
                        break;
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN")
                        {
                            return "透传或定点";
                        }
                        else if (language == "EN")
                        {
                            return "Open FixedMode or not";
                        }
                        break;
                    }
                case Param_string.Parity:
                    {
                        if (language == "CN")
                        {
                            // Either of the two no-parity enum values gives the no-parity text. A
                            // value matching none of the four comparisons breaks out, and the
                            // method yields null.
                            if ((this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free)||(this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2))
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
                            if ((this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free) || (this.Param.SPED.Parity == (uint)SPED_typedef.Parity_perf.Parity_Free2))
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
                // Neither reserved slot has help text on this model, so both return null.
                case Param_string.Reserved1:
                        {
                            break;
                        }
                case Param_string.Reserved2:
                    {
                        break;
                    }
            }
            return null;
        }

    }
}
