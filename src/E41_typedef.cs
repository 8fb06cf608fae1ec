/*
 * Models two packed configuration bytes and the parameter set built from them. Each Get_value
 * shifts its fields into place and ORs them. E41_Parameter.Convert_from_Bytes_to_Parameter
 * reverses that with shifts and masks, so a field survives the round trip only if it fits its
 * width.
 */
namespace RF_Setting
{
    public class E41_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;
        public byte Get_value()
        {
            // Fields are not masked before shifting; parity 2, baud 7 and air rate 1 give 0x80 |
            // 0x38 | 0x01 = 0xB9.
            return (byte)((this.Parity << 6) | (this.UART_Baud << 3) | (this.Air_rate));
        }
    };
    public class E41_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte IO_mode;
        public byte PA_level;
        public byte Get_value()
        {
            return (byte)((this.Fixed_enable << 7) | (this.WOR_timing << 4) | (this.FEC_enable << 3) | (this.IO_mode << 2) | (this.PA_level));
        }
    };
    public class E41_Parameter
    {
        public byte ADDH;
        public byte ADDL;
        public E41_SPED_typedef SPED = new E41_SPED_typedef();
        public byte CHAN;
        public E41_OPTION_typedef OPTION = new E41_OPTION_typedef();
        /// <summary>
        /// Needs at least six bytes. buffer[0] is skipped, and bit 2 of buffer[3] is not read.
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
            this.OPTION.WOR_timing = (byte)((buffer[5] >> 4) & 0x07);
            this.OPTION.FEC_enable = (byte)((buffer[5] >> 3) & 0x01);
            this.OPTION.IO_mode = (byte)((buffer[5] >> 2) & 0x01);
            this.OPTION.PA_level = (byte)((buffer[5]) & 0x03);
        }
    };
}
