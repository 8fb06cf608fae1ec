/*
 * Holds one radio module model's configuration in a private parameter object, fills it from
 * positional form values or from a received frame, and packs it back into a six-byte frame that
 * starts with 0xC0. The display methods read the same object to show raw hex, the computed
 * frequency, per-field labels and help text. Call Write_Param or Convert_from_Bytes_to_Parameter
 * first, or the getters show only the object's initial values. Text that depends on language
 * returns null unless the code is exactly "CN" or "EN".
 */
namespace RF_Setting
{
    using System;

    public class E42T100S2_typedef : Module
    {
        /// <summary>
        /// This is the only mutable state of the module. Write_Param and
        /// Convert_from_Bytes_to_Parameter overwrite it, and every getter below reads it.
        /// </summary>
        private E42_Parameter Param = new E42_Parameter();

        /// <summary>
        /// These help texts are returned by Get_Freq_String. The 0–63 range matches the clamp in
        /// Write_Param, and 425 MHz plus 0.25 MHz per channel matches Freq_base and Freq_step (250
        /// / 1000) set in the constructor.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 63  对应频率:425MHz + CH*0.25MHz";
        private string Freq_string_EN = "Channel:0 - 63  Frequency:425MHz + CH*0.25MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E42T100S2_typedef()
        {
            /*初始化预设参数*/
            this.Preset_Param = new byte[]{0xC0,0x00,0x00,0x18,0x28,0x60};

            // Get_Param_String indexes these four labels directly by SPED.Air_rate, so that field
            // must be 0–3 or the lookup throws IndexOutOfRangeException.
            this.Air_Rate_enum = new string[4] { "1200", "4800", "9600", "19200" };

            // Get_Param_String indexes this table by OPTION.PA_level, and the four entries cover
            // values 0–3.
            this.PA_Level_enum = new string[4] { "20dbm", "17dbm", "13dbm", "10dbm" };

            this.Name              = "E42";
            this.ID                = 0x42;
            this.Additional        = 20;
            this.Freq_base         = 425.0;
            // Get_Freq_Now uses these two values as Freq_base + CHAN * Freq_step / 1000, so a step
            // of 250 means 0.25 MHz per channel.
            this.Freq_step         = 250;
        }


        //写入参数
        public override void Write_Param(uint[] Param)
        {
            //SPED,uart波特率,奇偶校验
            this.Param.SPED.UART_Baud = (byte)Param[0];
            // Param is positional: 0 UART baud code, 1 parity, 2 channel, 3 address, 4 air rate, 5
            // power, 6 IO mode, 7 FEC, 8 fixed mode. The array needs at least nine elements. Each
            // value is only cast to a byte here, so codes must already fit their bit fields.
            this.Param.SPED.Parity = (byte)(Param[1]);

            //CHAN,
            if (Param[2] > 63) Param[2] = 63;
            // The clamp on the line above writes back into the caller's array, so the caller also
            // sees the corrected channel. For example, 70 becomes 63.
            this.Param.CHAN = (byte)(Param[2]);

            //ADDH,ADDL,
            if (Param[3] > 65535) Param[3] = 65535;
            // The 16-bit address is split into two bytes: 4660 (0x1234) gives ADDH 0x12 and ADDL
            // 0x34. The 65535 clamp keeps the high part within one byte.
            this.Param.ADDH = (byte)(Param[3] >> 8);
            this.Param.ADDL = (byte)(Param[3] & 0xFF);

            //SPED,空中速率
            this.Param.SPED.Air_rate = (byte)Param[4];

            //OPTION,发射功率
            this.Param.OPTION.PA_level = (byte)Param[5];

            //IO电平
            this.Param.OPTION.IO_mode = (byte)Param[6];

            //FEC
            this.Param.OPTION.FEC_enable = (byte)Param[7];

            //透传or定点/休眠or遥控
            this.Param.OPTION.Fixed_enable = (byte)Param[8];
        }



        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // The frame order is header, address high, address low, packed SPED, channel, packed
            // OPTION. Get_Param_Now lists the last five in the same order.
            byte[] buffer = new byte[6];

            //文件头
            buffer[0] = 0xC0;

            //模块地址
            buffer[1] = this.Param.ADDH;
            buffer[2] = this.Param.ADDL;

            //串口校验,串口波特率,空中速率
            buffer[3] = this.Param.SPED.Get_value();

            //模块信道
            buffer[4] = this.Param.CHAN;

            //发射功率,IO电平,透传or定点/休眠or遥控
            buffer[5] = this.Param.OPTION.Get_value();

