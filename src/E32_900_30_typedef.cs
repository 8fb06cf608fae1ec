namespace RF_Setting
{
    /// <summary>
    /// E32-900 30模块的速率参数
    /// </summary>
    public class E32_900_30_SPED_typedef
    {
        public byte Parity;     //校验位
        public byte UART_Baud;  //串口波特率
        public byte Air_rate;   //空中速率

        //得到SPED的参数值
        public byte Get_value()
        {
            // Parity goes in bits 7-6, baud in bits 5-3 and air rate in bits 2-0; values are not
            // masked, so an out-of-range field overwrites its neighbours.
            return (byte)(Parity << 6 | UART_Baud << 3 | Air_rate);
        }
    }
    /// <summary>
    /// E32-900 30模块的可选参数
    /// </summary>
    public class E32_900_30_OPTION_typedef
    {
        public byte Fixed_enable;   //0 代表透传模式，1 代表定点模式
        public byte IO_mode;        //默认为0，代表开漏输出或上拉输入，1 代表推挽和无
        public byte WOR_timing;     //无线唤醒时间
        public byte FEC_enable;     //0 代表FEC关闭传输；1 代表FEC开启传输
        public byte PA_level;       //发射功率

        public byte Get_value()
        {
            // Bit layout: fixed 7, IO 6, WOR 5-3, FEC 2, PA 1-0. Values are not masked, so each
            // field must fit its width.
            return (byte)(Fixed_enable << 7 | IO_mode << 6 | WOR_timing << 3 | FEC_enable << 2 | PA_level);
        }
    }
}
