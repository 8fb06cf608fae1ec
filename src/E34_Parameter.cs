/*
 * Packs and unpacks two bit-level parameter sets, E34 and E35. Each SPED or OPTION class combines
 * its small fields into one byte with Get_value. Each Parameter class splits bytes 1 to 5 of a
 * six-byte buffer back into fields and leaves byte 0 unread. Get_value does no masking, so every
 * field must already fit its bit width.
 */
namespace RF_Setting
{
    public class E34_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;

        public byte Get_value()
        {
            // For example, Parity 1, UART_Baud 3 and Air_rate 2 give 0x40|0x18|0x02 = 0x5A.
            return (byte)((this.Parity << 6) | (this.UART_Baud << 3) | this.Air_rate);
        }
    }

    public class E34_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte PA_level;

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

        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Byte 1 is split: its high nibble goes to ReSend_times and only its low nibble to
            // ADDH, so 0x35 gives 3 and 5.
            this.ReSend_times = (byte)(buffer[1] >> 4);
            this.ADDH = (byte)(buffer[1] & 0x0F);
            this.ADDL = buffer[2];
            this.SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            this.SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            // Reads only the low two bits, although Get_value leaves bits 0–2 below UART_Baud for
            // Air_rate.
            this.SPED.Air_rate = (byte)(buffer[3] & 0x03);
            this.CHAN = buffer[4];
            this.OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            this.OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            this.OPTION.PA_level = (byte)(buffer[5] & 0x03);
        }
    }

    public class E35_SPED_typedef
    {
        //串口校验位
        public byte Parity;
        //串口波特率
        public byte UART_Baud;
        //空中速率
        public byte Air_rate;

        //从结构体成员变量重映射返回整个字节
        public byte Get_value()
        {

            return (byte)((Parity << 6) | (UART_Baud << 3) | Air_rate);

        }
    }

    public class E35_OPTION_typedef
    {
        //固定模式使能位
        //         0   全透模式   接收的无线数据直接通过UART口发送给控制器，模块会自动过滤掉无线数据的地址信息
        //         1   定点模式   接收的无线数据包括地址信息通过UART口发送给控制器
        public byte Fixed_enable;
        //发送时IO配置
        public byte IO_mode;
        //RF唤醒发送时长
        public byte WOR_timing;
        //前向纠错使能位
        //         0   禁用FEC
        //         1   开启FEC
        public byte FEC_enable;
        //发射功率
        public byte PA_level;
        //从结构体成员变量重映射返回整个字节
        public byte Get_value()
        {
            // For example, Fixed_enable 1, IO_mode 1, WOR_timing 0, FEC_enable 1 and PA_level 0
            // give 0x80|0x40|0x04 = 0xC4.
            return (byte)((Fixed_enable << 7) | (IO_mode << 6) | (WOR_timing << 3) | (FEC_enable << 2) | PA_level);
        }
    }

    //定义RF参数结构体，比特受限的成员以字节为单位
    public class E35_Parameter
    {
        //地址高位
        public byte ADDH;
        //地址低位
        public byte ADDL;
        //串口配置字
        public E35_SPED_typedef SPED = new E35_SPED_typedef();
        //射频通信频道
        public byte CHAN;
        //可选配置
        public E35_OPTION_typedef OPTION = new E35_OPTION_typedef();

        //将字节数组转换为RF参数结构体
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Unlike the E34 decoder, ADDH takes all of byte 1, and Air_rate and WOR_timing each
            // take three bits.
            this.ADDH = buffer[1];
            this.ADDL = buffer[2];
            this.SPED.Parity = (byte)((buffer[3] >> 6) & 0x3);
            this.SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x7);
            this.SPED.Air_rate = (byte)((buffer[3]) & 0x7);
            this.CHAN = buffer[4];
            this.OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            this.OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            this.OPTION.WOR_timing = (byte)((buffer[5] >> 3) & 0x7);
            this.OPTION.FEC_enable = (byte)((buffer[5] >> 2) & 0x01);
            this.OPTION.PA_level = (byte)((buffer[5]) & 0x3);
        }
    }
}
