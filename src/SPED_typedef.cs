namespace RF_Setting
{
    /// <summary>
    /// 串口校验位的取值, in the order of Module.Uart_Parity_enum: 8N1, 8O1, 8E1, 8N1.
    /// </summary>
    public class SPED_typedef
    {
        public enum Parity_perf
        {
            Parity_Free = 0,
            Parity_Odd = 1,
            Parity_Even = 2,
            Parity_Free2 = 3,
        }
    }
}
