/*
 * Stores one module's settings as individual byte fields and moves them between that form and
 * packed frame bytes. Convert_from_Bytes_to_Parameter unpacks frame bytes 1–5, and the Get_value
 * methods repack the SPED and OPTION bytes with matching shifts.
 */
namespace RF_Setting
{
    public class E37_SPED_typedef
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

            // Parity goes in bits 7–6, baud in bits 5–3 and air rate in bits 2–0, with no masking.
            // For example, parity 2, baud 3 and air rate 1 give 0x80 | 0x18 | 0x01 = 0x99.
            return (byte)((Parity << 6) | (UART_Baud << 3) | Air_rate);

        }
    }

    public class E37_OPTION_typedef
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
            // The bits are fixed mode 7, IO mode 6, WOR timing 5–3, FEC 2 and power 1–0; fields
            // must already fit their widths.
            return (byte)((Fixed_enable << 7) | (IO_mode << 6) | (WOR_timing << 3) | (FEC_enable << 2) | PA_level);
        }
    }

    //定义RF参数结构体，比特受限的成员以字节为单位
    public class E37_Parameter
    {
        //地址高位
        public byte ADDH;
        //地址低位
        public byte ADDL;
        //串口配置字
        public E37_SPED_typedef SPED = new E37_SPED_typedef();
        //射频通信频道
        public byte CHAN;
        //可选配置
        public E37_OPTION_typedef OPTION = new E37_OPTION_typedef();

        //将字节数组转换为RF参数结构体
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Byte 0 is not read, and a buffer shorter than six bytes throws
            // IndexOutOfRangeException.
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
