using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace SixKeyTouch
{
	partial class Form1
	{
		private RadioButton Port1, Port2, Port3, Port4;
		private SerialPort ComPort;
		private System.Windows.Forms.Timer timer1, timer2;
		private TabControl tabControl1;
		private TabPage tabPage1, tabPage2;
		private GroupBox groupBox1, groupBox2, groupBox3, groupBox4, groupBox5, groupBox6, groupBox7, groupBox8, groupBox9, groupBox10, groupBox16;
		private CheckBox CBoxPingBi, CBoxHuiFu, CBoxZiJian, CBoxSuo12, CBoxSuo34;
		private CheckBox CBoxMBKey1, CBoxMBKey2, CBoxMBKey3, CBoxMBKey4, CBoxMBKey5, CBoxMBKey6;
		private ComboBox CMBoxMBdelay, CMBoxMBLight1, CMBoxMBLight2, comboBox1, CMBoxID, CMBoxKeydelay;
		private ComboBox CNBoxMBLED1, CNBoxMBLED2, CNBoxMBLED3, CNBoxMBLED4, CNBoxMBLED5, CNBoxMBLED6;
		private TextBox TBoxMBOrder1, TBoxMBOrder2, TBoxMBOrder3, TBoxMBOrder4;
		private Button NormalStrToHexStr, ClearInputData, BtnReadPanel, BtnWritePanel, BtnLoadPara;
		private RadioButton radioButton8, radioButton9, radioButton10, radioButton11, radioButton12, radioButton13;
		private Label label54, label57, label59, label61;
		private Panel panel1, panel2;
		private PictureBox pictureBox2;
		private Button button1, button2, button3, button4, button5, button6, button7, button8, button9;
		private Button button10, button11, button12, button13, button14, button15, button16, button17, button18;
		private CheckBox checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7;
		private CheckBox checkBox13, checkBox14, checkBox15, checkBox16, checkBox17, checkBox18, checkBox19;
		private RadioButton RBtnKey1, RBtnKey2, RBtnKey3, RBtnKey4, RBtnKey5, RBtnKey6, RBtnKey7, RBtnKey8;
		private CheckBox CBoxKey1, CBoxKey2, CBoxKey3, CBoxKey4, CBoxKey5, CBoxKey6;
		private RadioButton RBtnOper1, RBtnOper2, RBtnOper3, RBtnOper4;
		private ComboBox CMBoxC1, CMBoxC2, CMBoxC3, CMBoxC4, CMBoxC5, CMBoxC6;
		private TextBox TBoxKeyOrder1, TBoxKeyOrder2, TBoxKeyOrder3, TBoxKeyOrder4, TBoxKeyOrder5, TBoxKeyOrder6;
		private ComboBox CMBoxLed1, CMBoxLed2, CMBoxLed3, CMBoxLed4, CMBoxLed5, CMBoxLed6, CMBoxLed7, CMBoxLed8;
		private RadioButton radioButton80, radioButton81, radioButton82, radioButton83;
		private Button BtnReset, BtnReadKey, BtnWriteKey;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//放置控件
		private Control Put(Control parent, Control c, string name, string text, int x, int y, int w, int h)
		{
			c.Name = name;
			c.Text = text;
			c.Location = new Point(x, y);
			c.Size = new Size(w, h);
			parent.Controls.Add(c);
			return c;
		}

		//放置下拉框，选项为 0 到 count-1
		private void PutCombo(Control parent, ComboBox c, string name, int x, int y, int w, int count)
		{
			c.DropDownStyle = ComboBoxStyle.DropDownList;
			for (int i = 0; i < count; i++) c.Items.Add(i.ToString());
			if (count > 0) c.SelectedIndex = 0;
			Put(parent, c, name, "", x, y, w, 24);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ComPort = new SerialPort(this.components);
			this.ComPort.DataReceived += new SerialDataReceivedEventHandler(this.ComPort_DataReceived);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			this.SuspendLayout();

			//通讯端口、设备ID与输入辅助
			Put(this, groupBox1 = new GroupBox(), "groupBox1", "通讯端口", 10, 5, 300, 50).Enter += new System.EventHandler(this.groupBox1_Enter);
			Put(groupBox1, Port1 = new RadioButton(), "Port1", "COM1", 10, 18, 65, 24);
			Put(groupBox1, Port2 = new RadioButton(), "Port2", "COM2", 80, 18, 65, 24);
			Put(groupBox1, Port3 = new RadioButton(), "Port3", "COM3", 150, 18, 65, 24);
			Put(groupBox1, Port4 = new RadioButton(), "Port4", "COM4", 220, 18, 65, 24);
			foreach (RadioButton r in new RadioButton[] { Port1, Port2, Port3, Port4 }) r.CheckedChanged += new System.EventHandler(this.Port1_CheckedChanged);
			Put(this, new Label(), "label1", "设备ID", 330, 27, 50, 20);
			Put(this, CMBoxID = new ComboBox(), "CMBoxID", "254", 380, 24, 60, 24);
			Put(this, BtnReset = new Button(), "BtnReset", "复位", 450, 20, 80, 30).Click += new System.EventHandler(this.BtnReset_Click);
			Put(this, NormalStrToHexStr = new Button(), "NormalStrToHexStr", "字符转码", 560, 20, 90, 30).Click += new System.EventHandler(this.NormalStrToHexStr_Click);
			Put(this, ClearInputData = new Button(), "ClearInputData", "清除", 660, 20, 90, 30).Click += new System.EventHandler(this.ClearInputData_Click);

			Put(this, tabControl1 = new TabControl(), "tabControl1", "", 10, 65, 1130, 545);
			Put(tabControl1, tabPage1 = new TabPage(), "tabPage1", "面板设置", 0, 0, 1122, 519).Click += new System.EventHandler(this.tabPage1_Click);
			Put(tabControl1, tabPage2 = new TabPage(), "tabPage2", "按键设置", 0, 0, 1122, 519).Click += new System.EventHandler(this.tabPage2_Click);

			//面板设置
			Put(tabPage1, CBoxPingBi = new CheckBox(), "CBoxPingBi", "屏蔽", 15, 15, 95, 24);
			Put(tabPage1, CBoxHuiFu = new CheckBox(), "CBoxHuiFu", "一次有效", 115, 15, 95, 24);
			Put(tabPage1, CBoxZiJian = new CheckBox(), "CBoxZiJian", "自检", 215, 15, 95, 24);
			Put(tabPage1, CBoxSuo12 = new CheckBox(), "CBoxSuo12", "锁键1、2", 315, 15, 95, 24);
			Put(tabPage1, CBoxSuo34 = new CheckBox(), "CBoxSuo34", "锁键3、4", 415, 15, 95, 24);
			Put(tabPage1, new Label(), "label2", "按键", 15, 53, 55, 20);
			Put(tabPage1, CBoxMBKey1 = new CheckBox(), "CBoxMBKey1", "1", 75, 50, 65, 24);
			Put(tabPage1, CBoxMBKey2 = new CheckBox(), "CBoxMBKey2", "2", 145, 50, 65, 24);
			Put(tabPage1, CBoxMBKey3 = new CheckBox(), "CBoxMBKey3", "3", 215, 50, 65, 24);
			Put(tabPage1, CBoxMBKey4 = new CheckBox(), "CBoxMBKey4", "4", 285, 50, 65, 24);
			Put(tabPage1, CBoxMBKey5 = new CheckBox(), "CBoxMBKey5", "5", 355, 50, 65, 24);
			Put(tabPage1, CBoxMBKey6 = new CheckBox(), "CBoxMBKey6", "6", 425, 50, 65, 24);
			Put(tabPage1, new Label(), "label3", "延时", 15, 88, 55, 20);
			PutCombo(tabPage1, CMBoxMBdelay = new ComboBox(), "CMBoxMBdelay", 75, 85, 60, 10);
			Put(tabPage1, new Label(), "label4", "亮度1", 165, 88, 50, 20);
			PutCombo(tabPage1, CMBoxMBLight1 = new ComboBox(), "CMBoxMBLight1", 215, 85, 60, 10);
			Put(tabPage1, new Label(), "label5", "亮度2", 305, 88, 50, 20);
			PutCombo(tabPage1, CMBoxMBLight2 = new ComboBox(), "CMBoxMBLight2", 355, 85, 60, 10);
			Put(tabPage1, new Label(), "label6", "键灯色", 15, 123, 55, 20);
			PutCombo(tabPage1, CNBoxMBLED1 = new ComboBox(), "CNBoxMBLED1", 75, 120, 60, 2);
			PutCombo(tabPage1, CNBoxMBLED2 = new ComboBox(), "CNBoxMBLED2", 145, 120, 60, 2);
			PutCombo(tabPage1, CNBoxMBLED3 = new ComboBox(), "CNBoxMBLED3", 215, 120, 60, 2);
			PutCombo(tabPage1, CNBoxMBLED4 = new ComboBox(), "CNBoxMBLED4", 285, 120, 60, 2);
			PutCombo(tabPage1, CNBoxMBLED5 = new ComboBox(), "CNBoxMBLED5", 355, 120, 60, 2);
			PutCombo(tabPage1, CNBoxMBLED6 = new ComboBox(), "CNBoxMBLED6", 425, 120, 60, 2);
			Put(tabPage1, new Label(), "label7", "指令1", 15, 158, 55, 20);
			Put(tabPage1, TBoxMBOrder1 = new TextBox(), "TBoxMBOrder1", "", 75, 155, 420, 24);
			Put(tabPage1, new Label(), "label8", "指令2", 15, 193, 55, 20);
			Put(tabPage1, TBoxMBOrder2 = new TextBox(), "TBoxMBOrder2", "", 75, 190, 420, 24);
			Put(tabPage1, new Label(), "label9", "指令3", 15, 228, 55, 20);
			Put(tabPage1, TBoxMBOrder3 = new TextBox(), "TBoxMBOrder3", "", 75, 225, 420, 24);
			Put(tabPage1, new Label(), "label10", "指令4", 15, 263, 55, 20);
			Put(tabPage1, TBoxMBOrder4 = new TextBox(), "TBoxMBOrder4", "", 75, 260, 420, 24);
			Put(tabPage1, groupBox2 = new GroupBox(), "groupBox2", "代码方式", 530, 10, 280, 80);
			Put(groupBox2, radioButton8 = new RadioButton(), "radioButton8", "拨码ID", 10, 20, 100, 24);
			Put(groupBox2, radioButton9 = new RadioButton(), "radioButton9", "软件设置", 120, 20, 100, 24);
			Put(groupBox2, label54 = new Label(), "label54", "", 10, 50, 260, 20);
			Put(tabPage1, groupBox5 = new GroupBox(), "groupBox5", "寄存器0E", 530, 100, 280, 50);
			Put(groupBox5, radioButton10 = new RadioButton(), "radioButton10", "01", 10, 18, 100, 24);
			Put(groupBox5, radioButton11 = new RadioButton(), "radioButton11", "00", 120, 18, 100, 24);
			Put(tabPage1, new Label(), "label11", "寄存器20", 530, 165, 75, 20);
			PutCombo(tabPage1, comboBox1 = new ComboBox(), "comboBox1", 610, 162, 60, 0);
			comboBox1.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8", "9" });
			Put(tabPage1, BtnReadPanel = new Button(), "BtnReadPanel", "读取", 530, 210, 90, 30).Click += new System.EventHandler(this.BtnReadPanel_Click);
			Put(tabPage1, BtnWritePanel = new Button(), "BtnWritePanel", "写入", 630, 210, 90, 30).Click += new System.EventHandler(this.BtnWritePanel_Click);
			Put(tabPage1, BtnLoadPara = new Button(), "BtnLoadPara", "载入参数", 730, 210, 90, 30).Click += new System.EventHandler(this.BtnLoadPara_Click);

			//按键排列
			Put(tabPage2, panel1 = new Panel(), "panel1", "", 0, 0, 680, 510);
			Put(panel1, groupBox6 = new GroupBox(), "groupBox6", "排列", 10, 10, 130, 80);
			Put(groupBox6, radioButton12 = new RadioButton(), "radioButton12", "极简", 10, 20, 100, 24);
			Put(groupBox6, radioButton13 = new RadioButton(), "radioButton13", "全按", 10, 48, 100, 24);
			radioButton12.Checked = true;
			Put(panel1, groupBox10 = new GroupBox(), "groupBox10", "", 235, 10, 160, 340);
			Put(groupBox10, button7 = new Button(), "button7", "按键7", 10, 294, 80, 30);
			Put(groupBox10, button6 = new Button(), "button6", "按键6", 10, 250, 80, 30);
			Put(groupBox10, button5 = new Button(), "button5", "按键5", 10, 204, 80, 30);
			Put(groupBox10, button4 = new Button(), "button4", "按键4", 10, 159, 80, 30);
			Put(groupBox10, button3 = new Button(), "button3", "按键3", 10, 114, 80, 30);
			Put(groupBox10, button2 = new Button(), "button2", "按键2", 10, 70, 80, 30);
			Put(groupBox10, button1 = new Button(), "button1", "按键1", 10, 27, 80, 30);
			Put(groupBox10, checkBox1 = new CheckBox(), "checkBox1", "合并", 95, 30, 60, 24);
			Put(groupBox10, checkBox2 = new CheckBox(), "checkBox2", "合并", 95, 73, 60, 24);
			Put(groupBox10, checkBox3 = new CheckBox(), "checkBox3", "合并", 95, 117, 60, 24);
			Put(groupBox10, checkBox4 = new CheckBox(), "checkBox4", "合并", 95, 162, 60, 24);
			Put(groupBox10, checkBox5 = new CheckBox(), "checkBox5", "合并", 95, 207, 60, 24);
			Put(groupBox10, checkBox6 = new CheckBox(), "checkBox6", "合并", 95, 253, 60, 24);
			Put(groupBox10, checkBox7 = new CheckBox(), "checkBox7", "合并", 95, 297, 60, 24);
			Put(panel1, groupBox16 = new GroupBox(), "groupBox16", "", 330, 10, 160, 340);
			Put(groupBox16, button16 = new Button(), "button16", "按键14", 10, 294, 80, 30);
			Put(groupBox16, button15 = new Button(), "button15", "按键13", 10, 250, 80, 30);
			Put(groupBox16, button14 = new Button(), "button14", "按键12", 10, 204, 80, 30);
			Put(groupBox16, button13 = new Button(), "button13", "按键11", 10, 159, 80, 30);
			Put(groupBox16, button12 = new Button(), "button12", "按键10", 10, 114, 80, 30);
			Put(groupBox16, button11 = new Button(), "button11", "按键9", 10, 70, 80, 30);
			Put(groupBox16, button10 = new Button(), "button10", "按键8", 10, 27, 80, 30);
			Put(groupBox16, checkBox13 = new CheckBox(), "checkBox13", "合并", 95, 30, 60, 24);
			Put(groupBox16, checkBox14 = new CheckBox(), "checkBox14", "合并", 95, 73, 60, 24);
			Put(groupBox16, checkBox15 = new CheckBox(), "checkBox15", "合并", 95, 117, 60, 24);
			Put(groupBox16, checkBox16 = new CheckBox(), "checkBox16", "合并", 95, 162, 60, 24);
			Put(groupBox16, checkBox17 = new CheckBox(), "checkBox17", "合并", 95, 207, 60, 24);
			Put(groupBox16, checkBox18 = new CheckBox(), "checkBox18", "合并", 95, 253, 60, 24);
			Put(groupBox16, checkBox19 = new CheckBox(), "checkBox19", "合并", 95, 297, 60, 24);
			Put(panel1, button8 = new Button(), "button8", "合并", 157, 360, 80, 30).Click += new System.EventHandler(this.button8_Click_1);
			Put(panel1, button17 = new Button(), "button17", "还原", 247, 360, 80, 30).Click += new System.EventHandler(this.button17_Click);
			Put(panel1, button9 = new Button(), "button9", "读取", 337, 360, 80, 30).Click += new System.EventHandler(this.button9_Click);
			Put(panel1, button18 = new Button(), "button18", "写入", 427, 360, 80, 30).Click += new System.EventHandler(this.button18_Click);
			Put(tabPage2, panel2 = new Panel(), "panel2", "", 0, 0, 680, 510).Visible = false;
			Put(tabPage2, pictureBox2 = new PictureBox(), "pictureBox2", "", 685, 5, 30, 30).Visible = false;
			pictureBox2.BackColor = Color.DarkGray;
			pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click_1);

			//按键参数
			Put(tabPage2, groupBox8 = new GroupBox(), "groupBox8", "按键", 720, 5, 390, 55);
			Put(groupBox8, RBtnKey1 = new RadioButton(), "RBtnKey1", "1", 10, 22, 42, 24);
			Put(groupBox8, RBtnKey2 = new RadioButton(), "RBtnKey2", "2", 55, 22, 42, 24);
			Put(groupBox8, RBtnKey3 = new RadioButton(), "RBtnKey3", "3", 100, 22, 42, 24);
			Put(groupBox8, RBtnKey4 = new RadioButton(), "RBtnKey4", "4", 145, 22, 42, 24);
			Put(groupBox8, RBtnKey5 = new RadioButton(), "RBtnKey5", "5", 190, 22, 42, 24);
			Put(groupBox8, RBtnKey6 = new RadioButton(), "RBtnKey6", "6", 235, 22, 42, 24);
			Put(groupBox8, RBtnKey7 = new RadioButton(), "RBtnKey7", "7", 280, 22, 42, 24);
			Put(groupBox8, RBtnKey8 = new RadioButton(), "RBtnKey8", "8", 325, 22, 42, 24);
			Put(tabPage2, groupBox4 = new GroupBox(), "groupBox4", "按键参数", 720, 65, 390, 90);
			Put(groupBox4, CBoxKey1 = new CheckBox(), "CBoxKey1", "锁1", 10, 20, 58, 24);
			Put(groupBox4, CBoxKey2 = new CheckBox(), "CBoxKey2", "锁2", 70, 20, 58, 24);
			Put(groupBox4, CBoxKey3 = new CheckBox(), "CBoxKey3", "锁3", 130, 20, 58, 24);
			Put(groupBox4, CBoxKey4 = new CheckBox(), "CBoxKey4", "锁4", 190, 20, 58, 24);
			Put(groupBox4, CBoxKey5 = new CheckBox(), "CBoxKey5", "锁5", 250, 20, 58, 24);
			Put(groupBox4, CBoxKey6 = new CheckBox(), "CBoxKey6", "锁6", 310, 20, 58, 24);
			Put(groupBox4, new Label(), "label12", "延时", 10, 55, 45, 20);
			PutCombo(groupBox4, CMBoxKeydelay = new ComboBox(), "CMBoxKeydelay", 60, 52, 60, 10);
			Put(groupBox4, label57 = new Label(), "label57", "", 140, 55, 150, 20);
			Put(tabPage2, groupBox3 = new GroupBox(), "groupBox3", "操作", 720, 160, 390, 345).Enter += new System.EventHandler(this.groupBox3_Enter);
			groupBox3.Enabled = false;
			Put(groupBox3, groupBox7 = new GroupBox(), "groupBox7", "", 10, 12, 370, 42);
			Put(groupBox7, RBtnOper1 = new RadioButton(), "RBtnOper1", "操作1", 10, 14, 80, 24);
			Put(groupBox7, RBtnOper2 = new RadioButton(), "RBtnOper2", "操作2", 95, 14, 80, 24);
			Put(groupBox7, RBtnOper3 = new RadioButton(), "RBtnOper3", "操作3", 180, 14, 80, 24);
			Put(groupBox7, RBtnOper4 = new RadioButton(), "RBtnOper4", "操作4", 265, 14, 80, 24);
			Put(groupBox3, label59 = new Label(), "label59", "", 10, 60, 150, 20);
			Put(groupBox3, BtnReadKey = new Button(), "BtnReadKey", "读取", 220, 55, 75, 26).Click += new System.EventHandler(this.BtnReadKey_Click);
			Put(groupBox3, BtnWriteKey = new Button(), "BtnWriteKey", "写入", 300, 55, 75, 26).Click += new System.EventHandler(this.BtnWriteKey_Click);
			PutCombo(groupBox3, CMBoxC1 = new ComboBox(), "CMBoxC1", 10, 85, 50, 4);
			PutCombo(groupBox3, CMBoxC2 = new ComboBox(), "CMBoxC2", 10, 112, 50, 4);
			PutCombo(groupBox3, CMBoxC3 = new ComboBox(), "CMBoxC3", 10, 139, 50, 4);
			PutCombo(groupBox3, CMBoxC4 = new ComboBox(), "CMBoxC4", 10, 166, 50, 4);
			PutCombo(groupBox3, CMBoxC5 = new ComboBox(), "CMBoxC5", 10, 193, 50, 4);
			PutCombo(groupBox3, CMBoxC6 = new ComboBox(), "CMBoxC6", 10, 220, 50, 4);
			Put(groupBox3, TBoxKeyOrder1 = new TextBox(), "TBoxKeyOrder1", "", 70, 85, 310, 24);
			Put(groupBox3, TBoxKeyOrder2 = new TextBox(), "TBoxKeyOrder2", "", 70, 112, 310, 24);
			Put(groupBox3, TBoxKeyOrder3 = new TextBox(), "TBoxKeyOrder3", "", 70, 139, 310, 24);
			Put(groupBox3, TBoxKeyOrder4 = new TextBox(), "TBoxKeyOrder4", "", 70, 166, 310, 24);
			Put(groupBox3, TBoxKeyOrder5 = new TextBox(), "TBoxKeyOrder5", "", 70, 193, 310, 24);
			Put(groupBox3, TBoxKeyOrder6 = new TextBox(), "TBoxKeyOrder6", "", 70, 220, 310, 24);
			PutCombo(groupBox3, CMBoxLed1 = new ComboBox(), "CMBoxLed1", 10, 250, 42, 5);
			PutCombo(groupBox3, CMBoxLed2 = new ComboBox(), "CMBoxLed2", 56, 250, 42, 5);
			PutCombo(groupBox3, CMBoxLed3 = new ComboBox(), "CMBoxLed3", 102, 250, 42, 5);
			PutCombo(groupBox3, CMBoxLed4 = new ComboBox(), "CMBoxLed4", 148, 250, 42, 5);
			PutCombo(groupBox3, CMBoxLed5 = new ComboBox(), "CMBoxLed5", 194, 250, 42, 5);
			PutCombo(groupBox3, CMBoxLed6 = new ComboBox(), "CMBoxLed6", 240, 250, 42, 5);
			PutCombo(groupBox3, CMBoxLed7 = new ComboBox(), "CMBoxLed7", 286, 250, 42, 5);
			PutCombo(groupBox3, CMBoxLed8 = new ComboBox(), "CMBoxLed8", 332, 250, 42, 5);
			Put(groupBox3, groupBox9 = new GroupBox(), "groupBox9", "指示灯方式", 10, 278, 370, 42);
			Put(groupBox9, radioButton80 = new RadioButton(), "radioButton80", "0", 10, 14, 55, 24);
			Put(groupBox9, radioButton81 = new RadioButton(), "radioButton81", "1", 70, 14, 55, 24);
			Put(groupBox9, radioButton82 = new RadioButton(), "radioButton82", "2", 130, 14, 55, 24);
			Put(groupBox9, radioButton83 = new RadioButton(), "radioButton83", "3", 190, 14, 55, 24);
			Put(groupBox3, label61 = new Label(), "label61", "", 10, 322, 370, 20);

			//事件
			radioButton8.CheckedChanged += new System.EventHandler(this.radioButton8_CheckedChanged);
			radioButton9.CheckedChanged += new System.EventHandler(this.radioButton9_CheckedChanged);
			radioButton12.CheckedChanged += new System.EventHandler(this.radioButton12_CheckedChanged);
			radioButton13.CheckedChanged += new System.EventHandler(this.radioButton13_CheckedChanged);
			comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			groupBox10.Enter += new System.EventHandler(this.groupBox10_Enter);
			groupBox16.Enter += new System.EventHandler(this.groupBox16_Enter);
			panel1.Paint += new PaintEventHandler(this.panel1_Paint);
			checkBox13.CheckedChanged += new System.EventHandler(this.checkBox13_CheckedChanged);
			checkBox14.CheckedChanged += new System.EventHandler(this.checkBox14_CheckedChanged);
			checkBox15.CheckedChanged += new System.EventHandler(this.checkBox15_CheckedChanged);
			checkBox16.CheckedChanged += new System.EventHandler(this.checkBox16_CheckedChanged);
			checkBox17.CheckedChanged += new System.EventHandler(this.checkBox17_CheckedChanged);
			checkBox18.CheckedChanged += new System.EventHandler(this.checkBox18_CheckedChanged);
			checkBox19.CheckedChanged += new System.EventHandler(this.checkBox19_CheckedChanged);
			foreach (CheckBox c in new CheckBox[] { checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7 }) c.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			foreach (Button b in new Button[] { button1, button2, button3, button4, button5, button6, button7, button10, button11, button12, button13, button14, button15, button16 }) b.Click += new System.EventHandler(this.button1_Click_1);
			foreach (RadioButton r in new RadioButton[] { RBtnKey1, RBtnKey2, RBtnKey3, RBtnKey4, RBtnKey5, RBtnKey6, RBtnKey7, RBtnKey8 }) r.CheckedChanged += new System.EventHandler(this.RBtnKey1_CheckedChanged);
			foreach (RadioButton r in new RadioButton[] { RBtnOper1, RBtnOper2, RBtnOper3, RBtnOper4 }) r.CheckedChanged += new System.EventHandler(this.RBtnOper1_CheckedChanged);
			foreach (RadioButton r in new RadioButton[] { radioButton80, radioButton81, radioButton82, radioButton83 }) r.CheckedChanged += new System.EventHandler(this.radioButton80_CheckedChanged);
			foreach (TextBox t in new TextBox[] { TBoxMBOrder1, TBoxMBOrder2, TBoxMBOrder3, TBoxMBOrder4, TBoxKeyOrder1, TBoxKeyOrder2, TBoxKeyOrder3, TBoxKeyOrder4, TBoxKeyOrder5, TBoxKeyOrder6 }) t.Enter += new System.EventHandler(this.TBoxMBOrder1_Enter);

			this.ClientSize = new Size(1150, 620);
			this.Name = "Form1";
			this.Text = "六键触摸面板设置";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);
		}
	}
}
