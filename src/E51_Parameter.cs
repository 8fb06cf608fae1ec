/*
 * Stores the E51 settings as byte fields and maps them to and from a six-byte frame. Get_value
 * packs each group into one byte, and Convert_from_Bytes_to_Parameter unpacks bytes 1 to 5 with
 * masks, ignoring byte 0.
 */
namespace RF_Setting
{
    public class E51_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;

        public byte Get_value()
        {
            // Parity takes bits 7-6, UART_Baud bits 5-3 and Air_rate bits 2-0, so baud 3 with air
            // rate 2 gives 0x1A. Nothing is masked, so each field must fit its width.
            return (byte)((Parity << 6) | (UART_Baud << 3) | (Air_rate));
        }
    }
    public class E51_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte PA_level;

        public byte Get_value()
        {
            // Fixed_enable takes bit 7, IO_mode bit 6, WOR_timing bits 5-3, FEC_enable bit 2 and
            // PA_level bits 1-0.
            return (byte)(((Fixed_enable << 7) | (IO_mode << 6) | (WOR_timing << 3) | FEC_enable << 2) | PA_level);
        }
    }
    public class E51_Parameter
    {
        public byte ADDH;
        public byte ADDL;
        public E51_SPED_typedef SPED = new E51_SPED_typedef();
        public byte CHAN;
        public E51_OPTION_typedef OPTION = new E51_OPTION_typedef();

        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];

            SPED.Parity = ((byte)((buffer[3] >> 6) & (0x3)));
            SPED.UART_Baud = ((byte)((buffer[3] >> 3) & (0x7)));
            SPED.Air_rate = ((byte)((buffer[3] >> 0) & (0x7)));

            CHAN = buffer[4];

            OPTION.Fixed_enable = ((byte)((buffer[5] >> 7) & (0x1)));
            OPTION.IO_mode = ((byte)((buffer[5] >> 6) & (0x1)));
            OPTION.WOR_timing = ((byte)((buffer[5] >> 3) & (0x7)));
            OPTION.FEC_enable = ((byte)((buffer[5] >> 2) & (0x1)));
            OPTION.PA_level = ((byte)((buffer[5] >> 0) & (0x3)));
        }
    }
}
