/*
 * Models a six-byte configuration frame. A serial byte holds parity (bits 7–6), UART baud (5–3)
 * and air rate (2–0), and an option byte holds fixed (7), IO (6), wake-up timing (5–3), FEC (2)
 * and power (1–0). Get_value packs each group, and Convert_from_Bytes_to_Parameter unpacks them.
 */
namespace RF_Setting
{
    public class E45_SPED_typedef
    {
        public byte Get_value()
        {
            return (byte)(this.Parity<<6 | this.UART_Baud<<3 | this.Air_rate);
        }

        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;
    }

    public class E45_OPTION_typedef
    {
        public byte Get_value()
        {
            return (byte)(this.Fixed_enable<<7 | this.IO_mode<<6 | this.WOR_timing<<3 | this.FEC_enable<<2 | this.PA_level);
        }

        public byte Fixed_enable;
        public byte IO_mode;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte PA_level;
    }

    public class E45_Parameter
    {
        /// <summary>
        /// This reads bytes 1–5 and skips byte 0. The masks keep every field in range, so
        /// re-packing gives back the same bytes: 0xC6 becomes 1, 1, 0, 1, 2 and packs back to 0xC6.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.ADDH = buffer[1];
            this.ADDL = buffer[2];

            this.SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            this.SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            this.SPED.Air_rate = (byte)((buffer[3]) & 0x07);

            this.CHAN = buffer[4];

            this.OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            this.OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            this.OPTION.WOR_timing = (byte)((buffer[5] >> 3) & 0x07);
            this.OPTION.FEC_enable = (byte)((buffer[5] >> 2) & 0x01);
            this.OPTION.PA_level = (byte)((buffer[5]) & 0x03);
        }

        public byte ADDH;
        public byte ADDL;
        public E45_SPED_typedef SPED = new E45_SPED_typedef();
        public byte CHAN;
        public E45_OPTION_typedef OPTION = new E45_OPTION_typedef();
    }
}
