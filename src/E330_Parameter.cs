/*
 * Holds settings for a layout whose option byte differs from the other parameter classes: FEC at
 * bit 6, WOR timing in bits 5-4 and IO mode at bit 2. Its air rate is read as two bits. The
 * decoder and the two Get_value packers use these same positions.
 */
namespace RF_Setting
{
    public class E330_Parameter
    {
        public byte ADDH;
        public byte ADDL;
        public E330_SPED_typedef SPED = new E330_SPED_typedef();
        public byte CHAN;
        public E330_OPTION_typedef OPTION = new E330_OPTION_typedef();

        /// <summary>
        /// Bit 2 of the SPED byte and bit 3 of the option byte are not read. For example, 0xC0 at
        /// offset 5 gives Fixed_enable 1, FEC_enable 1 and 0 for the rest.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            SPED.Air_rate = (byte)((buffer[3] >> 0) & 0x03);
            CHAN = buffer[4];
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            OPTION.IO_mode = (byte)((buffer[5] >> 2) & 0x01);
            OPTION.WOR_timing = (byte)((buffer[5] >> 4) & 0x03);
            OPTION.FEC_enable = (byte)((buffer[5] >> 6) & 0x01);
            OPTION.PA_level = (byte)((buffer[5] >> 0) & 0x03);
        }
    }

    public class E330_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;

        public byte Get_value()//返回值用来设置模块
        {
            // Values are ORed unmasked, so Air_rate must stay within 0 to 3 to keep its two
            // decoded bits.
            return (byte)(Parity << 6 | UART_Baud << 3 | Air_rate);
        }
    }

    public class E330_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte PA_level;

        public byte Get_value()//返回值用来设置模块
        {
            // Bit 3 stays clear. Fields must fit their widths, since WOR_timing 4 shifted by 4
            // lands on bit 6, the FEC bit.
            return (byte)(Fixed_enable << 7 | IO_mode << 2 | WOR_timing << 4 | FEC_enable << 6 | PA_level);
        }
    }
}
