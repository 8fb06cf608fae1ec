/*
 * Models a radio module with its own parameter classes. E43_Parameter holds address, channel and
 * two packed bytes; E43_SPED_typedef and E43_OPTION_typedef pack their fields into those bytes
 * with Get_value, and E43_Parameter.Convert_from_Bytes_to_Parameter unpacks them with the matching
 * shifts and masks. E43_433T13S_typedef keeps one E43_Parameter, fills it from a UInt32 array or a
 * byte frame, builds the six-byte frame from it, and gives labels and help texts in CN or EN.
 * Unlike the other module classes here, its parameters have no parity, IO, FEC or WOR fields.
 */
using System;

namespace RF_Setting
{
    public class E43_SPED_typedef
    {
        public byte UART_Baud;
        public byte Air_rate;

        /// <summary>
        /// Packs the baud code into bits 3-5 and the air rate into bits 0-2: UART_Baud 3 and
        /// Air_rate 0 give 0x18. Air_rate must stay below 8 or its high bits land in the baud
        /// field, and baud bits above bit 5 are dropped when read back with the 0x07 mask.
        /// </summary>
        public byte Get_value()
        {
            return (byte)((UART_Baud << 3) | (Air_rate));
        }
    }

    public class E43_OPTION_typedef
    {
        public byte PA_level;
        public byte Fixed_enable;

        /// <summary>
        /// Puts Fixed_enable in bit 7 and PA_level in the low bits; only bits 0-1 and 7 survive
        /// Convert_from_Bytes_to_Parameter, so PA_level should be 0-3 and Fixed_enable 0 or 1.
        /// </summary>
        public byte Get_value()
        {
            return (byte)((Fixed_enable << 7) | (PA_level));
        }
    }

    //定义参数结构体 
    public class E43_Parameter
    {
        public byte ADDH;
        public byte ADDL;
        public E43_SPED_typedef SPED = new E43_SPED_typedef();
        public byte CHAN;
        public E43_OPTION_typedef OPTION = new E43_OPTION_typedef();

        /// <summary>
        /// Reverses the two Get_value packings; buffer[0] is skipped and the buffer needs at least
        /// six bytes. Example: byte 3 of 0x18 gives UART_Baud 3 and Air_rate 0, and byte 5 of 0x80
        /// gives Fixed_enable 1 and PA_level 0.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            SPED.Air_rate = (byte)((buffer[3]) & 0x07);
            CHAN = buffer[4];
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            OPTION.PA_level = (byte)((buffer[5]) & 0x03);
        }
    }
    public class E43_433T13S_typedef : Module
    {
        public E43_433T13S_typedef()
        {
            // Read in the frame order of Convert_from_Parameter_to_Bytes, this unpacks to address
            // 0, UART_Baud 3, Air_rate 0, channel 32 (425 + 32 * 0.25 = 433.00MHz in Get_Freq_Now)
            // and OPTION 0.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x20;
            Preset_Param[5] = 0x00;

            // Indexed by the 3-bit air-rate code, so every code has a label; codes 2-7 share one.
            Air_Rate_enum = new string[8];   //18h = 000 11 000 
            Air_Rate_enum[0] = "1.2Kbps";
            Air_Rate_enum[1] = "4.8Kbps";
            Air_Rate_enum[2] = "9.6Kbps";
            Air_Rate_enum[3] = "9.6Kbps";
            Air_Rate_enum[4] = "9.6Kbps";
            Air_Rate_enum[5] = "9.6Kbps";
            Air_Rate_enum[6] = "9.6Kbps";
            Air_Rate_enum[7] = "9.6Kbps";

            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "13dBm";
            PA_Level_enum[1] = "10dBm";
            PA_Level_enum[2] = "7dBm";
            PA_Level_enum[3] = "3dBm"; 

            Name = "E43";
            ID = 0x43;
            Additional = 13;
            Freq_base = 425;
            Freq_step = 250;   //当前工作信道转换引起的发射频率偏差为：425 + CH*0.25M
        }

        /// <summary>
        /// Shared state for every method below; it is declared after the constructor but, as a
        /// field initialiser, is created before the constructor body runs.
        /// </summary>
        private E43_Parameter Param= new E43_Parameter();

        /// <summary>
        /// Reads only slots 0, 2, 3, 4, 5 and 8 of the ten-slot array (baud, channel, address, air
        /// rate, power, fixed mode); the parity, IO, FEC and WOR slots are ignored because
        /// E43_Parameter has no fields for them.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[0];
            // The channel is clamped to 63 before the byte cast, and the clamped value is written
            // back into the caller's array.
            if (Param[2] > 63) Param[2] = 63;
            this.Param.CHAN = (byte)Param[2];
            if (Param[3] > 65535) Param[3] = 65535;
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xFF);
            this.Param.SPED.Air_rate = (byte)Param[4];
            this.Param.OPTION.PA_level = (byte)Param[5];
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
        }
        /// <summary>
        /// Same frame layout as the other module classes, built from the E43 packings above; byte 0
        /// is always 0xC0.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] buf = new byte[6];
            buf[0] = 0xC0;
            buf[1] = Param.ADDH;
            buf[2] = Param.ADDL;
            buf[3] = Param.SPED.Get_value();
            buf[4] = Param.CHAN;
            buf[5] = Param.OPTION.Get_value();

            return buf;
        }

        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
           Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        private string Freq_string_CN = "信道CH:0 - 64  对应频率:425MHz + CH*0.25MHz";
        private string Freq_string_EN = "Channel:0 - 64  Frequency:425MHz + CH*0.25MHz";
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
            else return null;
        }

        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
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
            // Without the 0xC0 and without zero padding, the preset frame loaded through
            // Convert_from_Bytes_to_Parameter prints as 0x0, 0x0, 0x18, 0x20, 0x0.
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // Two decimals because channels are 0.25MHz apart: channel 1 gives 425.25MHz, which
            // one decimal would round.
            return (((double)Param.CHAN * Freq_step / 1000)+Freq_base).ToString("f2") + "MHz";
        }

        /// <summary>
        /// Handles only the fields this module stores; parity, FEC, IO and WOR fall to default and
        /// return null, as does Mode for a language other than CN or EN.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // Rejoins the two address bytes in decimal: ADDH 0x12 and ADDL 0x34 print
                    // 4660.
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.Mode:
                    if (language == "CN")
                        return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN")
                        return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Returns a short help text per field in CN or EN, and null for any other language or
        /// unlisted field.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    if (language == "CN")return "10进制";
                    else if (language == "EN")return "Decimal Format";
                    break;
                case Param_string.AirRate:
                    if (language == "CN")return "数据在空中传输的速率";
                    else if (language == "EN")return "Data rate in the air";
                    break;
                case Param_string.Channel:
                    if (language == "CN")return "不同信道对应不同频率,10进制";
                    else if (language == "EN")return "Carrier Frequency,Decimal";
                    break;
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
                    else if (language == "EN") 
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
                case Param_string.Mode:
                    if (language == "CN")return "透传或定点";
                    else if (language == "EN")return "Open FixedMode or not";
                    break;
                default:
                    break;
            }
            return null;
        }
    }
}
