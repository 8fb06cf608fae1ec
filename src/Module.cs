/*
 * Base class for the radio models. It holds the option lists, labels and flags that Form1 reads
 * directly, and virtual conversion and display methods that return null or do nothing here. Form1
 * creates each subclass by reflection and passes row values in through Write_Param. It takes the
 * frame from Convert_from_Parameter_to_Bytes and loads replies or Preset_Param through
 * Convert_from_Bytes_to_Parameter.
 */
namespace RF_Setting
{
    /**
        模块类：所有的模块的基类
    **/
	public class Module
    {
        public string Name = "";
        /// <summary>
        /// ID and Additional are matched against bytes 1 and 3 of the C3 version reply to pick the
        /// model.
        /// </summary>
        public byte ID;
        public string SoftVersion;
        public string IDname; // 名称
        public byte Version;
        public byte Additional;
        public byte CenterFreq; // 中心频率
        public ushort D_ID;
        /// <summary>
        /// The selected index in each list is what Write_Param receives for that row.
        /// </summary>
        public string[] Uart_Rate_enum = { "1200bps", "2400bps", "4800bps", "9600bps", "19200bps", "38400bps", "57600bps", "115200bps" }; // 串口速率
        /// <summary>
        /// Indexes 0 and 3 both read 8N1; Form1 selects by Array.IndexOf, so 8N1 always shows index
        /// 0.
        /// </summary>
        public string[] Uart_Parity_enum = { "8N1", "8O1", "8E1", "8N1" }; // 串口校验
        public string[] Air_Rate_enum = { "" }; // 空中速率
        public string[] PA_Level_enum = { "" }; // 发射功率
        public string[] WOR_enum = { "" };
        public string[] FEC_enum_CN = { "关闭", "打开" };
        public string[] Fixed_enum_CN = { "透传", "定点" };
        public string[] IO_mode_enum_CN = { "开漏", "推挽" };
        public string Reserved1_lable_CN = ""; // P4
        public string Reserved2_lable_CN = ""; // P7
        /// <summary>
        /// Form1 maps index 0 to Freq_base 861 and index 1 to 907 for its band models.
        /// </summary>
        public string[] Reserved1_enum_CN = { "868", "915" };
        public string[] Reserved2_enum_CN = { "" }; 
        public string[] FEC_enum_EN = { "Disable", "Enable" };
        public string[] Fixed_enum_EN = { "Disable", "Enable" };
        public string[] IO_mode_enum_EN = { "OpenDrain", "PushPull" };
        public string Reserved1_lable_EN = ""; // P4
        public string Reserved2_lable_EN = ""; // P7
        public string[] Reserved1_enum_EN = { "868", "915" };
        public string[] Reserved2_enum_EN = { "" };

        public bool Is_Reserved1_used = false; // 保留参数1是否被使用
        public bool Is_Reserved2_used = false; // 保留参数2是否被使用
        /// <summary>
        /// network_id has no row in Form1; the other names match its row_param entries.
        /// </summary>
        public enum Param_string
        {
            UartRate,
            Parity,
            Channel,
            Addr,
            AirRate,
            Power,
            IO,
            FEC,
            Mode,
            WOR,
            network_id,
            Reserved1,
            Reserved2,
        }
        public byte freqflag; // 频点校准：步进频点校准
        public double Freq_base; // 频点校准：基础频点
        public ushort Freq_step; // 频点校准：步进值
        public ushort longflag; // 长数据包功能
        /// <summary>
        /// Loaded by the Preset button; its length is also the reply length Form1 expects when
        /// reading parameters.
        /// </summary>
        public byte[] Preset_Param;
        /**
            写参数
        **/
        public virtual void Write_Param(uint[] Param)
        {
        }
        /**
            参数转换为字节
        **/
        public virtual byte[] Convert_from_Parameter_to_Bytes()
        {
            // Form1's write sends the returned frame and reads its Length, so a model used for
            // writing must override this.
            return null;
        }
        /**
            字节转换为参数
        **/
        public virtual void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
        }
        /**
         *  获取频率
         * **/
        public virtual string Get_Freq_String(string language)
        {
            return null;
        }
        /**
            获取地址
        **/
        public virtual string Get_ADDR_String(string language)
        {
            return null;
        }
        /**
            获取当前的参数
        **/
        public virtual string Get_Param_Now()
        {
          return null;
        }
        /**
            获取当前的频率
        **/
        public virtual string Get_Freq_Now()
        {
            return null;
        }
        /**
            获取参数字符串
        **/
        public virtual string Get_Param_String(Param_string Param,string language)
        {
            // Form1 disables a row whose string is null.
            return null;
        }

        /**
            获取参数字符串
        **/
        public virtual string Get_Param_TXB(Param_string Param, string language)
        {
            return null;
        }
        
    }
}
