/*
 * Same frame model for the E32: SPED and OPTION each pack one byte with shifts, and E32_Parameter
 * holds both together with the address and channel bytes.
 */
namespace RF_Setting
{
    public class E32_SPED_typedef
    {
        public byte Parity;//校验方式，00无检验，01奇校验，10偶校验
        public byte UART_Baud;//Uart波特率，000 1200bps，001 2400bps，010 4800bps，011 9600bps，100 19200bps，101 38400bps，110 57600bps，111 115200bps
        public byte Air_rate;//空中速率
        public byte Get_value()
        {
            // Parity goes to bits 7-6, baud to bits 5-3 and air rate to bits 2-0, unmasked; parity
            // 1, baud 3 and air rate 2 give 0x5A.
            return (byte)((this.Parity << 6) | (this.UART_Baud << 3) | this.Air_rate);
        }

    }
    public class E32_OPTION_typedef
    {
        public byte Fixed_enable, IO_mode, WOR_timing, FEC_enable, PA_level;
        //Fixed_enable为固定传输模式，0-透明传输，1-定点传输
        //IO_mode为IO方式
        //WOR_timing为发送WOR的周期，000-250ms，001-500ms，010-750ms，011-1000ms，100-1250ms，101-1500ms，110-1750ms，111-2000ms
        //FEC_enable为是否开启FEC，0-关闭，1-开启
        //PA_level为发送功率，00最大功率
        public byte Get_value()
        {
             // Fixed mode takes bit 7, IO bit 6, WOR bits 5-3, FEC bit 2 and power bits 1-0. All
             // values must already fit those widths.
             return (byte)(this.Fixed_enable << 7 | this.IO_mode << 6 | this.WOR_timing << 3 | this.FEC_enable << 2 | this.PA_level);
        }
    }
    public class E32_Parameter
    {
        public E32_SPED_typedef SPED = new E32_SPED_typedef();
        public E32_OPTION_typedef OPTION = new E32_OPTION_typedef();
        public byte ADDH, ADDL, CHAN;





        /// <summary>
        /// Reads bytes 1 to 5 of a buffer of at least six bytes, masking each field to its width;
        /// byte 0 is not read.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            SPED.Parity = (byte)((buffer[3] >> 6) & 3);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 7);
            SPED.Air_rate = (byte)((buffer[3] >> 0) & 7);
            CHAN = buffer[4];
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 1);
            OPTION.IO_mode = (byte)((buffer[5] >> 6) & 1);
            OPTION.WOR_timing = (byte)((buffer[5] >> 3) & 7);
            OPTION.FEC_enable = (byte)((buffer[5] >> 2) & 1);
            OPTION.PA_level = (byte)((buffer[5] >> 0) & 3);
        }
    }
}