            return buffer;
        }

        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // All decoding is done by E42_Parameter, so the byte layout accepted here is defined
            // by that class.
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }



        public override string Get_Freq_String(string language)
        {
            // The string comparison is exact and case-sensitive, so "cn" or "en" returns null.
            if(language == "CN")
            {
                return this.Freq_string_CN;
            }
            else if(language == "EN")
            {
                return this.Freq_string_EN;
            }
            else return null;
        }


        public override string Get_ADDR_String(string language)
        {
            if(language == "CN")
            {
                return this.ADDR_string_CN;
            }
            else if(language == "EN")
            {
                return this.ADDR_string_EN;
            }
            else return null;
        }


        public override string Get_Param_Now()
        {
            // Convert.ToString with base 16 gives lowercase, unpadded hex. ADDH 0x05, ADDL 0x34,
            // SPED 0x1A, CHAN 0x0F, OPTION 0x44 prints as "0x5, 0x34, 0x1a, 0xf, 0x44", and the
            // header byte is not shown.
            return "0x"+Convert.ToString(this.Param.ADDH, 16)+", 0x"+Convert.ToString(this.Param.ADDL, 16)+", 0x"+Convert.ToString(this.Param.SPED.Get_value(), 16)+", 0x"+Convert.ToString(this.Param.CHAN, 16)+", 0x"+Convert.ToString(this.Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // Channel 10 gives 10 * 250 / 1000.0 + 425.0 = 427.5, which "f1" formats as
            // "427.5MHz".
            return (this.Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
        }



        public override string Get_Param_String(Param_string Param, string language)
        {
            switch(Param)
            {
                case Param_string.Addr:
                    // The two address bytes are rebuilt into one number and printed in decimal.
                    // For example, ADDH 0x12 with ADDL 0x34 gives "4660".
                    return Convert.ToString((this.Param.ADDH<<8)|this.Param.ADDL, 10);
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
                    // In the language-dependent cases, a code other than "CN" or "EN" breaks out
                    // of the switch and reaches the final null.
                    if(language == "CN") return Convert.ToString(FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if(language == "EN") return Convert.ToString(FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    break;
                case Param_string.IO:
                    //IO
                    if(language == "CN") return Convert.ToString(IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    else if(language == "EN") return Convert.ToString(IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Param_string.Mode:
                    //工作模式:定点
                    if(language == "CN") return Convert.ToString(Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if(language == "EN") return Convert.ToString(Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                case Param_string.Parity:
                    //串口校验位
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                // Write_Param sets no wake-up timing for this model, and Get_Param_TXB reports it
                // as not supported, so WOR gives null here like the reserved entries.
                case Param_string.WOR:
                    break;
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
            }
            return null;
        }

        /// <summary>
        /// This returns the help text shown beside each field. Only the IO and Parity texts depend
        /// on the current values; the rest are fixed per language.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            switch(Param)
            {
                case Param_string.Addr:
                    //模块地址
                    if(language == "CN") return "10进制";
                    else if(language == "EN") return "Decimal Format";
                    break;
                case Param_string.AirRate:
                    //空中速率
                    if(language == "CN") return "数据在空中传输的速率";
                    else if(language == "EN") return "Data rate in the air";
                    break;
                case Param_string.Channel:
                    //模块信道
                    if(language == "CN") return "不同信道对应不同频率,10进制";
                    else if(language == "EN") return "Carrier Frequency,Decimal";
                    break;
                case Param_string.FEC:
                    //FEC
                    if(language == "CN") return "前向纠错算法";
                    else if(language == "EN") return "Forward Error Correction";
                    break;
                case Param_string.IO:
                    //IO
                    if(language == "CN")
                    {
                        // Any IO_mode other than 0 is shown as push-pull with pull-up.
                        if(this.Param.OPTION.IO_mode == 0){
                            return "开漏,浮空";
                        }else{
                            return "推挽,上拉";
                        }
                    }
                    else if(language == "EN" )
                    {
                        if(this.Param.OPTION.IO_mode == 0){
                            return "OpenDrain,Floating";
                        }else{
                            return "PushPull,PullUp";
                        }
                    }
                    break;
                case Param_string.Mode:
                    //工作模式:定点
                    if(language == "CN") return "透传或定点";
                    else if(language == "EN") return "Open FixedMode or not";
                    break;
                case Param_string.Parity:
                    //串口校验位
                    if(language == "CN")
                    {
                        // Parity codes 0 and 3 both mean no parity. A code above 3 matches no
                        // branch and ends in the final null.
                        if(this.Param.SPED.Parity==0b00 || this.Param.SPED.Parity==0b11){
                            return "无奇偶校验";
                        }else if(this.Param.SPED.Parity==0b01){
                            return "奇校验";
                        }else if(this.Param.SPED.Parity==0b10){
                            return "偶校验";
                        }
                    }
                    else if(language == "EN")
                    {
                        if(this.Param.SPED.Parity==0b00 || this.Param.SPED.Parity==0b11){
                            return "None Parity";
                        }else if(this.Param.SPED.Parity==0b01){
                            return "Odd Parity";
                        }else if(this.Param.SPED.Parity==0b10){
                            return "Even Parity";
                        }
                    }
                    break;
                case Param_string.Power:
                    if(language == "CN")
                    {
                        return "模块发射功率";
                    }
                    else if(language == "EN")
                    {
                        return "RF Output Power";
                    }
                    break;
                case Param_string.UartRate:
                    if(language == "CN")
                    {
                        return "串口波特率";
                    }
                    else if(language == "EN")
                    {
                        return "Uart BaudRate";
                    }
                    break;
                // WOR gets a "not supported" text here, while Get_Param_String returns null for
                // it.
                case Param_string.WOR:
                    if(language == "CN")
                    {
                        return "不支持";
                    }
                    else if(language == "EN")
                    {
                        return "Not Supported";
                    }
                    break;
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
            }
            return null;
        }
    }
}
