/*
 * Another radio module model that reuses the E44_Parameter holder and its bit layout. Encoding,
 * decoding, the hex dump, and the address and channel handling therefore behave as they do for
 * that holder. What changes is the per-model data set in the constructor: the air-rate and power
 * labels, Additional, and the frequency constants. Write_Param or Convert_from_Bytes_to_Parameter
 * fills the private holder, and the display methods read it, returning null for reserved fields
 * and for unknown language codes.
 */
namespace RF_Setting
{
    using System;

    public class E44TTL1W_typedef : Module
    {
        /// <summary>
        /// This is the only state of the module, shared by every method below.
        /// </summary>
        private E44_Parameter Param = new E44_Parameter();

        /// <summary>
        /// The 0–31 channel range in this help text matches the clamp in Write_Param.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:917.1MHz + CH*0.2MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:917.1MHz + CH*0.2MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        public E44TTL1W_typedef()
        {
            /*初始化预设参数*/
            this.Preset_Param = new byte[]{0xC0,0x00,0x00,0x1A,0x0F,0x44};

            // There is one label per 3-bit air-rate code, and codes 5–7 all show "5.5Kbps".
            this.Air_Rate_enum = new string[8]{"0.3Kbps","1.2Kbps","2.0Kbps","2.5Kbps","4.8Kbps","5.5Kbps","5.5Kbps","5.5Kbps"};

            // There is one label per 2-bit PA_level value: code 0 shows "30dBm" and code 3 shows
            // "20dBm".
            this.PA_Level_enum = new string[4]{"30dBm","27dBm","24dBm","20dBm"};

            // There is one label per 3-bit WOR_timing value.
            this.WOR_enum = new string[8] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };

            this.Name              = "E32";
            this.ID                =0x44;
            this.Additional        =30;
            this.Freq_base         =900.0;
            // Get_Freq_Now computes CHAN * 1000 / 1000.0 + 900.0 from these two values.
            this.Freq_step         =1000;
        }


        //写入参数
        public override void Write_Param(uint[] Param)
        {
            //SPED,uart波特率,奇偶校验
            this.Param.SPED.UART_Baud = (byte)Param[0];
            // Param is positional: 0 baud, 1 parity, 2 channel, 3 address, 4 air rate, 5 power, 6
            // IO, 7 FEC, 8 fixed mode, 9 wake-up timing. The array needs at least ten elements,
            // and the values are not range-checked.
            this.Param.SPED.Parity = (byte)(Param[1]);

            //CHAN,
            if(Param[2] > 31) Param[2] = 31;
            // The clamp on the line above changes the caller's array in place; for example, 40
            // becomes 31.
            this.Param.CHAN = (byte)(Param[2]);

            //ADDH,ADDL,
            if (Param[3] > 65535) Param[3] = 65535;
            // The 16-bit address splits into two bytes: 4660 gives ADDH 0x12 and ADDL 0x34.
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

            //无线唤醒时间
            this.Param.OPTION.WOR_timing = (byte)Param[9];
        }



        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // With ADDH 0x12, ADDL 0x34, SPED parity 1, baud 3, air 5, CHAN 7, and OPTION fixed 1,
            // IO 1, WOR 0, FEC 1, PA 2, the result is C0 12 34 5D 07 C6.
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
            // The shared holder decodes bytes 1–5 and ignores byte 0.
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }



        public override string Get_Freq_String(string language)
        {
            // The comparison is case-sensitive, so any other code gives null.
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
            // The frame C0 12 34 5D 07 C6 is shown as "0x12, 0x34, 0x5d, 0x7, 0xc6", in lowercase,
            // unpadded hex with the header left out.
            return "0x"+Convert.ToString(this.Param.ADDH, 16)+", 0x"+Convert.ToString(this.Param.ADDL, 16)+", 0x"+Convert.ToString(this.Param.SPED.Get_value(), 16)+", 0x"+Convert.ToString(this.Param.CHAN, 16)+", 0x"+Convert.ToString(this.Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // Channel 7 gives 7 * 1000 / 1000.0 + 900.0 = 907.0, shown as "907.0MHz".
            return (this.Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
        }



        public override string Get_Param_String(Param_string Param, string language)
        {
            switch(Param)
            {
                case Param_string.Addr:
                    // ADDH 0x12 and ADDL 0x34 print as "4660".
                    return Convert.ToString((this.Param.ADDH<<8)|this.Param.ADDL, 10);
                case Param_string.AirRate:
                    // The table is indexed directly by the code, so codes 5, 6 and 7 all display
                    // "5.5Kbps".
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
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
                case Param_string.WOR:
                    // A decoded WOR_timing is 0–7 and always matches one of the eight labels.
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
            }
            // This is reached for the reserved entries and for unknown language codes in the
            // language-dependent cases.
            return null;
        }

        /// <summary>
        /// Only the IO and Parity texts depend on the current values; the others are fixed per
        /// language.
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
                        // Any nonzero IO_mode is shown as push-pull.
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
                        // Codes 0 and 3 both mean no parity, and a code above 3 falls through to
                        // null.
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
                // WOR has help text for this model because Get_Param_String resolves it through
                // WOR_enum.
                case Param_string.WOR:
                    if(language == "CN")
                    {
                        return "无线唤醒时间";
                    }
                    else if(language == "EN")
                    {
                        return "Work On Radio Timing";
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
