/*
 * Converts one module variant's settings between three forms: a number array from the input form,
 * a stored field set, and a six-byte frame exchanged with the device. Write_Param clamps the array
 * and fills the field set. Convert_from_Parameter_to_Bytes packs the field set into a frame, and
 * Convert_from_Bytes_to_Parameter overwrites it from a frame the device returned. Every getter
 * therefore reports whichever of the two ran last. The three small classes at the end pack and
 * unpack the same bit fields for E49400T30S_typedef.
 */
using System;

namespace RF_Setting
{
    public class E49400T20S_typedef : Module
    {
        private E49_400_Parameter Param = new E49_400_Parameter();
        
        private string Freq_string_CN = "信道CH:0 - 64  对应频率:425MHz + CH*0.25MHz";
        private string Freq_string_EN = "Channel:0 - 64  Frequency:425MHz + CH*0.25MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";


        public E49400T20S_typedef()
        {
            //继承父类初始化
            Preset_Param = new byte[6] { 0xC0, 0x00, 0x00, 0x19, 0x2E, 0x00 };
            Air_Rate_enum = new string[8] { "1.2Kbps", "2.4Kbps", "4.8Kbps", "9.6Kbps", "19.2Kbps", "50Kbps", "100Kbps", "200Kbps" };
            PA_Level_enum = new string[4] { "20dBm", "17dBm", "14dBm", "10dBm" };
            
            //模块特有参数初始化
            IDname = "E49-400T20S/D";
            Name = "E49";
            ID = 73;
            Additional = 20;
            // Get_Freq_Now computes Freq_base + CHAN * Freq_step / 1000.0, so Freq_step is in
            // thousandths of a MHz: 500 means 0.5 MHz per channel.
            Freq_base = 410.0;
            Freq_step = 500;
        }

        //参数写入
        public override void Write_Param(UInt32[] Param)
        {
            

            //1.串口波特率和空口速率
            this.Param.SPED.UART_Baud = (byte)Param[0];
            this.Param.SPED.Pairty = (byte)Param[1];

            // The clamp writes back into the caller's array, so after the call Param[2] is at most
            // 200; an input of 250 becomes 200 there as well as in CHAN.
            if (Param[2] > 200) Param[2] = 200;//限制写入的参数在设计规格书的容许值内
            this.Param.CHAN = (byte)Param[2];

            //地址
            if (Param[3] > 0xFFFF) Param[3] = 0xFFFF;                       //限制写入的参数在设计规格书的容许值内
            // Splits the 16-bit address: 0x1234 gives ADDH 0x12 and ADDL 0x34. An input of 70000
            // is first clamped to 0xFFFF, so both bytes become 0xFF.
            this.Param.ADDH = (byte)((Param[3] >> 8) & 0xFF);
            this.Param.ADDL = (byte)((Param[3] >> 0) & 0xFF);


            this.Param.SPED.Air_rate = (byte)Param[4];

            //发射功率
            this.Param.OPTION.PA_level = (byte)Param[5];

            // Reads index 8, so the array needs at least nine elements or an
            // IndexOutOfRangeException is thrown; indices 6 and 7 are not read here.
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
            
        }


        public override Byte[] Convert_from_Parameter_to_Bytes()
        {
            // A fresh array is built on each call. Byte 0 keeps the template value, while bytes 1
            // to 5 are all overwritten below, so the template's trailing values never reach the
            // result.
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
            // Replaces the stored fields with values taken from the device frame, so later getters
            // and Convert_from_Parameter_to_Bytes reflect the device rather than the last
            // Write_Param.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }


        public override String Get_Freq_String(String language)
        {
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
            // Convert.ToString(x, 16) gives lowercase hex without zero padding, so ADDH 0x05 and
            // ADDL 0xAB print as "0x5, 0xab", and the width of each entry varies.
            return "0x" + Convert.ToString(Param.ADDH, 16)+", 0x"+ Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override String Get_Freq_Now()
        {
            // CHAN 10 gives 10 * 500 / 1000.0 = 5.0, plus 410.0, formatted as "415.00MHz".
            // Dividing by 1000.0 rather than 1000 keeps the half-MHz step.
            return ((Param.CHAN * Freq_step / 1000.0) + Freq_base).ToString("f2") + "MHz";
        }

        //人可读格式
        public override String Get_Param_String(Param_string Param, String language) //Connectlost得到的参数需要转化为人看得懂的样子
        {
            switch (Param) //枚举用switch
            {
                case Param_string.Addr: return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                // Each lookup indexes its table with the raw stored value, so a value past the
                // table's end throws IndexOutOfRangeException instead of returning null.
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
            // Reached for Reserved1, Reserved2, any member without a case here such as WOR, and
            // Mode with a language other than "CN" or "EN".
            return null;
        }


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


    public class E49_400_30_SPED_typedef
    {
        public byte UART_Baud;
        public byte Air_rate;
        public byte Pairty;
        public byte Get_value()
        {
            // Parity goes in bits 6-7, baud in bits 3-5 and air rate in bits 0-2: parity 0, baud 3
            // and air rate 2 give 0x1A. Fields are not masked first, so each must already fit its
            // width; a baud of 8 would land in the parity bits.
            return (byte)((Pairty << 6) | (UART_Baud << 3) | Air_rate);
        }
    };

    public class E49_400_30_OPTION_typedef
    {
        public byte PA_level;
        public byte Fixed_enable;
        public byte Get_value()
        {
            // Mode flag in bit 7, power level in the low bits: Fixed_enable 1 and PA_level 2 give
            // 0x82.
            return (byte)(Fixed_enable << 7 | PA_level);
        }
    };

    public class E49_400_30_Parameter
    {
        public E49_400_30_SPED_typedef SPED = new E49_400_30_SPED_typedef();
        public E49_400_30_OPTION_typedef OPTION = new E49_400_30_OPTION_typedef();
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;
        /// <summary>
        /// Decodes by fixed offsets 1 to 5 and ignores byte 0, so the buffer needs at least six
        /// elements. For example, byte 3 = 0x1A gives parity 0, baud 3 and air rate 2, and byte 5 =
        /// 0xC4 gives Fixed_enable 1 and PA_level 0.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            SPED.Pairty = (byte)((buffer[3] >> 6) & 0x03);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            SPED.Air_rate = (byte)((buffer[3] >> 0) & 0x07);
            CHAN = buffer[4];
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            // Only bits 7 and 0-1 of byte 5 are kept and bits 2-6 are dropped, so decoding 0xC4
            // and re-encoding it yields 0x80.
            OPTION.PA_level = (byte)((buffer[5] >> 0) & 0x03);
        }
    };
}
