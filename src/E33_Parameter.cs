/*
 * Register model for the E33 module: two byte packers and a frame decoder. SPED puts parity in
 * bits 7-6, baud in bits 5-3 and air rate in the low bits. OPTION puts fixed mode in bit 7, IO in
 * bit 6, WOR in bits 5-3 and PA level in bits 2-0, with no FEC bit. The decoder reads bytes 1-5 of
 * a buffer of at least six bytes, using masks that match those shifts.
 */
namespace RF_Setting
{
    public class E33_SPED_typedef
    {
        public byte Parity;     //奇偶校验，默认00
        public byte UART_Baud;  //串口波特率，默认011
        public byte Air_rate;   //空中速率
        public byte Get_value()
        {
            return (byte)(0b00000000 | this.Parity << 6 | this.UART_Baud << 3 | this.Air_rate);
        }
    }
    public class E33_OPTION_typedef
    {
        public byte Fixed_enable;  //透传或定点模式，默认0
        public byte IO_mode;       //上拉下拉模式，默认1
        public byte WOR_timing;    //WOR定时时间，默认000
        public byte PA_level;      //发射功率，默认000
        public byte Get_value()
        {
            return (byte)(0b00000000 | this.Fixed_enable << 7 | this.IO_mode << 6 | this.WOR_timing << 3 | this.PA_level);
        }
    }
    public class E33_Parameter
    {
        public E33_SPED_typedef SPED = new E33_SPED_typedef();
        public E33_OPTION_typedef OPTION = new E33_OPTION_typedef();
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;

        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.ADDH = buffer[1];
            this.ADDL = buffer[2];
            this.SPED.Parity = (byte)((buffer[3] & 0b11000000) >> 6);
            this.SPED.UART_Baud = (byte)((buffer[3] & 0b00111000) >> 3);
            // Air rate is read from two bits only, matching the four-entry table in
            // E33TTL20_typedef.
            this.SPED.Air_rate = (byte)(buffer[3] & 0b00000011);
            this.CHAN = buffer[4];
            this.OPTION.Fixed_enable = (byte)((buffer[5] & 0b10000000) >> 7);
            this.OPTION.IO_mode = (byte)((buffer[5] & 0b01000000) >> 6);
            this.OPTION.WOR_timing = (byte)((buffer[5] & 0b00111000) >> 3);
            this.OPTION.PA_level = (byte)(buffer[5] & 0b00000111);
        }
    }
}
