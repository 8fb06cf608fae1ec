/*
 * Holds the bit-field classes and field set for the 30 dBm-list variant with base 850.0 MHz,
 * together with the module class that moves settings between form input, that field set and a
 * six-byte device frame. Write_Param stores clamped values, Convert_from_Parameter_to_Bytes packs
 * them, and Convert_from_Bytes_to_Parameter replaces them from a received frame. The field set is
 * shared, so each getter shows the result of whichever write came last.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Packs parity, baud and air rate into frame byte 3.
    /// </summary>
    public class E49_900_30_SPED_typedef
    {
        public byte UART_Baud;
        public byte Air_rate;
        public byte Pairty;
        public byte Get_value()
        {
            // Shifts of 6 and 3 place parity in bits 6-7 and baud in bits 3-5, with air rate in
            // bits 0-2; parity 2, baud 7 and air rate 7 give 0xBF. Unmasked inputs wider than
            // their field overlap the bits above them.
            return (byte)((Pairty << 6) | (UART_Baud << 3) | Air_rate);
        }
    };

    public class E49_900_30_OPTION_typedef
    {
        public byte PA_level;
        public byte Fixed_enable;
        public byte Get_value()
        {
            // Bit 7 holds Fixed_enable and the low bits PA_level; Fixed_enable 0 with PA_level 1
            // gives 0x01.
            return (byte)(Fixed_enable << 7 | PA_level);
        }
    };

    public class E49_900_30_Parameter
    {
        public E49_900_30_SPED_typedef SPED = new E49_900_30_SPED_typedef();
        public E49_900_30_OPTION_typedef OPTION = new E49_900_30_OPTION_typedef();
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;
        /// <summary>
        /// Ignores buffer[0] and reads offsets 1 to 5, so a buffer shorter than six elements throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            // Byte 0xFF decodes to parity 3, baud 7 and air rate 7, which re-encode to 0xFF.
            SPED.Pairty = (byte)((buffer[3] >> 6) & 0x03);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            SPED.Air_rate = (byte)((buffer[3] >> 0) & 0x07);
            CHAN = buffer[4];
            // Byte 5 = 0x7C decodes to Fixed_enable 0 and PA_level 0, because bits 2-6 are
            // discarded.
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            OPTION.PA_level = (byte)((buffer[5] >> 0) & 0x03);
        }
    };

    public class E49900T30S_typedef : Module
    {
        private E49_900_30_Parameter Param = new E49_900_30_Parameter();
        
        /// <summary>
        /// Fixed help text returned by Get_Freq_String; it is not derived from Freq_base or
        /// Freq_step.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 220  对应频率:425MHz + CH*0.25MHz";
        private string Freq_string_EN = "Channel:0 - 220  Frequency:425MHz + CH*0.25MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";


        public E49900T30S_typedef()
        {
            //继承父类初始化
            Preset_Param = new byte[6] { 0xC0, 0x00, 0x00, 0x19, 0x24, 0x00 };
            Air_Rate_enum = new string[8] { "1.2Kbps", "2.4Kbps", "4.8Kbps", "9.6Kbps", "19.2Kbps", "50Kbps", "100Kbps", "200Kbps" };
            // Four labels matching the 0-3 range that the decoder leaves in PA_level.
            PA_Level_enum = new string[4] { "30dBm", "27dBm", "24dBm", "21dBm" };
            
            //模块特有参数初始化
            IDname = "E49-900T30S/D";
            Name = "E49";
            // Same ID as E49900T20S_typedef; Additional 30 and IDname are what differ among these
            // fields.
            ID = 144;
            Additional = 30;
            Freq_base = 850.0;
            Freq_step = 500;
            // Matches E49900T20S_typedef; the ID 73 classes do not assign it.
            longflag = 1;
        }

        //参数写入
        public override void Write_Param(UInt32[] Param)
        {
            

            //1.串口波特率和空口速率
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Pairty = (byte)Param[1];

            // Clamps to 180 in place, so the caller's array also holds 180 afterwards.
            if (Param[2] > 180) Param[2] = 180;//限制写入的参数在设计规格书的容许值内
            this.Param.CHAN = (byte)Param[2];

            //地址
            if (Param[3] > 0xFFFF) Param[3] = 0xFFFF;                       //限制写入的参数在设计规格书的容许值内
            // Address 300 (0x012C) splits into ADDH 0x01 and ADDL 0x2C.
            this.Param.ADDH = (byte)((Param[3] >> 8) & 0xFF);
            this.Param.ADDL = (byte)((Param[3] >> 0) & 0xFF);


            this.Param.SPED.Air_rate = (byte)Param[4];

            //发射功率
            this.Param.OPTION.PA_level = (byte)Param[5];

            // Reading index 8 requires at least nine elements; indices 6 and 7 go unused here.
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            
        }


        public override Byte[] Convert_from_Parameter_to_Bytes()
        {
            // Byte 0 keeps the template value; every other byte is overwritten below.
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
            // Overwrites the shared field set from the device frame, discarding any values stored
            // by an earlier Write_Param.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }


        public override String Get_Freq_String(String language)
        {
            // Only the exact strings "CN" and "EN" match; anything else, including null, returns
            // null.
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
            // Each value prints in lowercase hex without padding, e.g. CHAN 0x05 gives "0x5".
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override String Get_Freq_Now()
        {
            // CHAN 100 gives 100 * 500 / 1000.0 + 850.0 = "900.00MHz". A decoded channel above 180
            // is reported as the 940.00MHz that channel 180 yields.
            if (Param.CHAN <= 180)
            {
                return ((Param.CHAN * Freq_step / 1000.0) + Freq_base).ToString("f2") + "MHz";
            }
            else
            {
                return "940.00MHz";
            }
        }

        //人可读格式
        public override String Get_Param_String(Param_string Param, String language) //Connectlost得到的参数需要转化为人看得懂的样子
        {
            switch (Param) //枚举用switch
            {
                // Recombines the address for decimal display: 0x01 and 0x2C give "300".
                case Param_string.Addr: return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                // The tables are indexed without bounds checks, so an out-of-range field throws
                // IndexOutOfRangeException.
                case Param_string.Parity: return Uart_Parity_enum[this.Param.SPED.Pairty];
                case Param_string.AirRate: return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel: return Convert.ToString(this.Param.CHAN);
                case Param_string.Power: return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate: return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.Mode: //cfg
                    if (language == "CN") return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN") return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    else break;
                case Param_string.Reserved1: break;
                case Param_string.Reserved2: break;
                default: break;
            }
            // Returned for Reserved1, Reserved2, WOR, and Mode with an unknown language.
            return null;
        }


        /// <summary>
        /// Returns fixed help text per field, or null for an unknown language or a field with no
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
                    if (language == "CN") return "不同信道对应不同频率,10进制,范围：0-160";
                    else if (language == "EN") return "Carrier Frequency,Decimal，Range：0-160";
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
