namespace RF_Setting
{
    partial class Form1
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox_logo = new System.Windows.Forms.PictureBox();
            this.label_Port = new System.Windows.Forms.Label();
            this.comboBox_Port = new System.Windows.Forms.ComboBox();
            this.button_Open = new System.Windows.Forms.Button();
            this.label_Port_State = new System.Windows.Forms.Label();
            this.label_Module = new System.Windows.Forms.Label();
            this.comboBox_module = new System.Windows.Forms.ComboBox();
            this.radioButton_CN = new System.Windows.Forms.RadioButton();
            this.radioButton_EN = new System.Windows.Forms.RadioButton();
            this.label_UartRate = new System.Windows.Forms.Label();
            this.comboBox_UartRate = new System.Windows.Forms.ComboBox();
            this.label_UartRate_TXB = new System.Windows.Forms.Label();
            this.label_Parity = new System.Windows.Forms.Label();
            this.comboBox_Parity = new System.Windows.Forms.ComboBox();
            this.label_Parity_TXB = new System.Windows.Forms.Label();
            this.label_Channel = new System.Windows.Forms.Label();
            this.textBox_Channel = new System.Windows.Forms.TextBox();
            this.label_Channel_TXB = new System.Windows.Forms.Label();
            this.label_Addr = new System.Windows.Forms.Label();
            this.textBox_Addr = new System.Windows.Forms.TextBox();
            this.label_Addr_TXB = new System.Windows.Forms.Label();
            this.label_AirRate = new System.Windows.Forms.Label();
            this.comboBox_AirRate = new System.Windows.Forms.ComboBox();
            this.label_AirRate_TXB = new System.Windows.Forms.Label();
            this.label_Power = new System.Windows.Forms.Label();
            this.comboBox_Power = new System.Windows.Forms.ComboBox();
            this.label_Power_TXB = new System.Windows.Forms.Label();
            this.label_IO = new System.Windows.Forms.Label();
            this.comboBox_IO = new System.Windows.Forms.ComboBox();
            this.label_IO_TXB = new System.Windows.Forms.Label();
            this.label_FEC = new System.Windows.Forms.Label();
            this.comboBox_FEC = new System.Windows.Forms.ComboBox();
            this.label_FEC_TXB = new System.Windows.Forms.Label();
            this.label_Mode = new System.Windows.Forms.Label();
            this.comboBox_Mode = new System.Windows.Forms.ComboBox();
            this.label_Mode_TXB = new System.Windows.Forms.Label();
            this.label_WOR = new System.Windows.Forms.Label();
            this.comboBox_WOR = new System.Windows.Forms.ComboBox();
            this.label_WOR_TXB = new System.Windows.Forms.Label();
            this.label_Reserved1 = new System.Windows.Forms.Label();
            this.textBox_Reserved1 = new System.Windows.Forms.TextBox();
            this.comboBox_Reserved1 = new System.Windows.Forms.ComboBox();
            this.label_Reserved1_TXB = new System.Windows.Forms.Label();
            this.label_Reserved2 = new System.Windows.Forms.Label();
            this.comboBox_Reserved2 = new System.Windows.Forms.ComboBox();
            this.label_Reserved2_TXB = new System.Windows.Forms.Label();
            this.label_Param_Now_Title = new System.Windows.Forms.Label();
            this.label_Param_Now = new System.Windows.Forms.Label();
            this.label_Freq_Now_Title = new System.Windows.Forms.Label();
            this.label_Freq_Now = new System.Windows.Forms.Label();
            this.label_Version_Title = new System.Windows.Forms.Label();
            this.label_Version = new System.Windows.Forms.Label();
            this.button_Read = new System.Windows.Forms.Button();
            this.button_Write = new System.Windows.Forms.Button();
            this.button_Preset = new System.Windows.Forms.Button();
            this.label_Write_State = new System.Windows.Forms.Label();
            this.label_File = new System.Windows.Forms.Label();
            this.textBox_File = new System.Windows.Forms.TextBox();
            this.button_File = new System.Windows.Forms.Button();
            this.comboBox_YModem = new System.Windows.Forms.ComboBox();
            this.button_Upgrade = new System.Windows.Forms.Button();
            this.progressBar_Upgrade = new System.Windows.Forms.ProgressBar();
            this.label_Upgrade_State = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_logo
            // 
            this.pictureBox_logo.Image = global::RF_Setting.Properties.Resources.LOGO软件界面;
            this.pictureBox_logo.Location = new System.Drawing.Point(12, 12);
            this.pictureBox_logo.Name = "pictureBox_logo";
            this.pictureBox_logo.Size = new System.Drawing.Size(240, 60);
            this.pictureBox_logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_logo.TabIndex = 0;
            this.pictureBox_logo.TabStop = false;
            // 
            // label_Port
            // 
            this.label_Port.AutoSize = true;
            this.label_Port.Location = new System.Drawing.Point(270, 18);
            this.label_Port.Name = "label_Port";
            this.label_Port.Size = new System.Drawing.Size(70, 12);
            this.label_Port.TabIndex = 1;
            this.label_Port.Text = "串口号";
            // 
            // comboBox_Port
            // 
            this.comboBox_Port.FormattingEnabled = true;
            this.comboBox_Port.Location = new System.Drawing.Point(345, 14);
            this.comboBox_Port.Name = "comboBox_Port";
            this.comboBox_Port.Size = new System.Drawing.Size(200, 20);
            this.comboBox_Port.TabIndex = 2;
            // 
            // button_Open
            // 
            this.button_Open.Location = new System.Drawing.Point(555, 12);
            this.button_Open.Name = "button_Open";
            this.button_Open.Size = new System.Drawing.Size(90, 24);
            this.button_Open.TabIndex = 3;
            this.button_Open.Text = "打开串口";
            this.button_Open.UseVisualStyleBackColor = true;
            this.button_Open.Click += new System.EventHandler(this.button_Open_Click);
            // 
            // label_Port_State
            // 
            this.label_Port_State.AutoSize = true;
            this.label_Port_State.Location = new System.Drawing.Point(655, 18);
            this.label_Port_State.Name = "label_Port_State";
            this.label_Port_State.Size = new System.Drawing.Size(150, 12);
            this.label_Port_State.TabIndex = 4;
            this.label_Port_State.Text = "串口已关闭";
            // 
            // label_Module
            // 
            this.label_Module.AutoSize = true;
            this.label_Module.Location = new System.Drawing.Point(270, 48);
            this.label_Module.Name = "label_Module";
            this.label_Module.Size = new System.Drawing.Size(70, 12);
            this.label_Module.TabIndex = 5;
            this.label_Module.Text = "模块型号";
            // 
            // comboBox_module
            // 
            this.comboBox_module.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_module.FormattingEnabled = true;
            this.comboBox_module.Location = new System.Drawing.Point(345, 44);
            this.comboBox_module.Name = "comboBox_module";
            this.comboBox_module.Size = new System.Drawing.Size(200, 20);
            this.comboBox_module.TabIndex = 6;
            this.comboBox_module.SelectedIndexChanged += new System.EventHandler(this.comboBox_module_SelectedIndexChanged);
            // 
            // radioButton_CN
            // 
            this.radioButton_CN.AutoSize = true;
            this.radioButton_CN.Checked = true;
            this.radioButton_CN.Location = new System.Drawing.Point(555, 46);
            this.radioButton_CN.Name = "radioButton_CN";
            this.radioButton_CN.Size = new System.Drawing.Size(50, 16);
            this.radioButton_CN.TabIndex = 7;
            this.radioButton_CN.Text = "中文";
            this.radioButton_CN.UseVisualStyleBackColor = true;
            this.radioButton_CN.CheckedChanged += new System.EventHandler(this.radioButton_Language_CheckedChanged);
            // 
            // radioButton_EN
            // 
            this.radioButton_EN.AutoSize = true;
            this.radioButton_EN.Location = new System.Drawing.Point(615, 46);
            this.radioButton_EN.Name = "radioButton_EN";
            this.radioButton_EN.Size = new System.Drawing.Size(70, 16);
            this.radioButton_EN.TabIndex = 8;
            this.radioButton_EN.Text = "English";
            this.radioButton_EN.UseVisualStyleBackColor = true;
            this.radioButton_EN.CheckedChanged += new System.EventHandler(this.radioButton_Language_CheckedChanged);
            // 
            // label_UartRate
            // 
            this.label_UartRate.AutoSize = true;
            this.label_UartRate.Location = new System.Drawing.Point(12, 88);
            this.label_UartRate.Name = "label_UartRate";
            this.label_UartRate.Size = new System.Drawing.Size(300, 12);
            this.label_UartRate.TabIndex = 9;
            this.label_UartRate.Text = "串口速率";
            // 
            // comboBox_UartRate
            // 
            this.comboBox_UartRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_UartRate.FormattingEnabled = true;
            this.comboBox_UartRate.Location = new System.Drawing.Point(320, 84);
            this.comboBox_UartRate.Name = "comboBox_UartRate";
            this.comboBox_UartRate.Size = new System.Drawing.Size(150, 20);
            this.comboBox_UartRate.TabIndex = 10;
            this.comboBox_UartRate.SelectedIndexChanged += new System.EventHandler(this.Row_Changed);
            // 
            // label_UartRate_TXB
            // 
            this.label_UartRate_TXB.AutoSize = true;
            this.label_UartRate_TXB.Location = new System.Drawing.Point(480, 88);
            this.label_UartRate_TXB.Name = "label_UartRate_TXB";
            this.label_UartRate_TXB.Size = new System.Drawing.Size(360, 12);
            this.label_UartRate_TXB.TabIndex = 11;
            // 
            // label_Parity
            // 
            this.label_Parity.AutoSize = true;
            this.label_Parity.Location = new System.Drawing.Point(12, 116);
            this.label_Parity.Name = "label_Parity";
            this.label_Parity.Size = new System.Drawing.Size(300, 12);
            this.label_Parity.TabIndex = 12;
            this.label_Parity.Text = "校验位";
            // 
            // comboBox_Parity
            // 
            this.comboBox_Parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Parity.FormattingEnabled = true;
            this.comboBox_Parity.Location = new System.Drawing.Point(320, 112);
            this.comboBox_Parity.Name = "comboBox_Parity";
            this.comboBox_Parity.Size = new System.Drawing.Size(150, 20);
            this.comboBox_Parity.TabIndex = 13;
            this.comboBox_Parity.SelectedIndexChanged += new System.EventHandler(this.Row_Changed);
            // 
            // label_Parity_TXB
            // 
            this.label_Parity_TXB.AutoSize = true;
            this.label_Parity_TXB.Location = new System.Drawing.Point(480, 116);
            this.label_Parity_TXB.Name = "label_Parity_TXB";
            this.label_Parity_TXB.Size = new System.Drawing.Size(360, 12);
            this.label_Parity_TXB.TabIndex = 14;
            // 
            // label_Channel
            // 
            this.label_Channel.AutoSize = true;
            this.label_Channel.Location = new System.Drawing.Point(12, 144);
            this.label_Channel.Name = "label_Channel";
            this.label_Channel.Size = new System.Drawing.Size(300, 12);
            this.label_Channel.TabIndex = 15;
            // 
            // textBox_Channel
            // 
            this.textBox_Channel.Location = new System.Drawing.Point(320, 140);
            this.textBox_Channel.Name = "textBox_Channel";
            this.textBox_Channel.Size = new System.Drawing.Size(150, 21);
            this.textBox_Channel.TabIndex = 16;
            this.textBox_Channel.Leave += new System.EventHandler(this.Row_Changed);
            // 
            // label_Channel_TXB
            // 
            this.label_Channel_TXB.AutoSize = true;
            this.label_Channel_TXB.Location = new System.Drawing.Point(480, 144);
            this.label_Channel_TXB.Name = "label_Channel_TXB";
            this.label_Channel_TXB.Size = new System.Drawing.Size(360, 12);
            this.label_Channel_TXB.TabIndex = 17;
            // 
            // label_Addr
            // 
            this.label_Addr.AutoSize = true;
            this.label_Addr.Location = new System.Drawing.Point(12, 172);
            this.label_Addr.Name = "label_Addr";
            this.label_Addr.Size = new System.Drawing.Size(300, 12);
            this.label_Addr.TabIndex = 18;
            // 
            // textBox_Addr
            // 
            this.textBox_Addr.Location = new System.Drawing.Point(320, 168);
            this.textBox_Addr.Name = "textBox_Addr";
            this.textBox_Addr.Size = new System.Drawing.Size(150, 21);
            this.textBox_Addr.TabIndex = 19;
            this.textBox_Addr.Leave += new System.EventHandler(this.Row_Changed);
            // 
            // label_Addr_TXB
            // 
            this.label_Addr_TXB.AutoSize = true;
            this.label_Addr_TXB.Location = new System.Drawing.Point(480, 172);
            this.label_Addr_TXB.Name = "label_Addr_TXB";
            this.label_Addr_TXB.Size = new System.Drawing.Size(360, 12);
            this.label_Addr_TXB.TabIndex = 20;
            // 
            // label_AirRate
            // 
            this.label_AirRate.AutoSize = true;
            this.label_AirRate.Location = new System.Drawing.Point(12, 200);
            this.label_AirRate.Name = "label_AirRate";
            this.label_AirRate.Size = new System.Drawing.Size(300, 12);
            this.label_AirRate.TabIndex = 21;
            this.label_AirRate.Text = "空中速率";
            // 
            // comboBox_AirRate
            // 
            this.comboBox_AirRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_AirRate.FormattingEnabled = true;
            this.comboBox_AirRate.Location = new System.Drawing.Point(320, 196);
            this.comboBox_AirRate.Name = "comboBox_AirRate";
            this.comboBox_AirRate.Size = new System.Drawing.Size(150, 20);
            this.comboBox_AirRate.TabIndex = 22;
            this.comboBox_AirRate.SelectedIndexChanged += new System.EventHandler(this.Row_Changed);
            // 
            // label_AirRate_TXB
            // 
            this.label_AirRate_TXB.AutoSize = true;
            this.label_AirRate_TXB.Location = new System.Drawing.Point(480, 200);
            this.label_AirRate_TXB.Name = "label_AirRate_TXB";
            this.label_AirRate_TXB.Size = new System.Drawing.Size(360, 12);
            this.label_AirRate_TXB.TabIndex = 23;
            // 
            // label_Power
            // 
            this.label_Power.AutoSize = true;
            this.label_Power.Location = new System.Drawing.Point(12, 228);
            this.label_Power.Name = "label_Power";
            this.label_Power.Size = new System.Drawing.Size(300, 12);
            this.label_Power.TabIndex = 24;
            this.label_Power.Text = "发射功率";
            // 
            // comboBox_Power
            // 
            this.comboBox_Power.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Power.FormattingEnabled = true;
            this.comboBox_Power.Location = new System.Drawing.Point(320, 224);
            this.comboBox_Power.Name = "comboBox_Power";
            this.comboBox_Power.Size = new System.Drawing.Size(150, 20);
            this.comboBox_Power.TabIndex = 25;
            this.comboBox_Power.SelectedIndexChanged += new System.EventHandler(this.Row_Changed);
            // 
            // label_Power_TXB
            // 
            this.label_Power_TXB.AutoSize = true;
            this.label_Power_TXB.Location = new System.Drawing.Point(480, 228);
            this.label_Power_TXB.Name = "label_Power_TXB";
            this.label_Power_TXB.Size = new System.Drawing.Size(360, 12);
            this.label_Power_TXB.TabIndex = 26;
            // 
            // label_IO
            // 
            this.label_IO.AutoSize = true;
            this.label_IO.Location = new System.Drawing.Point(12, 256);
            this.label_IO.Name = "label_IO";
            this.label_IO.Size = new System.Drawing.Size(300, 12);
            this.label_IO.TabIndex = 27;
            this.label_IO.Text = "IO驱动方式";
            // 
            // comboBox_IO
            // 
            this.comboBox_IO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_IO.FormattingEnabled = true;
            this.comboBox_IO.Location = new System.Drawing.Point(320, 252);
            this.comboBox_IO.Name = "comboBox_IO";
            this.comboBox_IO.Size = new System.Drawing.Size(150, 20);
            this.comboBox_IO.TabIndex = 28;
            this.comboBox_IO.SelectedIndexChanged += new System.EventHandler(this.Row_Changed);
            // 
            // label_IO_TXB
            // 
            this.label_IO_TXB.AutoSize = true;
            this.label_IO_TXB.Location = new System.Drawing.Point(480, 256);
            this.label_IO_TXB.Name = "label_IO_TXB";
            this.label_IO_TXB.Size = new System.Drawing.Size(360, 12);
            this.label_IO_TXB.TabIndex = 29;
            // 
            // label_FEC
            // 
            this.label_FEC.AutoSize = true;
            this.label_FEC.Location = new System.Drawing.Point(12, 284);
            this.label_FEC.Name = "label_FEC";
            this.label_FEC.Size = new System.Drawing.Size(300, 12);
            this.label_FEC.TabIndex = 30;
            this.label_FEC.Text = "FEC开关";
            // 
            // comboBox_FEC
            // 
            this.comboBox_FEC.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_FEC.FormattingEnabled = true;
            this.comboBox_FEC.Location = new System.Drawing.Point(320, 280);
            this.comboBox_FEC.Name = "comboBox_FEC";
            this.comboBox_FEC.Size = new System.Drawing.Size(150, 20);
            this.comboBox_FEC.TabIndex = 31;
            this.comboBox_FEC.SelectedIndexChanged += new System.EventHandler(this.Row_Changed);
            // 
            // label_FEC_TXB
            // 
            this.label_FEC_TXB.AutoSize = true;
            this.label_FEC_TXB.Location = new System.Drawing.Point(480, 284);
            this.label_FEC_TXB.Name = "label_FEC_TXB";
            this.label_FEC_TXB.Size = new System.Drawing.Size(360, 12);
            this.label_FEC_TXB.TabIndex = 32;
            // 
            // label_Mode
            // 
            this.label_Mode.AutoSize = true;
            this.label_Mode.Location = new System.Drawing.Point(12, 312);
            this.label_Mode.Name = "label_Mode";
            this.label_Mode.Size = new System.Drawing.Size(300, 12);
            this.label_Mode.TabIndex = 33;
            this.label_Mode.Text = "传输方式";
            // 
            // comboBox_Mode
            // 
            this.comboBox_Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Mode.FormattingEnabled = true;
            this.comboBox_Mode.Location = new System.Drawing.Point(320, 308);
            this.comboBox_Mode.Name = "comboBox_Mode";
            this.comboBox_Mode.Size = new System.Drawing.Size(150, 20);
            this.comboBox_Mode.TabIndex = 34;
            this.comboBox_Mode.SelectedIndexChanged += new System.EventHandler(this.Row_Changed);
            // 
            // label_Mode_TXB
            // 
            this.label_Mode_TXB.AutoSize = true;
            this.label_Mode_TXB.Location = new System.Drawing.Point(480, 312);
            this.label_Mode_TXB.Name = "label_Mode_TXB";
            this.label_Mode_TXB.Size = new System.Drawing.Size(360, 12);
            this.label_Mode_TXB.TabIndex = 35;
            // 
            // label_WOR
            // 
            this.label_WOR.AutoSize = true;
            this.label_WOR.Location = new System.Drawing.Point(12, 340);
            this.label_WOR.Name = "label_WOR";
            this.label_WOR.Size = new System.Drawing.Size(300, 12);
            this.label_WOR.TabIndex = 36;
            this.label_WOR.Text = "WOR时间";
            // 
            // comboBox_WOR
            // 
            this.comboBox_WOR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_WOR.FormattingEnabled = true;
            this.comboBox_WOR.Location = new System.Drawing.Point(320, 336);
            this.comboBox_WOR.Name = "comboBox_WOR";
            this.comboBox_WOR.Size = new System.Drawing.Size(150, 20);
            this.comboBox_WOR.TabIndex = 37;
            this.comboBox_WOR.SelectedIndexChanged += new System.EventHandler(this.Row_Changed);
            // 
            // label_WOR_TXB
            // 
            this.label_WOR_TXB.AutoSize = true;
            this.label_WOR_TXB.Location = new System.Drawing.Point(480, 340);
            this.label_WOR_TXB.Name = "label_WOR_TXB";
            this.label_WOR_TXB.Size = new System.Drawing.Size(360, 12);
            this.label_WOR_TXB.TabIndex = 38;
            // 
            // label_Reserved1
            // 
            this.label_Reserved1.AutoSize = true;
            this.label_Reserved1.Location = new System.Drawing.Point(12, 368);
            this.label_Reserved1.Name = "label_Reserved1";
            this.label_Reserved1.Size = new System.Drawing.Size(300, 12);
            this.label_Reserved1.TabIndex = 39;
            // 
            // textBox_Reserved1
            // 
            this.textBox_Reserved1.Location = new System.Drawing.Point(320, 364);
            this.textBox_Reserved1.Name = "textBox_Reserved1";
            this.textBox_Reserved1.Size = new System.Drawing.Size(150, 21);
            this.textBox_Reserved1.TabIndex = 40;
            this.textBox_Reserved1.Leave += new System.EventHandler(this.Row_Changed);
            // 
            // comboBox_Reserved1
            // 
            this.comboBox_Reserved1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Reserved1.FormattingEnabled = true;
            this.comboBox_Reserved1.Location = new System.Drawing.Point(320, 364);
            this.comboBox_Reserved1.Name = "comboBox_Reserved1";
            this.comboBox_Reserved1.Size = new System.Drawing.Size(150, 20);
            this.comboBox_Reserved1.TabIndex = 41;
            this.comboBox_Reserved1.SelectedIndexChanged += new System.EventHandler(this.Row_Changed);
            // 
            // label_Reserved1_TXB
            // 
            this.label_Reserved1_TXB.AutoSize = true;
            this.label_Reserved1_TXB.Location = new System.Drawing.Point(480, 368);
            this.label_Reserved1_TXB.Name = "label_Reserved1_TXB";
            this.label_Reserved1_TXB.Size = new System.Drawing.Size(360, 12);
            this.label_Reserved1_TXB.TabIndex = 42;
            // 
            // label_Reserved2
            // 
            this.label_Reserved2.AutoSize = true;
            this.label_Reserved2.Location = new System.Drawing.Point(12, 396);
            this.label_Reserved2.Name = "label_Reserved2";
            this.label_Reserved2.Size = new System.Drawing.Size(300, 12);
            this.label_Reserved2.TabIndex = 43;
            // 
            // comboBox_Reserved2
            // 
            this.comboBox_Reserved2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Reserved2.FormattingEnabled = true;
            this.comboBox_Reserved2.Location = new System.Drawing.Point(320, 392);
            this.comboBox_Reserved2.Name = "comboBox_Reserved2";
            this.comboBox_Reserved2.Size = new System.Drawing.Size(150, 20);
            this.comboBox_Reserved2.TabIndex = 44;
            this.comboBox_Reserved2.SelectedIndexChanged += new System.EventHandler(this.Row_Changed);
            // 
            // label_Reserved2_TXB
            // 
            this.label_Reserved2_TXB.AutoSize = true;
            this.label_Reserved2_TXB.Location = new System.Drawing.Point(480, 396);
            this.label_Reserved2_TXB.Name = "label_Reserved2_TXB";
            this.label_Reserved2_TXB.Size = new System.Drawing.Size(360, 12);
            this.label_Reserved2_TXB.TabIndex = 45;
            // 
            // label_Param_Now_Title
            // 
            this.label_Param_Now_Title.AutoSize = true;
            this.label_Param_Now_Title.Location = new System.Drawing.Point(12, 424);
            this.label_Param_Now_Title.Name = "label_Param_Now_Title";
            this.label_Param_Now_Title.Size = new System.Drawing.Size(80, 12);
            this.label_Param_Now_Title.TabIndex = 46;
            this.label_Param_Now_Title.Text = "当前参数";
            // 
            // label_Param_Now
            // 
            this.label_Param_Now.AutoSize = true;
            this.label_Param_Now.Location = new System.Drawing.Point(100, 424);
            this.label_Param_Now.Name = "label_Param_Now";
            this.label_Param_Now.Size = new System.Drawing.Size(300, 12);
            this.label_Param_Now.TabIndex = 47;
            // 
            // label_Freq_Now_Title
            // 
            this.label_Freq_Now_Title.AutoSize = true;
            this.label_Freq_Now_Title.Location = new System.Drawing.Point(420, 424);
            this.label_Freq_Now_Title.Name = "label_Freq_Now_Title";
            this.label_Freq_Now_Title.Size = new System.Drawing.Size(80, 12);
            this.label_Freq_Now_Title.TabIndex = 48;
            this.label_Freq_Now_Title.Text = "当前频率";
            // 
            // label_Freq_Now
            // 
            this.label_Freq_Now.AutoSize = true;
            this.label_Freq_Now.Location = new System.Drawing.Point(510, 424);
            this.label_Freq_Now.Name = "label_Freq_Now";
            this.label_Freq_Now.Size = new System.Drawing.Size(200, 12);
            this.label_Freq_Now.TabIndex = 49;
            // 
            // label_Version_Title
            // 
            this.label_Version_Title.AutoSize = true;
            this.label_Version_Title.Location = new System.Drawing.Point(12, 452);
            this.label_Version_Title.Name = "label_Version_Title";
            this.label_Version_Title.Size = new System.Drawing.Size(80, 12);
            this.label_Version_Title.TabIndex = 50;
            this.label_Version_Title.Text = "版本号";
            // 
            // label_Version
            // 
            this.label_Version.AutoSize = true;
            this.label_Version.Location = new System.Drawing.Point(100, 452);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(300, 12);
            this.label_Version.TabIndex = 51;
            // 
            // button_Read
            // 
            this.button_Read.Location = new System.Drawing.Point(12, 476);
            this.button_Read.Name = "button_Read";
            this.button_Read.Size = new System.Drawing.Size(90, 24);
            this.button_Read.TabIndex = 52;
            this.button_Read.Text = "读取参数";
            this.button_Read.UseVisualStyleBackColor = true;
            this.button_Read.Click += new System.EventHandler(this.button_Read_Click);
            // 
            // button_Write
            // 
            this.button_Write.Location = new System.Drawing.Point(112, 476);
            this.button_Write.Name = "button_Write";
            this.button_Write.Size = new System.Drawing.Size(90, 24);
            this.button_Write.TabIndex = 53;
            this.button_Write.Text = "写入参数";
            this.button_Write.UseVisualStyleBackColor = true;
            this.button_Write.Click += new System.EventHandler(this.button_Write_Click);
            // 
            // button_Preset
            // 
            this.button_Preset.Location = new System.Drawing.Point(212, 476);
            this.button_Preset.Name = "button_Preset";
            this.button_Preset.Size = new System.Drawing.Size(90, 24);
            this.button_Preset.TabIndex = 54;
            this.button_Preset.Text = "恢复默认";
            this.button_Preset.UseVisualStyleBackColor = true;
            this.button_Preset.Click += new System.EventHandler(this.button_Preset_Click);
            // 
            // label_Write_State
            // 
            this.label_Write_State.AutoSize = true;
            this.label_Write_State.Location = new System.Drawing.Point(312, 482);
            this.label_Write_State.Name = "label_Write_State";
            this.label_Write_State.Size = new System.Drawing.Size(300, 12);
            this.label_Write_State.TabIndex = 55;
            // 
            // label_File
            // 
            this.label_File.AutoSize = true;
            this.label_File.Location = new System.Drawing.Point(12, 524);
            this.label_File.Name = "label_File";
            this.label_File.Size = new System.Drawing.Size(80, 12);
            this.label_File.TabIndex = 56;
            this.label_File.Text = "固件文件";
            // 
            // textBox_File
            // 
            this.textBox_File.Location = new System.Drawing.Point(100, 520);
            this.textBox_File.Name = "textBox_File";
            this.textBox_File.Size = new System.Drawing.Size(400, 21);
            this.textBox_File.TabIndex = 57;
            // 
            // button_File
            // 
            this.button_File.Location = new System.Drawing.Point(510, 518);
            this.button_File.Name = "button_File";
            this.button_File.Size = new System.Drawing.Size(80, 24);
            this.button_File.TabIndex = 58;
            this.button_File.Text = "选择文件";
            this.button_File.UseVisualStyleBackColor = true;
            this.button_File.Click += new System.EventHandler(this.button_File_Click);
            // 
            // comboBox_YModem
            // 
            this.comboBox_YModem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_YModem.FormattingEnabled = true;
            this.comboBox_YModem.Items.AddRange(new object[] {
            "YModem",
            "YModem-1K"});
            this.comboBox_YModem.Location = new System.Drawing.Point(600, 520);
            this.comboBox_YModem.Name = "comboBox_YModem";
            this.comboBox_YModem.Size = new System.Drawing.Size(100, 20);
            this.comboBox_YModem.TabIndex = 59;
            // 
            // button_Upgrade
            // 
            this.button_Upgrade.Location = new System.Drawing.Point(710, 518);
            this.button_Upgrade.Name = "button_Upgrade";
            this.button_Upgrade.Size = new System.Drawing.Size(90, 24);
            this.button_Upgrade.TabIndex = 60;
            this.button_Upgrade.Text = "固件升级";
            this.button_Upgrade.UseVisualStyleBackColor = true;
            this.button_Upgrade.Click += new System.EventHandler(this.button_Upgrade_Click);
            // 
            // progressBar_Upgrade
            // 
            this.progressBar_Upgrade.Location = new System.Drawing.Point(12, 552);
            this.progressBar_Upgrade.Name = "progressBar_Upgrade";
            this.progressBar_Upgrade.Size = new System.Drawing.Size(490, 20);
            this.progressBar_Upgrade.TabIndex = 61;
            // 
            // label_Upgrade_State
            // 
            this.label_Upgrade_State.AutoSize = true;
            this.label_Upgrade_State.Location = new System.Drawing.Point(510, 556);
            this.label_Upgrade_State.Name = "label_Upgrade_State";
            this.label_Upgrade_State.Size = new System.Drawing.Size(300, 12);
            this.label_Upgrade_State.TabIndex = 62;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 590);
            this.Controls.Add(this.label_Upgrade_State);
            this.Controls.Add(this.progressBar_Upgrade);
            this.Controls.Add(this.button_Upgrade);
            this.Controls.Add(this.comboBox_YModem);
            this.Controls.Add(this.button_File);
            this.Controls.Add(this.textBox_File);
            this.Controls.Add(this.label_File);
            this.Controls.Add(this.label_Write_State);
            this.Controls.Add(this.button_Preset);
            this.Controls.Add(this.button_Write);
            this.Controls.Add(this.button_Read);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.label_Version_Title);
            this.Controls.Add(this.label_Freq_Now);
            this.Controls.Add(this.label_Freq_Now_Title);
            this.Controls.Add(this.label_Param_Now);
            this.Controls.Add(this.label_Param_Now_Title);
            this.Controls.Add(this.label_Reserved2_TXB);
            this.Controls.Add(this.comboBox_Reserved2);
            this.Controls.Add(this.label_Reserved2);
            this.Controls.Add(this.label_Reserved1_TXB);
            this.Controls.Add(this.comboBox_Reserved1);
            this.Controls.Add(this.textBox_Reserved1);
            this.Controls.Add(this.label_Reserved1);
            this.Controls.Add(this.label_WOR_TXB);
            this.Controls.Add(this.comboBox_WOR);
            this.Controls.Add(this.label_WOR);
            this.Controls.Add(this.label_Mode_TXB);
            this.Controls.Add(this.comboBox_Mode);
            this.Controls.Add(this.label_Mode);
            this.Controls.Add(this.label_FEC_TXB);
            this.Controls.Add(this.comboBox_FEC);
            this.Controls.Add(this.label_FEC);
            this.Controls.Add(this.label_IO_TXB);
            this.Controls.Add(this.comboBox_IO);
            this.Controls.Add(this.label_IO);
            this.Controls.Add(this.label_Power_TXB);
            this.Controls.Add(this.comboBox_Power);
            this.Controls.Add(this.label_Power);
            this.Controls.Add(this.label_AirRate_TXB);
            this.Controls.Add(this.comboBox_AirRate);
            this.Controls.Add(this.label_AirRate);
            this.Controls.Add(this.label_Addr_TXB);
            this.Controls.Add(this.textBox_Addr);
            this.Controls.Add(this.label_Addr);
            this.Controls.Add(this.label_Channel_TXB);
            this.Controls.Add(this.textBox_Channel);
            this.Controls.Add(this.label_Channel);
            this.Controls.Add(this.label_Parity_TXB);
            this.Controls.Add(this.comboBox_Parity);
            this.Controls.Add(this.label_Parity);
            this.Controls.Add(this.label_UartRate_TXB);
            this.Controls.Add(this.comboBox_UartRate);
            this.Controls.Add(this.label_UartRate);
            this.Controls.Add(this.radioButton_EN);
            this.Controls.Add(this.radioButton_CN);
            this.Controls.Add(this.comboBox_module);
            this.Controls.Add(this.label_Module);
            this.Controls.Add(this.label_Port_State);
            this.Controls.Add(this.button_Open);
            this.Controls.Add(this.comboBox_Port);
            this.Controls.Add(this.label_Port);
            this.Controls.Add(this.pictureBox_logo);
            this.Icon = global::RF_Setting.Properties.Resources.favicon;
            this.Name = "Form1";
            this.Text = "RF_Setting";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox_logo;
        private System.Windows.Forms.Label label_Port;
        private System.Windows.Forms.ComboBox comboBox_Port;
        private System.Windows.Forms.Button button_Open;
        private System.Windows.Forms.Label label_Port_State;
        private System.Windows.Forms.Label label_Module;
        private System.Windows.Forms.ComboBox comboBox_module;
        private System.Windows.Forms.RadioButton radioButton_CN;
        private System.Windows.Forms.RadioButton radioButton_EN;
        private System.Windows.Forms.Label label_UartRate;
        private System.Windows.Forms.ComboBox comboBox_UartRate;
        private System.Windows.Forms.Label label_UartRate_TXB;
        private System.Windows.Forms.Label label_Parity;
        private System.Windows.Forms.ComboBox comboBox_Parity;
        private System.Windows.Forms.Label label_Parity_TXB;
        private System.Windows.Forms.Label label_Channel;
        private System.Windows.Forms.TextBox textBox_Channel;
        private System.Windows.Forms.Label label_Channel_TXB;
        private System.Windows.Forms.Label label_Addr;
        private System.Windows.Forms.TextBox textBox_Addr;
        private System.Windows.Forms.Label label_Addr_TXB;
        private System.Windows.Forms.Label label_AirRate;
        private System.Windows.Forms.ComboBox comboBox_AirRate;
        private System.Windows.Forms.Label label_AirRate_TXB;
        private System.Windows.Forms.Label label_Power;
        private System.Windows.Forms.ComboBox comboBox_Power;
        private System.Windows.Forms.Label label_Power_TXB;
        private System.Windows.Forms.Label label_IO;
        private System.Windows.Forms.ComboBox comboBox_IO;
        private System.Windows.Forms.Label label_IO_TXB;
        private System.Windows.Forms.Label label_FEC;
        private System.Windows.Forms.ComboBox comboBox_FEC;
        private System.Windows.Forms.Label label_FEC_TXB;
        private System.Windows.Forms.Label label_Mode;
        private System.Windows.Forms.ComboBox comboBox_Mode;
        private System.Windows.Forms.Label label_Mode_TXB;
        private System.Windows.Forms.Label label_WOR;
        private System.Windows.Forms.ComboBox comboBox_WOR;
        private System.Windows.Forms.Label label_WOR_TXB;
        private System.Windows.Forms.Label label_Reserved1;
        private System.Windows.Forms.TextBox textBox_Reserved1;
        private System.Windows.Forms.ComboBox comboBox_Reserved1;
        private System.Windows.Forms.Label label_Reserved1_TXB;
        private System.Windows.Forms.Label label_Reserved2;
        private System.Windows.Forms.ComboBox comboBox_Reserved2;
        private System.Windows.Forms.Label label_Reserved2_TXB;
        private System.Windows.Forms.Label label_Param_Now_Title;
        private System.Windows.Forms.Label label_Param_Now;
        private System.Windows.Forms.Label label_Freq_Now_Title;
        private System.Windows.Forms.Label label_Freq_Now;
        private System.Windows.Forms.Label label_Version_Title;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.Button button_Read;
        private System.Windows.Forms.Button button_Write;
        private System.Windows.Forms.Button button_Preset;
        private System.Windows.Forms.Label label_Write_State;
        private System.Windows.Forms.Label label_File;
        private System.Windows.Forms.TextBox textBox_File;
        private System.Windows.Forms.Button button_File;
        private System.Windows.Forms.ComboBox comboBox_YModem;
        private System.Windows.Forms.Button button_Upgrade;
        private System.Windows.Forms.ProgressBar progressBar_Upgrade;
        private System.Windows.Forms.Label label_Upgrade_State;
    }
}
