namespace RF_Setting
{
    /// <summary>
    /// SPED byte for the E54 model. Parity sits in bits 7-6, UART_Baud in 5-3 and Air_rate in 2-0,
    /// the same as the other models.
    /// </summary>
    public class E54_SPED_typedef
    {
        /// <summary>
        /// 0x00 = None Parity
        /// 0x01 = Odd Parity
        /// 0x02 = Even Parity
        /// </summary>
        public byte Parity;
        /// <summary>
        /// 0x06 = 1.2Kbps
        /// 0x07 = 2.4Kbps
        /// 0x08 = 4.8Kbps
        /// 0x09 = 9.6Kbps
        /// 0x0A = 19.2Kbps
        /// 0x0B = 38.4Kbps
        /// 0x0C = 50Kbps
        /// 0x0D = 70Kbps
        /// </summary>
        public byte UART_Baud;
        /// <summary>
        /// 0x00 = 1.2Kbps
        /// 0x01 = 2.4Kbps
        /// 0x02 = 4.8Kbps
        /// 0x03 = 9.6Kbps
        /// 0x04 = 19.2Kbps
        /// 0x05 = 38.4Kbps
        /// 0x06 = 50Kbps
        /// 0x07 = 70Kbps
        /// </summary>
        public byte Air_rate;

        public byte Get_value()
        {
            // No masking is done, so each field must already fit its bit width or it will spill
            // into its neighbours.
            return (byte)((Parity << 6) | (UART_Baud << 3) | Air_rate);
        }
    }

    /// <summary>
    /// OPTION byte for the E54 model. Fixed sits in bit 7, IO in bit 6, WOR in 5-3, FEC in bit 2
    /// and PA in 1-0.
    /// </summary>
    public class E54_OPTION_typedef
    {
        /// <summary>
        /// 0x01 = On
        /// 0x00 = Off
        /// </summary>
        public byte Fixed_enable;
        /// <summary>
        /// 0x00 = OpenDrain + Floating
        /// 0x01 = PushPull + PullUp
        /// </summary>
        public byte IO_mode;
        /// <summary>
        /// 0x00 = 250ms
        /// 0x01 = 500ms
        /// 0x02 = 750ms
        /// 0x03 = 1000ms
        /// 0x04 = 1250ms
        /// 0x05 = 1500ms
        /// 0x06 = 1750ms
        /// 0x07 = 2000ms
        /// </summary>
        public byte WOR_timing;
        /// <summary>
        /// 0x01 = On
        /// 0x00 = Off
        /// </summary>
        public byte FEC_enable;
        /// <summary>
        /// 0x00 = 22dBm
        /// 0x01 = 17dBm
        /// 0x02 = 13dBm
        /// 0x03 = 10dBm
        /// </summary>
        public byte PA_level;

        public byte Get_value()
        {
            return (byte)((Fixed_enable << 7) | (IO_mode << 6) | (WOR_timing << 3) | (FEC_enable << 2) | PA_level);
        }
    }

    public class E54_Parameter
    {
        public E54_SPED_typedef SPED = new E54_SPED_typedef();
        public E54_OPTION_typedef OPTION = new E54_OPTION_typedef();
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;

        /// <summary>
        /// Reverses Get_value. Masks keep every field within its width. The buffer needs at least
        /// six bytes, and byte 0 is not read.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            SPED.Air_rate = (byte)((buffer[3] >> 0) & 0x07);
            CHAN = buffer[4];
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            OPTION.WOR_timing = (byte)((buffer[5] >> 3) & 0x07);
            OPTION.FEC_enable = (byte)((buffer[5] >> 2) & 0x01);
            OPTION.PA_level = (byte)((buffer[5] >> 0) & 0x03);
        }
    }
}
