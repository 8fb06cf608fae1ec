/*
 * Defines a six-byte configuration frame and a module class that edits, encodes and displays it.
 * Two field groups pack their members into one byte each, one for serial settings and one for
 * options. A holder keeps the address, channel and both groups, and it can decode a frame back
 * into them. The module class fills the holder from positional form values or a received frame,
 * encodes it behind a 0xC0 header, and renders labels, help texts and the channel frequency from
 * it. Encoding and decoding use the same bit positions, so a decoded then re-encoded frame keeps
 * bytes 1–5 unchanged.
 */
namespace RF_Setting
{
    using System;

    /// <summary>
    /// These settings share one frame byte: parity in bits 7–6, UART baud code in bits 5–3, and air
    /// rate in bits 2–0.
    /// </summary>
    public class E44_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;

        public byte Get_value()
        {
            // The fields are ORed without masking, so each must already fit its width (parity 0–3,
            // the other two 0–7) or it spills into its neighbour's bits. For example, parity 1,
            // baud 3 and air rate 5 give 64 | 24 | 5 = 0x5D.
            return (byte)(this.Parity<<6 | this.UART_Baud<<3 | this.Air_rate);
        }
    }

    /// <summary>
    /// The option byte holds fixed mode in bit 7, IO mode in bit 6, wake-up timing in bits 5–3, FEC
    /// in bit 2 and power level in bits 1–0.
    /// </summary>
    public class E44_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte PA_level;

        public byte Get_value()
        {
            // This uses the same unmasked packing. Fixed 1, IO 1, WOR 0, FEC 1, PA 2 gives 128 |
            // 64 | 0 | 4 | 2 = 0xC6.
            return (byte)(this.Fixed_enable<<7 | this.IO_mode<<6 | this.WOR_timing<<3 | this.FEC_enable<<2 | this.PA_level);
        }
    }

    /// <summary>
    /// The two field groups are created together with the holder, so callers can set their members
    /// directly without constructing them first.
    /// </summary>
    public class E44_Parameter
    {
        public byte ADDH;
        public byte ADDL;
        public E44_SPED_typedef SPED = new E44_SPED_typedef();
        public byte CHAN;
        public E44_OPTION_typedef OPTION = new E44_OPTION_typedef();

        /// <summary>
        /// This reads bytes 1–5 and ignores byte 0, so the header value is not checked. The buffer
        /// needs at least six bytes or indexing throws IndexOutOfRangeException.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.ADDH = buffer[1];
            this.ADDL = buffer[2];

            // The masks keep each field in range. For example, 0x5D splits into parity 1, baud 3
            // and air rate 5, which re-packs to 0x5D.
            this.SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            this.SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            this.SPED.Air_rate = (byte)((buffer[3]) & 0x07);

            this.CHAN = buffer[4];

            // Together these five fields take all eight bits. For example, 0xC6 splits into fixed
            // 1, IO 1, WOR 0, FEC 1, PA 2.
            this.OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            this.OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            this.OPTION.WOR_timing = (byte)((buffer[5] >> 3) & 0x07);
            this.OPTION.FEC_enable = (byte)((buffer[5] >> 2) & 0x01);
            this.OPTION.PA_level = (byte)((buffer[5]) & 0x03);
        }
    }

    public class E44TTL100_typedef : Module
    {
        /// <summary>
        /// This is the only state of the module. Write_Param and Convert_from_Bytes_to_Parameter
        /// fill it, and every getter reads it.
        /// </summary>
        private E44_Parameter Param = new E44_Parameter();


        /// <summary>
        /// The 0–31 range matches the clamp in Write_Param, and 900 MHz plus 1 MHz per channel
        /// matches Freq_base and Freq_step set below.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:900MHz + CH*1MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:900MHz + CH*1MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        public E44TTL100_typedef()
        {
            /*初始化预设参数*/
            this.Preset_Param = new byte[]{0xC0,0x00,0x00,0x1A,0x0F,0x44};

            // There are eight entries, so every 3-bit air-rate code decoded from a frame has a
            // label. Codes 5–7 all display 19200.
            this.Air_Rate_enum = new string[8]{"300","1200","2400","4800","9600","19200","19200","19200"};

            // The four entries cover every 2-bit PA_level value.
            this.PA_Level_enum = new string[4]{"20dBm","17dBm","14dBm","10dBm"};

            // The eight entries cover every 3-bit WOR_timing value, in 250 ms steps.
            this.WOR_enum = new string[8] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };

            this.Name              = "E32";
            this.IDname            = "E32-915T20S/D";
            this.ID                =0x44;
            this.Additional        =20;
            this.Freq_base         =900.0;
            // In Get_Freq_Now, a step of 1000 divided by 1000.0 gives 1 MHz per channel.
            this.Freq_step         =1000;
        }



        //写入参数
        public override void Write_Param(uint[] Param)
        {
            //SPED,uart波特率,奇偶校验
            this.Param.SPED.UART_Baud = (byte)Param[0];
            // Param is positional: 0 baud, 1 parity, 2 channel, 3 address, 4 air rate, 5 power, 6
            // IO, 7 FEC, 8 fixed mode, 9 wake-up timing. The array needs at least ten elements,
            // and values are cast to bytes without range checks.
            this.Param.SPED.Parity = (byte)(Param[1]);

            //CHAN,
            if(Param[2] > 31) Param[2] = 31;
            // The clamp on the line above writes 31 back into the caller's array. For example, 40
            // becomes 31.
            this.Param.CHAN = (byte)(Param[2]);

            //ADDH,ADDL,
            if (Param[3] > 65535) Param[3] = 65535;
            // The 65535 clamp keeps the high byte in range. For example, 4660 splits into ADDH
            // 0x12 and ADDL 0x34.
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
            // Bytes 3 and 5 come from the two group packers, so for in-range fields this is the
            // inverse of E44_Parameter.Convert_from_Bytes_to_Parameter over bytes 1–5.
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
            // The holder does the decoding, and it ignores byte 0 of the buffer.
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }



        public override string Get_Freq_String(string language)
        {
            // The match is exact and case-sensitive; any other code returns null.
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
            // This prints lowercase, unpadded hex of bytes 1–5. ADDH 0, ADDL 0x34, SPED 0x5D, CHAN
            // 0x0F, OPTION 0xC6 gives "0x0, 0x34, 0x5d, 0xf, 0xc6".
            return "0x"+Convert.ToString(this.Param.ADDH, 16)+", 0x"+Convert.ToString(this.Param.ADDL, 16)+", 0x"+Convert.ToString(this.Param.SPED.Get_value(), 16)+", 0x"+Convert.ToString(this.Param.CHAN, 16)+", 0x"+Convert.ToString(this.Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // Channel 15 gives 15 * 1000 / 1000.0 + 900.0 = 915.0, shown as "915.0MHz".
            return (this.Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
        }



        public override string Get_Param_String(Param_string Param, string language)
        {
            switch(Param)
            {
                case Param_string.Addr:
                    // The address is printed in decimal, so ADDH 0x12 and ADDL 0x34 give "4660".
                    return Convert.ToString((this.Param.ADDH<<8)|this.Param.ADDL, 10);
                case Param_string.AirRate:
                    // The air-rate, power and WOR tables set in the constructor cover every value
                    // that a decoded frame can hold for those fields.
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
                    // For example, WOR_timing 3 gives "1000ms".
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                case Param_string.Reserved1:
                    break;
                case Param_string.Reserved2:
                    break;
            }
            // The reserved entries reach this line, and so do the language-dependent cases when
            // the code is neither "CN" nor "EN".
            return null;
        }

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
                        // Codes 0 and 3 both mean no parity. Codes above 3 can only come from
                        // Write_Param, and they fall through to null.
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
                case Param_string.WOR:
                    if(language == "CN")
                    {
                        // Unlike the air-rate and power texts, this WOR help text has a matching
                        // value in Get_Param_String.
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
