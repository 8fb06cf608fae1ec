namespace RF_Setting
{
    public class E34_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;

        /// <summary>
        /// Packs the fields into one byte as parity in bits 7-6, baud in bits 5-3 and air rate in
        /// the low bits. For example, parity 0, baud 3 and rate 2 give 0x1A. No field is masked, so
        /// a value too wide for its field overwrites the bits of its neighbours.
        /// </summary>
        public byte Get_value()
        {
            return (byte)((this.Parity << 6) | (this.UART_Baud << 3) | this.Air_rate);
        }
    }

    public class E34_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte PA_level;

        /// <summary>
        /// Packs fixed mode into bit 7, IO mode into bit 6 and power into the low bits. Values are
        /// not masked, so they must already fit their bits.
        /// </summary>
        public byte Get_value()
        {
            return (byte)((this.Fixed_enable << 7) | (this.IO_mode << 6) | this.PA_level);
        }
    }

	public class E34_Parameter
    {
        public E34_SPED_typedef SPED = new E34_SPED_typedef();
        public E34_OPTION_typedef OPTION = new E34_OPTION_typedef();
        public byte ReSend_times;
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;

        /// <summary>
        /// Byte 1 holds both values: the resend count in the high nibble and ADDH in the low
        /// nibble. Air rate and power are read from two bits each.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.ReSend_times = (byte)(buffer[1] >> 4);
            this.ADDH = (byte)(buffer[1] & 0x0F);
            this.ADDL = buffer[2];
            this.SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            this.SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            this.SPED.Air_rate = (byte)(buffer[3] & 0x03);
            this.CHAN = buffer[4];
            this.OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            this.OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            this.OPTION.PA_level = (byte)(buffer[5] & 0x03);
        }
    }
}
