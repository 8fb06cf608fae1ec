/*
 * Converts the settings of the higher-power variant between form input, the E49_400_30_Parameter
 * field set and a six-byte device frame, and formats those fields for the UI. Write_Param and
 * Convert_from_Bytes_to_Parameter both overwrite the one stored field set.
 * Convert_from_Parameter_to_Bytes and every getter read from it, so the order of those calls
 * decides what is shown or sent.
 */
using System;

namespace RF_Setting
{
    public class E49400T30S_typedef : Module
    {
        private E49_400_30_Parameter Param = new E49_400_30_Parameter();
        
        private string Freq_string_CN = "信道CH:0 - 64  对应频率:425MHz + CH*0.25MHz";
        private string Freq_string_EN = "Channel:0 - 64  Frequency:425MHz + CH*0.25MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";


        public E49400T30S_typedef()
        {
            //继承父类初始化
            Preset_Param = new byte[6] { 0xC0, 0x00, 0x00, 0x19, 0x2E, 0x00 };
            Air_Rate_enum = new string[8] { "1.2Kbps", "2.4Kbps", "4.8Kbps", "9.6Kbps", "19.2Kbps", "50Kbps", "100Kbps", "200Kbps" };
            // Indexed by the stored PA_level, which the decoder masks to 0-3, so four entries
            // cover every decoded value.
            PA_Level_enum = new string[4] { "30dBm", "27dBm", "24dBm", "21dBm" };
            
            //模块特有参数初始化
            IDname = "E49-400T30S/D";
            Name = "E49";
            ID = 73;
            // ID 73 is shared with E49400T20S_typedef. Among these identity fields, only
            // Additional (30 here, 20 there) and IDname tell the two apart.
            Additional = 30;
            Freq_base = 410.0;
            Freq_step = 500;
        }

        //参数写入
        public override void Write_Param(UInt32[] Param)
        {
            

            //1.串口波特率和空口速率
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Pairty = (byte)Param[1];

            // Clamps in place, changing the caller's array; 255 becomes 200 both there and in
            // CHAN.
            if (Param[2] > 200) Param[2] = 200;//限制写入的参数在设计规格书的容许值内
            this.Param.CHAN = (byte)Param[2];

            //地址
            if (Param[3] > 0xFFFF) Param[3] = 0xFFFF;                       //限制写入的参数在设计规格书的容许值内
            this.Param.ADDH = (byte)((Param[3] >> 8) & 0xFF);
            this.Param.ADDL = (byte)((Param[3] >> 0) & 0xFF);


            this.Param.SPED.Air_rate = (byte)Param[4];

            //发射功率
            this.Param.OPTION.PA_level = (byte)Param[5];

            // Index 8 must exist, so callers pass at least nine values; indices 6 and 7 are
            // skipped.
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            
        }


        public override Byte[] Convert_from_Parameter_to_Bytes()
        {
            // Frame order is address high, address low, SPED, channel, OPTION, the same offsets
            // E49_400_30_Parameter.Convert_from_Bytes_to_Parameter reads back. Byte 3 therefore
            // survives a round trip unchanged, while byte 5 keeps only bits 7 and 0-1.
            Byte[] Pre_Param = new Byte[6] { 0xC0, 0x00, 0x00, 0x00, 0x1A, 0xC4 };
            Pre_Param[1] = this.Param.ADDH;
            Pre_Param[2] = this.Param.ADDL;
            Pre_Param[3] = this.Param.SPED.Get_value();
            Pre_Param[4] = this.Param.CHAN;
            Pre_Param[5] = this.Param.OPTION.Get_value();

            return Pre_Param;
        }

        public override void Convert_from_Bytes_to_Parameter(Byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }


        public override String Get_Freq_String(String language)
        {
            // String == compares ordinally and case-sensitively, so "en" or null falls through to
            // the null return.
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

        public override String Get_ADDR_String(String language)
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


        //读取设备界面现有参数
        public override String Get_Param_Now()
        {
            // Hex digits are lowercase and unpadded, e.g. CHAN 0x0A prints as "0xa".
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override String Get_Freq_Now()
        {
            // The clamp maximum CHAN 200 gives 200 * 500 / 1000.0 + 410.0 = "510.00MHz"; CHAN 0
            // gives "410.00MHz".
            return ((Param.CHAN * Freq_step / 1000.0) + Freq_base).ToString("f2") + "MHz";
        }

        //人可读格式
        public override String Get_Param_String(Param_string Param, String language) //Connectlost得到的参数需要转化为人看得懂的样子
        {
            switch (Param) //枚举用switch
            {
                // High byte shifted up and OR-ed with the low byte, printed in decimal: 0xFF and
                // 0xFF give "65535".
                case Param_string.Addr: return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                case Param_string.Parity: return Uart_Parity_enum[this.Param.SPED.Pairty];
                case Param_string.AirRate: return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel: return Convert.ToString(this.Param.CHAN);
                case Param_string.Power: return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate: return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.Mode: //cfg
                    // Fixed_enable is decoded as a single bit, so it indexes entry 0 or 1 of the
                    // chosen table.
                    if (language == "CN") return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN") return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    else break;
                case Param_string.Reserved1: break;
                case Param_string.Reserved2: break;
                default: break;
            }
            return null;
        }


        /// <summary>
        /// Returns help text for one input box, or null for an unknown language or a field with no
        /// case here, such as Parity.
        /// </summary>
        public override String Get_Param_TXB(Param_string Param, String language) //输入文本框 人可读性解释
        {
            switch (Param) //枚举用switch
            {
                case Param_string.Addr:
                    if (language == "CN") return "10进制,范围：0-65535";
                    else if (language == "EN") return "Decimal Format，Range：0-65535";
                    else break;
                case Param_string.AirRate:
                    if (language == "CN") return "数据在空中传输的速率";
                    else if (language == "EN") return "Data rate in the air";
                    else break;
                case Param_string.Channel:
                    if (language == "CN") return "不同信道对应不同频率,10进制,范围：0-200";
                    else if (language == "EN") return "Carrier Frequency,Decimal，Range：0-200";
                    else break;
                case Param_string.Power:
                    if (language == "CN")
                    {
                        return "模块发射功率";
                    }
                    else if (language == "EN")
                    {
                        return "RF Output Power";
                    }
                    break;
                case Param_string.UartRate:
                    if (language == "CN")
                    {
                        return "串口波特率";
                    }
                    else
                    if (language == "EN")
                    {
                        return "Uart BaudRate";
                    }
                    break;
                case Param_string.WOR:
                    if (language == "CN")
                    {
                        return "无线唤醒时间";
                    }
                    else if (language == "EN")
                    {
                        return "Work On Radio Timing";
                    }
                    break;
                case Param_string.Mode: //cfg

                    if (language == "CN") return "透传或定点";
                    else if (language == "EN") return "Open FixedMode or not";
                    else break;


                case Param_string.Reserved1: break;
                case Param_string.Reserved2: break;
                default: break;
            }
            return null;
        }
    }


}
