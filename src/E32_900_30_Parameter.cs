/*
 * Holds one module's settings and fills them from a six-byte buffer: address from offsets 1 and 2,
 * the parity, baud and air-rate bit fields from offset 3, the channel from offset 4, and the
 * fixed, IO, WOR, FEC and power bit fields from offset 5.
 */
namespace RF_Setting
{
    public class E32_900_30_Parameter
    {
        public byte ADDH;
        public byte ADDL;
        public E32_900_30_SPED_typedef SPED = new E32_900_30_SPED_typedef();
        public byte CHAN;
        public E32_900_30_OPTION_typedef OPTION = new E32_900_30_OPTION_typedef();

        /// <summary>
        /// Offset 0 is never read. Each field is shifted and masked to its width, so 0x44 at offset
        /// 5 gives IO_mode 1 and FEC_enable 1.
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
