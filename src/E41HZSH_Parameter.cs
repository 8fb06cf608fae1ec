/*
 * Decodes a frame of at least eight bytes that carries a four-byte address. buffer[1] to buffer[4]
 * fill ADD0 to ADD3, buffer[5] is the SPED byte, buffer[6] the channel and buffer[7] the OPTION
 * byte; buffer[0] is not read.
 */
namespace RF_Setting
{
    public class E41HZSH_Parameter
    {
        public E41_SPED_typedef SPED = new E41_SPED_typedef();
        public E41_OPTION_typedef OPTION = new E41_OPTION_typedef();
        public byte ADD0;
        public byte ADD1;
        public byte ADD2;
        public byte ADD3;
        public byte CHAN;

        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.ADD0 = buffer[1];
            this.ADD1 = buffer[2];
            this.ADD2 = buffer[3];
            this.ADD3 = buffer[4];
            this.SPED.Parity = (byte)((buffer[5] & 0b11000000) >> 6);
            this.SPED.UART_Baud = (byte)((buffer[5] & 0b00111000) >> 3);
            // Air rate takes only bits 1-0 of the SPED byte, so bit 2 is not read.
            this.SPED.Air_rate = (byte)(buffer[5] & 0b00000011);
            this.CHAN = buffer[6];
            this.OPTION.Fixed_enable = (byte)((buffer[7] & 0b10000000) >> 7);
            // In this layout WOR sits in bits 6-4, FEC in bit 3 and IO in bit 2, as
            // E41_OPTION_typedef packs them.
            this.OPTION.WOR_timing = (byte)((buffer[7] & 0b01110000) >> 4);
            this.OPTION.IO_mode = (byte)((buffer[7] & 0b00000100) >> 2);
            this.OPTION.FEC_enable = (byte)((buffer[7] & 0b00001000) >> 3);
            this.OPTION.PA_level = (byte)(buffer[7] & 0b00000011);                  
        }
    }
}
