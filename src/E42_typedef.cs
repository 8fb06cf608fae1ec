/*
 * Packs and unpacks a speed byte laid out like the E41 one and a different option byte: fixed flag
 * in bit 7, IO mode in bit 6, FEC in bit 5 and power in bits 0 to 1. Bits 2 to 4 are used in
 * neither direction, and Get_value and Convert_from_Bytes_to_Parameter use matching shifts.
 */
namespace RF_Setting
{
    public class E42_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;
        public byte Get_value()
        {
            return (byte)((this.Parity << 6) | (this.UART_Baud << 3) | (this.Air_rate));
        }
    };
    public class E42_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte FEC_enable;
        public byte PA_level;
        public byte Get_value()
        {
            // Fixed 1, IO 1, FEC 0 and power 2 give 0x80 | 0x40 | 0x02 = 0xC2.
            return (byte)((this.Fixed_enable << 7) | (this.IO_mode << 6) | (this.FEC_enable << 5) | (this.PA_level));
        }
    };
    public class E42_Parameter
    {
        public byte ADDH;
        public byte ADDL;
        public E42_SPED_typedef SPED = new E42_SPED_typedef();
        public byte CHAN;
        public E42_OPTION_typedef OPTION = new E42_OPTION_typedef();
        /// <summary>
        /// Requires six or more bytes, and buffer[0] is ignored.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.ADDH = buffer[1];
            this.ADDL = buffer[2];
            this.SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            this.SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            this.SPED.Air_rate = (byte)((buffer[3]) & 0x03);
            this.CHAN = buffer[4];
            this.OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            this.OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            this.OPTION.FEC_enable = (byte)((buffer[5] >> 5) & 0x01);
            this.OPTION.PA_level = (byte)((buffer[5]) & 0x03);
        }
    };
}
