/*
 * Main window for configuring serial radio modules and upgrading their firmware. At start it
 * creates one instance of every Module subclass by reflection and keeps the selected one in
 * module. Each row in row_param is bound to a control by Row_Control; Show_Param copies module
 * values into the controls, and Write_Rows sends them back through Write_Param. The updating flag
 * is raised while code fills controls, so Row_Changed writes only on user edits. Every request
 * goes through Command, which needs a reply of exactly the expected length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using static RF_Setting.Module;

namespace RF_Setting
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 所有型号的模块, 每个型号一个实例, 与 comboBox_module 的列表同序
        /// </summary>
        List<Module> module_list = new List<Module>();
        /// <summary>
        /// The selected model, taken from module_list in comboBox_module_SelectedIndexChanged; each
        /// model instance keeps its own values when the user switches away and back.
        /// </summary>
        Module module;
        /// <summary>
        /// Either "CN" or "EN"; every text choice tests only for "CN", so any other value shows
        /// English.
        /// </summary>
        string language = "CN";
        // 程序刷新控件时为 true, 此时控件的事件不写参数
        bool updating = false;
        // 参数行, 与 Write_Param 的下标同序: [10] Reserved1, [11] Reserved2
        Param_string[] row_param = { Param_string.UartRate, Param_string.Parity, Param_string.Channel, Param_string.Addr,
                                     Param_string.AirRate, Param_string.Power, Param_string.IO, Param_string.FEC,
                                     Param_string.Mode, Param_string.WOR, Param_string.Reserved1, Param_string.Reserved2 };
        Label[] row_TXB;
        DataInterface data_interface = new DataInterface();

        public Form1()
        {
            InitializeComponent();
            row_TXB = new Label[] { label_UartRate_TXB, label_Parity_TXB, label_Channel_TXB, label_Addr_TXB, label_AirRate_TXB, label_Power_TXB,
                                    label_IO_TXB, label_FEC_TXB, label_Mode_TXB, label_WOR_TXB, label_Reserved1_TXB, label_Reserved2_TXB };
            // IsSubclassOf excludes Module itself, so only derived model types are created, each
            // through its parameterless constructor.
            foreach (Type type in typeof(Module).Assembly.GetTypes())
            {
                if (type.IsSubclassOf(typeof(Module)))
                    module_list.Add((Module)Activator.CreateInstance(type));
            }
            // Ordinal sort by displayed name; the combo items are added in this same order, so a
            // combo index is also a module_list index.
            module_list.Sort((a, b) => string.CompareOrdinal(Module_Name(a), Module_Name(b)));
            foreach (Module item in module_list)
                comboBox_module.Items.Add(Module_Name(item));
            // Needs at least one Module subclass; setting index 0 on an empty list throws.
            comboBox_module.SelectedIndex = 0;
            comboBox_Port.Items.AddRange(SerialPort.GetPortNames());
            // With no ports listed the combo stays empty and Open receives an empty name, which it
            // turns into COM1.
            if (comboBox_Port.Items.Count > 0)
                comboBox_Port.SelectedIndex = 0;
            // The combo items must follow the YModemType order, since button_Upgrade_Click casts
            // the index straight to the enum.
            comboBox_YModem.SelectedIndex = (int)YModemType.YModem;
        }

        /// <summary>
        /// 列表中显示的型号名称: IDname, 为空时用类名去掉 "_typedef"
        /// </summary>
        static string Module_Name(Module item)
        {
            // Example: a class named E70_900T14S2_typedef with no IDname is listed as
            // E70_900T14S2.
            if (string.IsNullOrEmpty(item.IDname))
                return item.GetType().Name.Replace("_typedef", "");
            return item.IDname;
        }

        /// <summary>
        /// 这三个型号的 Reserved1 是频率档位 868 / 915, 由 Freq_base 861 / 907 表示
        /// </summary>
        bool Is_Band_Module()
        {
            return module is E70_900T14S2_typedef || module is E71_900T14S_typedef || module is E71_900T30S_typedef;
        }

        /// <summary>
        /// 第 i 行的输入控件
        /// </summary>
        Control Row_Control(int i)
        {
            switch (row_param[i])
            {
                case Param_string.UartRate: return comboBox_UartRate;
                case Param_string.Parity: return comboBox_Parity;
                case Param_string.Channel: return textBox_Channel;
                case Param_string.Addr: return textBox_Addr;
                case Param_string.AirRate: return comboBox_AirRate;
                case Param_string.Power: return comboBox_Power;
                case Param_string.IO: return comboBox_IO;
                case Param_string.FEC: return comboBox_FEC;
                case Param_string.Mode: return comboBox_Mode;
                case Param_string.WOR: return comboBox_WOR;
                // Band models edit Reserved1 as a 868/915 list, the others as a number in the text
                // box; Show_Module shows only the matching control.
                case Param_string.Reserved1: return Is_Band_Module() ? (Control)comboBox_Reserved1 : textBox_Reserved1;
                default: return comboBox_Reserved2;
            }
        }

        /// <summary>
        /// 列表行的选项, 随语言变化
        /// </summary>
        string[] Row_Items(Param_string param)
        {
            bool CN = language == "CN";
            switch (param)
            {
                case Param_string.UartRate: return module.Uart_Rate_enum;
                case Param_string.Parity: return module.Uart_Parity_enum;
                case Param_string.AirRate: return module.Air_Rate_enum;
                case Param_string.Power: return module.PA_Level_enum;
                case Param_string.IO: return CN ? module.IO_mode_enum_CN : module.IO_mode_enum_EN;
                case Param_string.FEC: return CN ? module.FEC_enum_CN : module.FEC_enum_EN;
                case Param_string.Mode: return CN ? module.Fixed_enum_CN : module.Fixed_enum_EN;
                case Param_string.WOR: return module.WOR_enum;
                case Param_string.Reserved1: return CN ? module.Reserved1_enum_CN : module.Reserved1_enum_EN;
                default: return CN ? module.Reserved2_enum_CN : module.Reserved2_enum_EN;
            }
        }

        /// <summary>
        /// 按当前型号和语言重画标签和列表, 再显示参数
        /// </summary>
        void Show_Module()
        {
            bool CN = language == "CN";
            // Clearing and refilling items changes SelectedIndex; without the flag Row_Changed
            // would write half-built rows into the module.
            updating = true;
            for (int i = 0; i < row_param.Length; i++)
            {
                ComboBox box = Row_Control(i) as ComboBox;
                if (box != null)
                {
                    box.Items.Clear();
                    box.Items.AddRange(Row_Items(row_param[i]));
                }
            }
            updating = false;
            label_Channel.Text = module.Get_Freq_String(language);
            label_Addr.Text = module.Get_ADDR_String(language);
            label_Reserved1.Text = CN ? module.Reserved1_lable_CN : module.Reserved1_lable_EN;
            label_Reserved2.Text = CN ? module.Reserved2_lable_CN : module.Reserved2_lable_EN;
            label_Reserved1.Visible = label_Reserved1_TXB.Visible = module.Is_Reserved1_used;
            textBox_Reserved1.Visible = module.Is_Reserved1_used && !Is_Band_Module();
            comboBox_Reserved1.Visible = module.Is_Reserved1_used && Is_Band_Module();
            label_Reserved2.Visible = label_Reserved2_TXB.Visible = comboBox_Reserved2.Visible = module.Is_Reserved2_used;
            Show_Param();
        }

        /// <summary>
        /// 显示模块当前的参数值、提示、参数字节和频率
        /// </summary>
        void Show_Param()
        {
            updating = true;
            for (int i = 0; i < row_param.Length; i++)
            {
                Control control = Row_Control(i);
                string value = module.Get_Param_String(row_param[i], language);
                ComboBox box = control as ComboBox;
                // Text rows take the string directly. Lists change selection only when it differs,
                // and a value missing from the list gives IndexOf -1, which clears the selection.
                if (box == null)
                    control.Text = value;
                else if (box.SelectedIndex < 0 || (string)box.SelectedItem != value)
                    box.SelectedIndex = Array.IndexOf(Row_Items(row_param[i]), value);
                // A null value disables the row, except comboBox_Reserved1, which a band model
                // keeps enabled; below, the Reserved1 control the model does not use is disabled.
                control.Enabled = value != null || box == comboBox_Reserved1;
                row_TXB[i].Text = module.Get_Param_TXB(row_param[i], language);
            }
            if (!Is_Band_Module())
                comboBox_Reserved1.Enabled = false;
            else
                textBox_Reserved1.Enabled = false;
            label_Param_Now.Text = module.Get_Param_Now();
            label_Freq_Now.Text = module.Get_Freq_Now();
            updating = false;
        }

        /// <summary>
        /// 各行的值按 Write_Param 的顺序交给模块; 数字行不是10进制数时拒绝
        /// </summary>
        bool Write_Rows()
        {
            // Indexes follow row_param, the order Write_Param expects. List rows give their
            // selected index, with no selection (-1) sent as 0. Disabled text rows are skipped by
            // the && and stay 0.
            uint[] param = new uint[row_param.Length];
            for (int i = 0; i < row_param.Length; i++)
            {
                Control control = Row_Control(i);
                if (control is ComboBox)
                    param[i] = (uint)Math.Max(0, ((ComboBox)control).SelectedIndex);
                else if (control.Enabled && !uint.TryParse(control.Text, out param[i]))
                {
                    MessageBox.Show(language == "CN" ? "请输入10进制数字" : "Please enter a decimal number");
                    // Show_Param restores the module's own values, so the bad text is dropped and
                    // nothing is written.
                    Show_Param();
                    return false;
                }
            }
            module.Write_Param(param);
            Show_Param();
            return true;
        }

        private void Row_Changed(object sender, EventArgs e)
        {
            if (updating)
                return;
            if (sender == comboBox_Reserved1)
                module.Freq_base = comboBox_Reserved1.SelectedIndex == 0 ? 861 : 907;
            Write_Rows();
        }

        private void comboBox_module_SelectedIndexChanged(object sender, EventArgs e)
        {
            module = module_list[comboBox_module.SelectedIndex];
            Show_Module();
        }

        private void button_Preset_Click(object sender, EventArgs e)
        {
            // Loads the preset bytes through the same conversion as a device reply; nothing is
            // sent until Write.
            module.Convert_from_Bytes_to_Parameter(module.Preset_Param);
            Show_Param();
        }

        /// <summary>
        /// 串口状态: 按钮和状态标签
        /// </summary>
        void Show_Port_State()
        {
            bool CN = language == "CN";
            if (data_interface.IsOpen())
            {
                button_Open.Text = CN ? "关闭串口" : "Close";
                label_Port_State.Text = CN ? "串口已打开" : "Port open";
            }
            else
            {
                button_Open.Text = CN ? "打开串口" : "Open";
                label_Port_State.Text = CN ? "串口已关闭" : "Port closed";
            }
        }

        /// <summary>
        /// 串口未打开时提示, 不发送
        /// </summary>
        bool Check_Port()
        {
            if (data_interface.IsOpen())
                return true;
            MessageBox.Show(language == "CN" ? "请先打开串口" : "Please open the port first");
            return false;
        }

        /// <summary>
        /// 发送命令并等待 length 个字节的回复; 回复长度一致时返回 true
        /// </summary>
        bool Command(byte[] command, byte[] reply, byte length)
        {
            // Stale bytes are dropped first so they cannot count toward this reply.
            data_interface.Discard_data();
            data_interface.Write_data(command, (byte)command.Length);
            // Wait_timeout may also return true when the reply is 4 or 5 bytes short, so only
            // Read_data code 2, an exact length match, succeeds. Extra bytes give code 0 and fail
            // too.
            return data_interface.Wait_timeout(length) && data_interface.Read_data(ref reply, length) == 2;
        }

        private void button_Open_Click(object sender, EventArgs e)
        {
            if (data_interface.IsOpen())
                data_interface.Close();
            else
                data_interface.Open(comboBox_Port.Text);
            Show_Port_State();
        }

        private void button_Read_Click(object sender, EventArgs e)
        {
            if (!Check_Port())
                return;
            // 256 bytes because Read_data copies the whole FIFO, up to 255 bytes, whatever length
            // is asked.
            byte[] reply = new byte[256];
            // 版本号: C3 ID Version Additional; 型号不符时选列表中第一个相符的型号
            if (Command(new byte[] { 0xC3, 0xC3, 0xC3 }, reply, 4) && reply[0] == 0xC3)
            {
                // The reply is C3, ID, version, additional byte. When it names another model, the
                // first list entry with the same ID and additional byte is selected; if none
                // matches, the selection stays.
                if (module.ID != reply[1] || module.Additional != reply[3])
                {
                    int index = module_list.FindIndex(item => item.ID == reply[1] && item.Additional == reply[3]);
                    if (index >= 0)
                        comboBox_module.SelectedIndex = index;
                }
                module.Version = reply[2];
                // Lowercase hex without padding: version 0x0B shows as "0xb".
                module.SoftVersion = "0x" + Convert.ToString(reply[2], 16);
                label_Version.Text = module.SoftVersion;
            }
            // The parameter reply must be as long as the preset frame and start with 0xC0. This
            // read runs even when the version query failed.
            byte length = (byte)module.Preset_Param.Length;
            if (Command(new byte[] { 0xC1, 0xC1, 0xC1 }, reply, length) && reply[0] == 0xC0)
            {
                module.Convert_from_Bytes_to_Parameter(reply);
                Show_Param();
            }
            else
                MessageBox.Show(language == "CN" ? "读取参数失败" : "Reading the parameters failed");
        }

        private void button_Write_Click(object sender, EventArgs e)
        {
            // Write_Rows first commits the on-screen values to the module; if a number is invalid,
            // nothing is sent.
            if (!Check_Port() || !Write_Rows())
                return;
            byte[] frame = module.Convert_from_Parameter_to_Bytes();
            byte[] reply = new byte[256];
            bool CN = language == "CN";
            // Success means the device echoed back the sent frame byte for byte.
            if (Command(frame, reply, (byte)frame.Length) && reply.Take(frame.Length).SequenceEqual(frame))
                label_Write_State.Text = CN ? "写入成功" : "Write succeeded";
            else
                label_Write_State.Text = CN ? "写入失败" : "Write failed";
        }

        private void button_File_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
                textBox_File.Text = dialog.FileName;
        }

        private void button_Upgrade_Click(object sender, EventArgs e)
        {
            bool CN = language == "CN";
            if (!File.Exists(textBox_File.Text))
            {
                MessageBox.Show(CN ? "请选择固件文件" : "Please choose a firmware file");
                return;
            }
            if (!Check_Port())
                return;
            if (YModem_Send(textBox_File.Text, (YModemType)comboBox_YModem.SelectedIndex))
                label_Upgrade_State.Text = CN ? "升级成功" : "Upgrade succeeded";
            else
                label_Upgrade_State.Text = CN ? "升级失败" : "Upgrade failed";
        }

        /// <summary>
        /// YModem control bytes; C (0x43) is the receiver's request to start in CRC mode.
        /// </summary>
        const byte SOH = 0x01;
        const byte STX = 0x02;
        const byte EOT = 0x04;
        const byte ACK = 0x06;
        const byte NAK = 0x15;
        const byte YModem_C = 0x43;
        // 一个数据块 NAK 后重发的次数上限, 也是等待 C 和 EOT 的 ACK 的次数上限
        const int YModem_Tries = 10;
        /// <summary>
        /// Bytes received but not yet examined. They are kept across YModem_Wait calls, so bytes
        /// after a match reach the next wait, and are cleared at the start of each send.
        /// </summary>
        Queue<byte> YModem_Replies = new Queue<byte>();

        /// <summary>
        /// 等待接收端的回复, 跳过 expected 以外的字节; 等待约 YModem_Tries 个 Wait_timeout 无结果时返回 0
        /// </summary>
        byte YModem_Wait(params byte[] expected)
        {
            // Each try refills the queue only when it is empty. Wait_timeout(1) returns once any
            // byte arrives or after about half a second, then all buffered bytes move into the
            // queue.
            for (int i = 0; i < YModem_Tries; i++)
            {
                if (YModem_Replies.Count == 0)
                {
                    byte[] reply = new byte[256];
                    data_interface.Wait_timeout(1);
                    byte count = data_interface.Data_to_read();
                    data_interface.Read_data(ref reply, count);
                    for (int j = 0; j < count; j++)
                        YModem_Replies.Enqueue(reply[j]);
                }
                while (YModem_Replies.Count > 0)
                {
                    byte reply = YModem_Replies.Dequeue();
                    if (Array.IndexOf(expected, reply) >= 0)
                        return reply;
                }
            }
            // ACK, NAK and C are all nonzero, so 0 can only mean that no expected byte arrived.
            return 0;
        }

        /// <summary>
        /// 发送一个数据块: 头, 块号, 块号反码, 数据 (不足时以 pad 补齐), CRC 高字节在前;
        /// ACK 时返回 true, NAK 时重发
        /// </summary>
        bool YModem_Block(byte number, byte[] data, int size, byte pad)
        {
            // Header, number, inverted number, payload and two CRC bytes: a 128-byte payload makes
            // a 133-byte block, and 1024 makes 1029.
            byte[] block = new byte[size + 5];
            block[0] = size == 1024 ? STX : SOH;
            block[1] = number;
            block[2] = (byte)~number;
            byte[] payload = new byte[size];
            for (int i = 0; i < size; i++)
                payload[i] = i < data.Length ? data[i] : pad;
            Array.Copy(payload, 0, block, 3, size);
            // The CRC covers the payload only, starting from zero, and is stored high byte first.
            ushort crc = new Crc16Ccitt(InitialCrcValue.Zeros).ComputeChecksum(payload, size);
            block[size + 3] = (byte)(crc >> 8);
            block[size + 4] = (byte)crc;
            for (int tries = 0; tries < YModem_Tries; tries++)
            {
                // Write_data 每次最多发送 255 个字节
                for (int sent = 0; sent < block.Length; sent += 255)
                {
                    byte[] piece = block.Skip(sent).Take(255).ToArray();
                    data_interface.Write_data(piece, (byte)piece.Length);
                }
                byte reply = YModem_Wait(ACK, NAK);
                // NAK resends the whole block. ACK returns true, and a timeout (0) returns false
                // without resending.
                if (reply != NAK)
                    return reply == ACK;
            }
            return false;
        }

        /// <summary>
        /// 以 YModem 发送文件: 等待 C, 块0 (文件名, NUL, 10进制大小), 数据块, EOT 直到 ACK, 空的块0结束
        /// </summary>
        bool YModem_Send(string path, YModemType type)
        {
            byte[] file = File.ReadAllBytes(path);
            // Example: a 1000-byte file is 8 blocks of 128, from (1000+127)/128, or 1 block of
            // 1024.
            int size = type == YModemType.YModem_1K ? 1024 : 128;
            int blocks = (file.Length + size - 1) / size;
            bool CN = language == "CN";
            // One step for block 0, one per data block and one for the closing block.
            progressBar_Upgrade.Maximum = blocks + 2;
            progressBar_Upgrade.Value = 0;
            // Leftover replies from an earlier attempt would otherwise be taken for the receiver's
            // C.
            YModem_Replies.Clear();
            data_interface.Discard_data();
            if (YModem_Wait(YModem_C) != YModem_C)
            {
                MessageBox.Show(CN ? "接收端无应答" : "The receiver does not answer");
                return false;
            }
            // Block 0 holds the file name, a NUL and the size as decimal text, zero-padded to 128
            // bytes.
            byte[] header = Encoding.ASCII.GetBytes(Path.GetFileName(path) + "\0" + file.Length);
            // After ACKing block 0, the receiver must send C again before the data blocks start.
            if (!YModem_Block(0, header, 128, 0) || YModem_Wait(YModem_C) != YModem_C)
                return false;
            progressBar_Upgrade.Value = 1;
            for (int i = 0; i < blocks; i++)
            {
                // Block numbers start at 1 and wrap through the byte cast, so block 256 goes out
                // as 0. The last block is padded with 0x1A.
                if (!YModem_Block((byte)(i + 1), file.Skip(i * size).Take(size).ToArray(), size, 0x1A))
                    return false;
                progressBar_Upgrade.Value = i + 2;
                // Integer percent of data blocks sent, e.g. block 3 of 8 shows 37%.
                label_Upgrade_State.Text = (i + 1) * 100 / blocks + "%";
            }
            // EOT is sent again after each NAK or timeout until an ACK comes, at most YModem_Tries
            // (10) times.
            int tries = 0;
            do
            {
                if (++tries > YModem_Tries)
                    return false;
                data_interface.Write_data(new byte[] { EOT }, 1);
            } while (YModem_Wait(ACK, NAK) != ACK);
            // The transfer ends after one more C with an all-zero block 0, which tells the
            // receiver that no further file follows.
            if (YModem_Wait(YModem_C) != YModem_C || !YModem_Block(0, new byte[0], 128, 0))
                return false;
            progressBar_Upgrade.Value = blocks + 2;
            return true;
        }

        private void radioButton_Language_CheckedChanged(object sender, EventArgs e)
        {
            // A switch raises CheckedChanged on both radio buttons. Only the one becoming checked
            // goes on, so the texts are set once.
            if (!((RadioButton)sender).Checked)
                return;
            language = radioButton_CN.Checked ? "CN" : "EN";
            bool CN = language == "CN";
            label_Module.Text = CN ? "模块型号" : "Module";
            label_UartRate.Text = CN ? "串口速率" : "UART Rate";
            label_Parity.Text = CN ? "校验位" : "Parity";
            label_AirRate.Text = CN ? "空中速率" : "Air Rate";
            label_Power.Text = CN ? "发射功率" : "RF Power";
            label_IO.Text = CN ? "IO驱动方式" : "IO Mode";
            label_FEC.Text = CN ? "FEC开关" : "FEC";
            label_Mode.Text = CN ? "传输方式" : "Fixed Mode";
            label_WOR.Text = CN ? "WOR时间" : "WOR Timing";
            label_Param_Now_Title.Text = CN ? "当前参数" : "Parameters";
            label_Freq_Now_Title.Text = CN ? "当前频率" : "Frequency";
            button_Preset.Text = CN ? "恢复默认" : "Preset";
            label_Port.Text = CN ? "串口号" : "Port";
            label_Version_Title.Text = CN ? "版本号" : "Version";
            button_Read.Text = CN ? "读取参数" : "Read";
            button_Write.Text = CN ? "写入参数" : "Write";
            label_File.Text = CN ? "固件文件" : "Firmware";
            button_File.Text = CN ? "选择文件" : "Browse";
            button_Upgrade.Text = CN ? "固件升级" : "Upgrade";
            Show_Port_State();
            // Show_Module refills the language-dependent lists, then redisplays the values.
            Show_Module();
        }
    }
}
