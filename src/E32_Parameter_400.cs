/*
 * Models the 400-band settings. Two bit-field classes each pack their fields into one byte with
 * Get_value, and E32_Parameter_400 groups them with the address and channel and unpacks a six-byte
 * buffer into them. Unpacking and packing use the same bit positions, so a byte that is decoded
 * and then repacked comes back unchanged.
 */
namespace RF_Setting
{
    /// <summary>
    /// 工作方式相关的设置
    /// 串口波特率，串口校验位，空中速率
    /// </summary>
    public class E32_SPED_400_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;

        /// <summary>
        /// Parity goes in bits 7-6, UART_Baud in bits 5-3 and Air_rate in bits 2-0. Fields are not
        /// masked, so Air_rate 9 would also set bit 3 of UART_Baud.
        /// </summary>
        public byte Get_value()//返回值用来设置模块
        {
            return (byte)(Parity << 6 | UART_Baud << 3 | Air_rate);
        }
    }

    /// <summary>
	/// 附加设置， 固定发射，IO驱动，无线唤醒，FEC使能，发射功率
	/// </summary>
    public class E32_OPTION_400_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte PA_level;

        public byte Get_value()//返回值用来设置模块
        {
            // Bit 7 holds fixed mode, bit 6 IO, bits 5-3 WOR, bit 2 FEC and bits 1-0 power, so
            // 0x40 means IO_mode 1 with every other field 0.
            return (byte)(Fixed_enable << 7 | IO_mode << 6 | WOR_timing << 3 | FEC_enable << 2 | PA_level);
        }
    }

    public class E32_Parameter_400
    {
        public byte ADDH;
        public byte ADDL;
        public E32_SPED_400_typedef SPED = new E32_SPED_400_typedef();
        public byte CHAN;
        public E32_OPTION_400_typedef OPTION = new E32_OPTION_400_typedef();

        /// <summary>
        /// Reads offsets 1 to 5 only; a buffer shorter than six bytes throws.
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
