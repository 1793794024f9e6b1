/*
 * Configures a six-key touch panel device over a serial port, copying settings between the form's
 * controls, in-memory panel and key structures, and the device's memory. Outgoing frames start
 * with 0xCA 0x20, the device ID and a command byte, and end with 0xAC. Replies are gathered by
 * ComPort_DataReceived into RecBuffer only while timer1 is enabled, and Analyze then checks them
 * by byte count and copies the data from offset 4. Multi-step reads and writes run on OrderThread,
 * which suspends itself after each request. An Analyze thread resumes it when a reply is complete,
 * or resumes and aborts it when the reply is wrong.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace SixKeyTouch
{
	 public partial class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Zero-based index of the selected key, set from the last digit of the checked key radio
		/// button; it stays -1 until a key is chosen.
		/// </summary>
		private int KeyIndex = -1;
		/// <summary>
		/// Zero-based index of the selected operation (0 to 3) within the key, set by
		/// RBtnOper1_CheckedChanged; -1 until one is chosen.
		/// </summary>
		private int OperateIndex = -1;
		/// <summary>
		/// Device ID placed in byte 2 of every frame built here; DeviceReset instead takes its ID
		/// from CMBoxID.
		/// </summary>
		public byte ID = 0xFE;
		/// <summary>
		/// Selects which reply handler Analyze runs; it must be set before an Analyze thread
		/// starts, because Analyze copies it on entry.
		/// </summary>
		int Operstep = 0;
		string[,] StoreLed = new string[14, 4];
		string[,] CodeX = new string[14, 6];
		byte[,] tem = new byte[14, 2];
		string[,] AddressInc = new string[14, 3];
		string[,,] StoreData = new string[14, 4, 2];
		int[,,] BtnsStore = new int[10, 4, 3];
		string[,] temporaryAddress = new string[14, 1];
		/// <summary>
		/// Receive buffer filled by ComPort_DataReceived; a reply carrying N data bytes has N + 5
		/// bytes in total, with the data starting at offset 4.
		/// </summary>
		public byte[] RecBuffer = new byte[128];
		/// <summary>
		/// Number of bytes received since the last request reset it to zero; the reply handlers
		/// compare it with the exact expected length.
		/// </summary>
		public int RecCount = 0;
		int RecIndex = 0;
		string strData = "3";
		string xsc = "1234567";
		string sc = "1234567";
		int siz = 7;
		int[] mergeCount = new int[2];
		string[] btn = new string[14];
		Form2[] newform2 = new Form2[14];
		 public PanelStruct Panel = new PanelStruct();
		 public KeyStruct[] Key = new KeyStruct[8];
		Control controls;
		TextBox pText;                                      //当前输入文本框
		string chen;                                        //上排勾选状态
		string xchen;                                       //下排勾选状态
		Thread AnalyzeThread;                               //解析线程
		/// <summary>
		/// After each request OrderThread suspends itself, and Analyze waits for that suspended
		/// state before resuming or aborting it.
		/// </summary>
		Thread OrderThread;                                 //读写线程

		public partial class PanelStruct
		{
			//面板参数与面板指令清零
			public void PanelInit()
			{
				// Both arrays are zeroed, so any field or command slot that PanelDisplayToMemory
				// does not set is sent as zero.
				Array.Clear(PanelBase, 0, PanelBase.Length);
				Array.Clear(PanelOrder, 0, PanelOrder.Length);
			}
		}

		//每个按键的锁定、延时、四个操作的指令与指示灯
		public class KeyStruct
		{
			/// <summary>
			/// Bits 0 to 5 mirror CBoxKey1 to CBoxKey6, as KeyDisplayToMemory builds them.
			/// </summary>
			public byte KeyLock = 0;
			public byte KeyDelay = 0;
			/// <summary>
			/// Four operations of 96 bytes each, split into six 16-byte command slots at offsets 0,
			/// 16, ..., 80. Each slot's first byte holds the CMBoxC selection in bits 7-6 and the
			/// data byte count in bits 5-0, and the data starts two bytes in.
			/// </summary>
			public byte[] KeyOrder = new byte[4 * 96];
			/// <summary>
			/// Six LED selections for each of the four operations, stored at operID * 6.
			/// </summary>
			public byte[] OperateLed = new byte[4 * 6];
			public bool bKey = false;
			/// <summary>
			/// One flag per operation, used only to choose the "read / not read" text of label59.
			/// </summary>
			public bool[] bOperate = new bool[4];
		}


		public Form1()
		{
			//
			// Windows Form 设计器支持所必需的
			//
			InitializeComponent();
		}
		//***********************************
		//		窗体初始化
		//***********************************
		private void Form1_Load(object sender, System.EventArgs e)
		{

			comboBox1.SelectedIndex = 5;
			controls = (Control)sender;
			panel2.Width = 680;
			// Turning off the cross-thread check lets OrderThread, Analyze threads and the serial
			// receive thread update controls directly.
			Control.CheckForIllegalCrossThreadCalls = false;
			groupBox16.Visible = false;                           //不显示总的操作指令
			groupBox10.Location = new Point(235, groupBox10.Location.Y);
			mergeCount[0] = 0;
			mergeCount[1] = 0;
			// Every key entry is created here, so Key must not be used before the form has loaded.
			for (int i = 0; i < Key.Length; i++) Key[i] = new KeyStruct();

		}
		//***********************************
		//		对通讯端口的选择以及打开与关闭
		//***********************************
		private void Port1_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton rO = (RadioButton)sender;
			if (rO.Checked)
			{
				try
				{
					// The port is closed before it is renamed, because PortName cannot be changed
					// while the port is open.
					if (ComPort.IsOpen) ComPort.Close();
					ComPort.PortName = rO.Text;
					ComPort.Open();                       //打开串行通讯端口
				}
				catch
				{
					MessageBox.Show("通讯端口不存在，或者可能被其他程序占用，请关闭其他程序，再尝试一下。");
				}
			}
		}

		
		
		
		
		//***********************************************
		//				画面操作方法
		//***********************************************

		//主界面操作
		private void PanelDisplayToMemory()
		{
			Panel.PanelInit();
			// PanelBase[0] is inverted: it is 1 when shielding is not checked.
			if (!CBoxPingBi.Checked) Panel.PanelBase[0] = 1;                               //屏蔽
			if (CBoxHuiFu.Checked) Panel.PanelBase[1] = 1;                                //一次有效
			if (CBoxZiJian.Checked) Panel.PanelBase[2] = 1;
			// PanelBase[3] is a bitmask with bit 0 for CBoxSuo12 and bit 1 for CBoxSuo34;
			// PanelInit has zeroed it, so both checked gives 3.
			if (CBoxSuo12.Checked) Panel.PanelBase[3]++;
			if (CBoxSuo34.Checked) Panel.PanelBase[3] += 2;
			Panel.PanelBase[4] = Convert.ToByte(CMBoxMBdelay.SelectedIndex);
			// Each LED combo's index goes into one bit of PanelBase[6], LED1 at bit 0 up to LED6
			// at bit 5.
			Panel.PanelBase[6] += Convert.ToByte(CNBoxMBLED1.SelectedIndex);
			Panel.PanelBase[6] += Convert.ToByte(CNBoxMBLED2.SelectedIndex << 1);
			Panel.PanelBase[6] += Convert.ToByte(CNBoxMBLED3.SelectedIndex << 2);    //LED键灯色配置
			Panel.PanelBase[6] += Convert.ToByte(CNBoxMBLED4.SelectedIndex << 3);
			Panel.PanelBase[6] += Convert.ToByte(CNBoxMBLED5.SelectedIndex << 4);
			Panel.PanelBase[6] += Convert.ToByte(CNBoxMBLED6.SelectedIndex << 5);
			Panel.PanelBase[7] = Convert.ToByte(CMBoxMBLight1.SelectedIndex);
			Panel.PanelBase[8] = Convert.ToByte(CMBoxMBLight2.SelectedIndex);
			// PanelBase[9] collects the six key checkboxes as bits 0 to 5; for example keys 1 and
			// 3 give 1 + 4 = 5.
			if (CBoxMBKey1.Checked) Panel.PanelBase[9]++;
			if (CBoxMBKey2.Checked) Panel.PanelBase[9] += 2;
			if (CBoxMBKey3.Checked) Panel.PanelBase[9] += 4;
			if (CBoxMBKey4.Checked) Panel.PanelBase[9] += 8;
			if (CBoxMBKey5.Checked) Panel.PanelBase[9] += 16;
			if (CBoxMBKey6.Checked) Panel.PanelBase[9] += 32;
			if (TBoxMBOrder1.Text.Length > 0)
			{
				// Slot header is the byte count plus 0xC0; for "01 02 03" the six hex digits give
				// 3 bytes, so the header is 0xC3 and the bytes land from index 2.
				Panel.PanelOrder[0] = Convert.ToByte((TBoxMBOrder1.Text.Replace(" ", "").Length) / 2);
				Panel.PanelOrder[0] += 0xC0;
				StrToHexByte(TBoxMBOrder1.Text, Panel.PanelOrder, 2);
			}
			if (TBoxMBOrder2.Text.Length > 0)
			{
				Panel.PanelOrder[16] = Convert.ToByte((TBoxMBOrder2.Text.Replace(" ", "").Length) / 2);
				Panel.PanelOrder[16] += 0xC0;
				StrToHexByte(TBoxMBOrder2.Text, Panel.PanelOrder, 18);
			}
			if (TBoxMBOrder3.Text.Length > 0)
			{
				Panel.PanelOrder[32] = Convert.ToByte((TBoxMBOrder3.Text.Replace(" ", "").Length) / 2);
				Panel.PanelOrder[32] += 0xC0;
				StrToHexByte(TBoxMBOrder3.Text, Panel.PanelOrder, 34);
			}
			if (TBoxMBOrder4.Text.Length > 0)
			{
				Panel.PanelOrder[48] = Convert.ToByte((TBoxMBOrder4.Text.Replace(" ", "").Length) / 2);
				Panel.PanelOrder[48] += 0xC0;
				StrToHexByte(TBoxMBOrder4.Text, Panel.PanelOrder, 50);
			}

		}
		/// <summary>
		/// Reverses PanelDisplayToMemory: it decodes the PanelBase flags and bitmasks into the
		/// checkboxes and combos, and turns each non-empty PanelOrder slot back into hex text. It
		/// is called after a full panel read.
		/// </summary>
		public void MemoryToPanelDisplay()
		{
			// PanelBase[0] is 1 when CBoxPingBi is unchecked, as PanelDisplayToMemory stores it.
			if (Panel.PanelBase[0] == 1) CBoxPingBi.Checked = false; else CBoxPingBi.Checked = true;
			if (Panel.PanelBase[1] == 0) CBoxHuiFu.Checked = false;
			else CBoxHuiFu.Checked = true;
			if (Panel.PanelBase[2] == 0) CBoxZiJian.Checked = false;
			else CBoxZiJian.Checked = true;
			if ((Panel.PanelBase[3] & 1) > 0) CBoxSuo12.Checked = true; else CBoxSuo12.Checked = false;
			if ((Panel.PanelBase[3] & 2) > 0) CBoxSuo34.Checked = true; else CBoxSuo34.Checked = false;
			// 255 is replaced by 0 before it is used as a combo index.
			if (Panel.PanelBase[4] == 255) Panel.PanelBase[4] = 0;
			CMBoxMBdelay.SelectedIndex = Panel.PanelBase[4];
			if ((Panel.PanelBase[9] & 0x01) > 0) CBoxMBKey1.Checked = true; else CBoxMBKey1.Checked = false;
			if ((Panel.PanelBase[9] & 0x02) > 0) CBoxMBKey2.Checked = true; else CBoxMBKey2.Checked = false;
			if ((Panel.PanelBase[9] & 0x04) > 0) CBoxMBKey3.Checked = true; else CBoxMBKey3.Checked = false;
			if ((Panel.PanelBase[9] & 0x08) > 0) CBoxMBKey4.Checked = true; else CBoxMBKey4.Checked = false;
			if ((Panel.PanelBase[9] & 0x10) > 0) CBoxMBKey5.Checked = true; else CBoxMBKey5.Checked = false;
			if ((Panel.PanelBase[9] & 0x20) > 0) CBoxMBKey6.Checked = true; else CBoxMBKey6.Checked = false;


			CNBoxMBLED1.SelectedIndex = Panel.PanelBase[6] & 0x01;
			CNBoxMBLED2.SelectedIndex = (Panel.PanelBase[6] & 0x02) >> 1;
			CNBoxMBLED3.SelectedIndex = (Panel.PanelBase[6] & 0x04) >> 2;
			CNBoxMBLED4.SelectedIndex = (Panel.PanelBase[6] & 0x08) >> 3;
			CNBoxMBLED5.SelectedIndex = (Panel.PanelBase[6] & 0x10) >> 4;
			CNBoxMBLED6.SelectedIndex = (Panel.PanelBase[6] & 0x20) >> 5;

			if (Panel.PanelOrder[0] > 0)
			{

				// The low six bits of the header give the byte count, so 0xC3 shows three bytes
				// starting at index 2.
				TBoxMBOrder1.Text = ByteToHexStr(Panel.PanelOrder, 2, Panel.PanelOrder[0] & 0x3f);
			}
			else TBoxMBOrder1.Text = "";
			if (Panel.PanelOrder[16] > 0)
			{
				TBoxMBOrder2.Text = ByteToHexStr(Panel.PanelOrder, 18, Panel.PanelOrder[16] & 0x3f);
			}
			else TBoxMBOrder2.Text = "";
			if (Panel.PanelOrder[32] > 0)
			{
				TBoxMBOrder3.Text = ByteToHexStr(Panel.PanelOrder, 34, Panel.PanelOrder[32] & 0x3f);
			}
			else TBoxMBOrder3.Text = "";
			if (Panel.PanelOrder[48] > 0)
			{
				TBoxMBOrder4.Text = ByteToHexStr(Panel.PanelOrder, 50, Panel.PanelOrder[48] & 0x3f);
			}
			else TBoxMBOrder4.Text = "";

			// Values of 10 or more are reset to 0 before they are used as combo indices.
			if (Panel.PanelBase[7] >= 10) Panel.PanelBase[7] = 0;
			if (Panel.PanelBase[8] >= 10) Panel.PanelBase[8] = 0;
			CMBoxMBLight1.SelectedIndex = Panel.PanelBase[7];
			CMBoxMBLight2.SelectedIndex = Panel.PanelBase[8];
		}




		//子界面操作
		private void KeyDisplayToMemory(int keyID)
		{
			// The first checkbox assigns rather than adds, which clears the previous lock bits
			// before the rest are added.
			if (CBoxKey1.Checked) Key[keyID].KeyLock = 0x01;else Key[keyID].KeyLock =0x00;
			if (CBoxKey2.Checked) Key[keyID].KeyLock +=0x02;
			if (CBoxKey3.Checked) Key[keyID].KeyLock +=0x04;
			if (CBoxKey4.Checked) Key[keyID].KeyLock +=0x08;
			if (CBoxKey5.Checked) Key[keyID].KeyLock +=0x10;
			if (CBoxKey6.Checked) Key[keyID].KeyLock +=0x20;
			// Indexed by KeyIndex rather than keyID; every caller passes KeyIndex, so both refer
			// to the same key.
			Key[KeyIndex].KeyDelay = Convert.ToByte(CMBoxKeydelay.SelectedIndex);
			

		}
		private void MemoryToKeyDisplay(int keyID)
		{

			if ((Key[KeyIndex].KeyLock & 0x01)>0) CBoxKey1.Checked =true;else CBoxKey1.Checked=false;
			if ((Key[KeyIndex].KeyLock & 0x02)>0) CBoxKey2.Checked =true;else CBoxKey2.Checked=false;
			if ((Key[KeyIndex].KeyLock & 0x04)>0) CBoxKey3.Checked =true;else CBoxKey3.Checked=false;
			if ((Key[KeyIndex].KeyLock & 0x08)>0) CBoxKey4.Checked =true;else CBoxKey4.Checked=false;
			if ((Key[KeyIndex].KeyLock & 0x10)>0) CBoxKey5.Checked =true;else CBoxKey5.Checked=false;
			if ((Key[KeyIndex].KeyLock & 0x20)>0) CBoxKey6.Checked =true;else CBoxKey6.Checked=false;
			CMBoxKeydelay.SelectedIndex = Key[KeyIndex].KeyDelay;
		}
		/// <summary>
		/// Stores the six command text boxes and six LED combos into the selected key's block for
		/// operation operID. A text box left empty leaves its slot's old bytes in place.
		/// </summary>
		private void OperDisplayToMemory(int operID)
		{
			if (TBoxKeyOrder1.Text.Length >0)
			{
				// The header is the CMBoxC index shifted into bits 7-6 plus the byte count; for
				// example index 2 and "AA BB" give 0x80 + 2 = 0x82.
				Key[KeyIndex].KeyOrder[operID*96] = Convert.ToByte(CMBoxC1.SelectedIndex<<6);
				Key[KeyIndex].KeyOrder[operID*96] +=Convert.ToByte((TBoxKeyOrder1.Text.Replace(" ","").Length)/2);
				StrToHexByte(TBoxKeyOrder1.Text ,Key[KeyIndex].KeyOrder,operID*96+2);
			}
			if (TBoxKeyOrder2.Text.Length >0)
			{
				Key[KeyIndex].KeyOrder[operID*96+16] = Convert.ToByte(CMBoxC2.SelectedIndex<<6);
				Key[KeyIndex].KeyOrder[operID*96+16] +=Convert.ToByte((TBoxKeyOrder2.Text.Replace(" ","").Length)/2);
				StrToHexByte(TBoxKeyOrder2.Text ,Key[KeyIndex].KeyOrder,operID*96+18);
			}
			if (TBoxKeyOrder3.Text.Length >0)
			{
				Key[KeyIndex].KeyOrder[operID*96+32] = Convert.ToByte(CMBoxC3.SelectedIndex<<6);
				Key[KeyIndex].KeyOrder[operID*96+32] +=Convert.ToByte((TBoxKeyOrder3.Text.Replace(" ","").Length)/2);
				StrToHexByte(TBoxKeyOrder3.Text ,Key[KeyIndex].KeyOrder,operID*96+34);
			}
			if (TBoxKeyOrder4.Text.Length >0)
			{
				Key[KeyIndex].KeyOrder[operID*96+48] = Convert.ToByte(CMBoxC4.SelectedIndex<<6);
				Key[KeyIndex].KeyOrder[operID*96+48] +=Convert.ToByte((TBoxKeyOrder4.Text.Replace(" ","").Length)/2);
				StrToHexByte(TBoxKeyOrder4.Text ,Key[KeyIndex].KeyOrder,operID*96+50);
			}
			if (TBoxKeyOrder5.Text.Length >0)
			{
				Key[KeyIndex].KeyOrder[operID*96+64] = Convert.ToByte(CMBoxC5.SelectedIndex<<6);
				Key[KeyIndex].KeyOrder[operID*96+64] +=Convert.ToByte((TBoxKeyOrder5.Text.Replace(" ","").Length)/2);
				StrToHexByte(TBoxKeyOrder5.Text ,Key[KeyIndex].KeyOrder,operID*96+66);
			}
			if (TBoxKeyOrder6.Text.Length >0)
			{
				Key[KeyIndex].KeyOrder[operID*96+80] = Convert.ToByte(CMBoxC6.SelectedIndex<<6);
				Key[KeyIndex].KeyOrder[operID*96+80] +=Convert.ToByte((TBoxKeyOrder6.Text.Replace(" ","").Length)/2);
				StrToHexByte(TBoxKeyOrder6.Text ,Key[KeyIndex].KeyOrder,operID*96+82);
			}
			
			Key[KeyIndex].OperateLed[operID*6]= Convert.ToByte(CMBoxLed1.SelectedIndex);
			Key[KeyIndex].OperateLed[operID*6+1]= Convert.ToByte(CMBoxLed2.SelectedIndex);
			Key[KeyIndex].OperateLed[operID*6+2]= Convert.ToByte(CMBoxLed3.SelectedIndex);
			Key[KeyIndex].OperateLed[operID*6+3]= Convert.ToByte(CMBoxLed4.SelectedIndex);
			Key[KeyIndex].OperateLed[operID*6+4]= Convert.ToByte(CMBoxLed5.SelectedIndex);
			Key[KeyIndex].OperateLed[operID*6+5]= Convert.ToByte(CMBoxLed6.SelectedIndex);
			
		}
		/// <summary>
		/// Shows the stored operation for KeyIndex and OperateIndex; the operID argument is not
		/// read, so OperateIndex must already be set.
		/// </summary>
		private void MemoryToOperDisplay(int operID)
		{
			CMBoxLed1.SelectedIndex = Key[KeyIndex].OperateLed[OperateIndex*6];
			CMBoxLed2.SelectedIndex = Key[KeyIndex].OperateLed[OperateIndex*6+1];
			CMBoxLed3.SelectedIndex = Key[KeyIndex].OperateLed[OperateIndex*6+2];
			CMBoxLed4.SelectedIndex = Key[KeyIndex].OperateLed[OperateIndex*6+3];
			CMBoxLed5.SelectedIndex = Key[KeyIndex].OperateLed[OperateIndex*6+4];
			CMBoxLed6.SelectedIndex = Key[KeyIndex].OperateLed[OperateIndex*6+5];
			
			//上电时测试
			if(BtnsStore[KeyIndex,OperateIndex,2]==0)
			{
				BtnsStore[KeyIndex,OperateIndex,0]=CMBoxLed6.SelectedIndex;
				BtnsStore[KeyIndex,OperateIndex,1]=CMBoxLed6.SelectedIndex;			
			}
			CMBoxLed7.SelectedIndex=BtnsStore[KeyIndex,OperateIndex,0];
			CMBoxLed8.SelectedIndex=BtnsStore[KeyIndex,OperateIndex,1];

			// Bits 7-6 of each slot header give the CMBoxC index; a header of 0x82 selects index
			// 2.
			CMBoxC1.SelectedIndex = (Key[KeyIndex].KeyOrder[OperateIndex*96] & 0xc0) >> 6;
			CMBoxC2.SelectedIndex = (Key[KeyIndex].KeyOrder[OperateIndex*96+16] & 0xc0) >> 6;
			CMBoxC3.SelectedIndex = (Key[KeyIndex].KeyOrder[OperateIndex*96+32] & 0xc0) >> 6;
			CMBoxC4.SelectedIndex = (Key[KeyIndex].KeyOrder[OperateIndex*96+48] & 0xc0) >> 6;
			CMBoxC5.SelectedIndex = (Key[KeyIndex].KeyOrder[OperateIndex*96+64] & 0xc0) >> 6;
			CMBoxC6.SelectedIndex = (Key[KeyIndex].KeyOrder[OperateIndex*96+80] & 0xc0) >> 6;

			// A zero header means an empty slot, which shows as an empty text box.
			if (Key[KeyIndex].KeyOrder[OperateIndex * 96] > 0)
			{

				TBoxKeyOrder1.Text = ByteToHexStr(Key[KeyIndex].KeyOrder, OperateIndex * 96 + 2, Key[KeyIndex].KeyOrder[OperateIndex * 96] & 0x3f);
			}
			else TBoxKeyOrder1.Text = "";
			if (Key[KeyIndex].KeyOrder[OperateIndex*96+16] > 0 )
			{

				TBoxKeyOrder2.Text = ByteToHexStr(Key[KeyIndex].KeyOrder, OperateIndex * 96 + 18, Key[KeyIndex].KeyOrder[OperateIndex * 96+16] & 0x3f);
			}
			else TBoxKeyOrder2.Text = "";
			if (Key[KeyIndex].KeyOrder[OperateIndex * 96+32] > 0 )
			{

				TBoxKeyOrder3.Text = ByteToHexStr(Key[KeyIndex].KeyOrder, OperateIndex * 96 + 34, Key[KeyIndex].KeyOrder[OperateIndex * 96+32] & 0x3f);
			}
			else TBoxKeyOrder3.Text = "";
			if (Key[KeyIndex].KeyOrder[OperateIndex * 96+48] > 0 )
			{

				TBoxKeyOrder4.Text = ByteToHexStr(Key[KeyIndex].KeyOrder, OperateIndex * 96 + 50, Key[KeyIndex].KeyOrder[OperateIndex * 96+48] & 0x3f);
			}
			else TBoxKeyOrder4.Text = "";
			if (Key[KeyIndex].KeyOrder[OperateIndex*96+64] >  0 )
			{

				TBoxKeyOrder5.Text = ByteToHexStr(Key[KeyIndex].KeyOrder, OperateIndex * 96 + 66, Key[KeyIndex].KeyOrder[OperateIndex * 96+64] & 0x3f);
			}
			else TBoxKeyOrder5.Text = "";
			if (Key[KeyIndex].KeyOrder[OperateIndex*96+80] > 0)
			{

				TBoxKeyOrder6.Text = ByteToHexStr(Key[KeyIndex].KeyOrder, OperateIndex * 96 + 82, Key[KeyIndex].KeyOrder[OperateIndex * 96+80] & 0x3f);
			}
			else TBoxKeyOrder6.Text = "";
		}
		/// <summary>
		/// Runs on OrderThread and writes the panel in three steps: 10 base bytes to address
		/// 0x0001, then PanelOrder bytes 0-31 to 0x0050 (80) and bytes 32-63 to 0x0070 (112). These
		/// are the same addresses ReadPanelToMemory reads. After each write it starts an Analyze
		/// thread with step 8 and suspends itself until Analyze resumes it. If there is no reply,
		/// Analyze aborts it, and the remaining writes are skipped.
		/// </summary>
		private void WriteMemoryToPanel()             //需要一次性写入设备的参数和键指令。
		{

			Operstep = 8; 
			byte[] b = new byte[32];
			for (int i = 0; i < 32; i++) b[i] = 0;
			// The buffer is 32 bytes, but only the first 10 hold data for this write.
			for (int i = 0; i < 10; i++) b[i] = Panel.PanelBase[i];
			WriteI2Cmemory(b, 0x00, 0x01, 10);                                //写面板参数
			AnalyzeThread = new Thread(new ThreadStart(Analyze));              //创建解析线程
			AnalyzeThread.Start();                                            //开始线程
			OrderThread.Suspend();                                            //暂停写入线程
			for (int i = 0; i < 32; i++) b[i] = Panel.PanelOrder[i];
			WriteI2Cmemory(b, 0x00, 80, 32);                                //写面板参数
			AnalyzeThread = new Thread(new ThreadStart(Analyze));              //创建解析线程
			AnalyzeThread.Start();                                            //开始线程
			OrderThread.Suspend();                                            //暂停写入线程
			for (int i = 0; i < 32; i++) b[i] = Panel.PanelOrder[i+32];
			WriteI2Cmemory(b, 0x00, 112, 32);                                //写面板参数
			AnalyzeThread = new Thread(new ThreadStart(Analyze));              //创建解析线程
			AnalyzeThread.Start();                                            //开始线程
			OrderThread.Suspend();                                            //暂停写入线程

		}
		private void WriteMemoryToKey(int keyID)
		{
			byte[] b1=new byte[2];
			b1[0]=Key[keyID].KeyLock;
			b1[1]=Key[keyID].KeyDelay;
			byte b2 = 0 ;		//本页高位地址
			byte b3 = 0;        //本页低位地址
			// Each key's page starts 0x1A0 bytes after the previous one from 0x0200, so for
			// example key index 2 writes to 0x0540.
			switch (KeyIndex)
			{
				case 0: b2 = 0x02; b3 = 0x00; break;
				case 1: b2 = 0x03; b3 = 0xa0; break;
				case 2: b2 = 0x05; b3 = 0x40; break;
				case 3: b2 = 0x06; b3 = 0xe0; break;
				case 4: b2 = 0x08; b3 = 0x80; break;
				case 5: b2 = 0x0a; b3 = 0x20; break;
				case 6: b2 = 0x0b; b3 = 0xc0; break;
				case 7: b2 = 0x0d; b3 = 0x60; break;
			}
			// This sends only lock and delay, and no Analyze thread is started, so the reply is
			// not checked.
			WriteI2Cmemory(b1, b2, b3, 2);


		}
		//**********************************************
		//					键的编号选择
		//**********************************************
		private void RBtnKey1_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton rO = (RadioButton)sender;
			if (rO.Checked)
			{
				// One handler serves all key radio buttons; the last character of the control name
				// is the key number, 1 to 8, which becomes index 0 to 7.
				string c = rO.Name.Substring(rO.Name.Length - 1, 1);
				KeyIndex = Convert.ToInt16(c);                                           //编程面板上键的付编号计数的时候从1开始
				KeyIndex--;
				groupBox3.Enabled = true;
				if (Key[KeyIndex].bKey) label57.Text = "已读取过数据"; else label57.Text = "未读取过数据";
				MemoryToKeyDisplay(KeyIndex);
				// An operation view is refreshed only once an operation has been chosen, because
				// MemoryToOperDisplay indexes by OperateIndex.
				if (OperateIndex >= 0)
				{
					if (Key[KeyIndex].bOperate[OperateIndex]) label59.Text = "已读取过数据"; else label59.Text = "未读取过数据";
					MemoryToOperDisplay(OperateIndex);
				}
			}


		}
		//数据格式转换
		//将16进制字符串转换为byte数组
		private void StrToHexByte(string hexString,byte[] Bytes,int index)
		{
			hexString = hexString.Replace(" ", "");                       //将16进制字符串中的空格去掉
			// Pairs of hex digits are parsed after the spaces are removed; an odd last digit is
			// ignored, and non-hex text makes Convert.ToByte throw. The target array must have
			// room from index on.
			for (int i=0;i<(hexString .Length/2);i++)
			{
				Bytes[i+index] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
			}
		}
	     //将byte数组转换为字符串
	     public static string ByteToHexStr(byte[]bytes,int index,int len)
	     {
		     // Each byte is written as two uppercase hex digits followed by a space, so {0xAB,
		     // 0x05} gives "AB 05 "; a null array gives an empty string.
		     string returnStr="";
		     if (bytes!=null)
		     {
			     for (int i=0;i<len;i++)
			     {
                   returnStr +=bytes[i+index].ToString("X2")+" ";
			     }
		     }
		     return returnStr;
	     }
		//将字符转换为字符串
		private void NormalStrToHexStr_Click(object sender, System.EventArgs e)
		{
			// Works on the text box last entered, which TBoxMBOrder1_Enter records in pText.
			char[] chars = pText.Text.ToCharArray();                            //将文本中的字符转换为数组
			pText.Text = "";
			for (int i=0;i< chars.Length && i<14;i++)                           //最长为14个字符
			{
				// Each character's code is written in base 16 without padding, so 'A' gives "41"
				// and a code below 0x10 gives a single digit; ToUpper then makes the letters
				// uppercase.
				pText.Text += Convert.ToString((int)chars[i], 16) + " ";       //将转换为16进制数的字符添加文本显示框中 
			}
			pText.Text = pText.Text.ToUpper();
		}

		public static string ConvertString(string value, int fromBase, int toBase)
		{
			// fromBase and toBase must be 2, 8, 10 or 16 for Convert; for example ("ff", 16, 10)
			// returns "255".
			int intValue = Convert.ToInt32(value, fromBase);
			return Convert.ToString(intValue, toBase);
		}

		//进入输入文本框时，设置当前文本框对象
		private void TBoxMBOrder1_Enter(object sender, System.EventArgs e)
		{
			pText = (TextBox)sender;
		}
		//清除输入文本
		private void ClearInputData_Click(object sender, System.EventArgs e)
		{
			pText.Text = "";
		}
		
		/// <summary>
		/// Sends a fixed hex command and then handles the reply on the calling thread. RecCount is
		/// cleared, byte 2 is replaced by ID, and timer1 is enabled so that ComPort_DataReceived
		/// keeps the reply. Analyze then waits 300 ms and handles step Oper before the timer is
		/// turned off. An Oper of -1 matches no case, so the command is sent without any check of
		/// the reply.
		/// </summary>
		private void EcCom(string data, int Oper)
		{
			RecCount = 0;
			byte[] send = StrToHexByte(data);
			send[2] = ID;
			timer1.Enabled = true;                                             //使能定时器1，作为串行收发超时使用  
			// The frame length is half the hex string length, so an 18-character string sends 9
			// bytes.
			ComPort.Write(send, 0, data.Length / 2);              //发送数据，如果放在线程中，发生锁死现象
			Operstep = Oper;
			Analyze();                                                       //解析操作
			timer1.Enabled = false;   
		}
		//延时，其间继续处理窗体消息
		private void Delay(int ms)
		{
			// Polls every 10 ms and pumps window messages in between, so the form stays responsive
			// while a worker thread runs.
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
		//等待反馈，再按Operstep处理
		private void Analyze()
		{
			// The step is copied first because OrderThread can change Operstep for its next
			// request while this handler is still waiting.
			int step = Operstep;
			// The fixed 300 ms wait is the only time allowed for the reply to arrive before it is
			// judged by RecCount.
			Thread.Sleep(300);
			// Steps 0 to 2 and 8 resume OrderThread, which must have suspended itself first.
			if ((step >= 0 && step <= 2) || step == 8) while ((OrderThread.ThreadState & System.Threading.ThreadState.Suspended) == 0) Thread.Sleep(10);
			switch (step)
			{
				case 0: ReadRecToPanelMemory0(RecBuffer); break;
				case 1: ReadRecToPanelMemory1(RecBuffer); break;
				case 2:
					ReadRecToPanelMemory2(RecBuffer);
					// The display is refreshed only when the last 32-byte read succeeded, that is
					// after all three panel reads have completed.
					if (RecCount == 37) MemoryToPanelDisplay();
					break;
				case 3:
					ReadRecToKeyMemory(RecBuffer);
					if (RecCount == 7)
					{
						Key[KeyIndex].bKey = true;
						label57.Text = "已读取过数据";
						MemoryToKeyDisplay(KeyIndex);
					}
					break;
				case 8:
					// A write counts as acknowledged if any reply byte arrived; its length is not
					// checked.
					if (RecCount > 0) OrderThread.Resume();
					else
					{
						if (OrderThread.ThreadState == System.Threading.ThreadState.Suspended)
						{
							OrderThread.Resume();
							OrderThread.Abort();
						}
						MessageBox.Show("无法接收到正确的反馈。");
					}
					break;
				case 17:
					// A 6-byte reply carries one data byte, and the device value is one more than
					// the combo index.
					if (RecCount == 6) comboBox1.SelectedIndex = RecBuffer[4] - 1;
					break;
				case 14:
					if (RecCount == 6)
					{
						if (RecBuffer[4] == 0) radioButton9.Checked = true; else radioButton8.Checked = true;
					}
					break;
				case 9:
					if (RecCount == 6)
					{
						if (RecBuffer[4] == 1) radioButton10.Checked = true; else radioButton11.Checked = true;
					}
					break;
				case 11:
					if (RecCount == 0) MessageBox.Show("无法接收到正确的反馈。");
					break;
				case 12:
					// 19 bytes carry 14 characters: 7 from offset 4 and 7 from offset 11.
					if (RecCount == 19)
					{
						string top = "", bottom = "";
						for (int i = 0; i < 7; i++)
						{
							top += (char)RecBuffer[4 + i];
							bottom += (char)RecBuffer[11 + i];
						}
						Invoke(new Action(() => MergeRuns(top, bottom)));    //在界面线程重建排列
					}
					else MessageBox.Show("无法接收到正确的反馈。");
					break;
			}
		}
		//**********************************************
		//				通讯操作
		//**********************************************

		private void BtnReadPanel_Click(object sender, System.EventArgs e)
		{

			if (!ComPort.IsOpen)
			{
				MessageBox.Show("请先选择连接的通讯端口。 ");
			}
			else
			{
				// The timer is enabled before the thread starts so that replies to its first
				// request are kept.
				timer1.Enabled = true;
				OrderThread = new Thread(new ThreadStart(ReadPanelToMemory));          //创建写入线程

				OrderThread.Start();
				Delay(2000);//延时2秒
				// OrderThread is reassigned only once the read thread has ended, so the reply
				// handlers never resume or abort the newer thread.
				while (OrderThread.IsAlive) Delay(10);                            //等读取线程结束
				OrderThread = new Thread(new ThreadStart(ReadPanel));          //创建写入线程
				OrderThread.Start();
			}

		}
		//读取当前按键的锁定与延时
		private void BtnReadKey_Click(object sender, System.EventArgs e)
		{
			if (!ComPort.IsOpen)
			{
				MessageBox.Show("请先选择连接的通讯端口。 ");
				return;
			}
			// Equals the case table in WriteMemoryToKey; key index 1 gives 0x0200 + 0x1A0 =
			// 0x03A0.
			int address = 0x0200 + 0x1A0 * KeyIndex;                          //与WriteMemoryToKey同一地址
			timer1.Enabled = true;
			Operstep = 3;
			ReadI2Cmemory((byte)(address >> 8), (byte)address, 2);
			// Step 3 does not use OrderThread, so this read runs from the button handler without a
			// worker sequence.
			AnalyzeThread = new Thread(new ThreadStart(Analyze));              //创建解析线程
			AnalyzeThread.Start();
		}
		//写入当前按键的锁定、延时与所选操作
		private void BtnWriteKey_Click(object sender, System.EventArgs e)
		{
			if (!ComPort.IsOpen)
			{
				MessageBox.Show("请先选择连接的通讯端口。 ");
				return;
			}
			// The form values are copied into memory before WriteMemoryToKey sends them, and only
			// lock and delay are sent to the device.
			KeyDisplayToMemory(KeyIndex);
			if (OperateIndex >= 0) OperDisplayToMemory(OperateIndex);
			WriteMemoryToKey(KeyIndex);
		}
		private void BtnReset_Click(object sender, System.EventArgs e)
		{
			if (!ComPort.IsOpen) MessageBox.Show("请先选择连接的通讯端口。 ");
			else DeviceReset();
		}
		/// <summary>
		/// Runs on OrderThread after the panel memory read; each EcCom call waits for its reply and
		/// updates one control through steps 17, 14 and 9.
		/// </summary>
		private void ReadPanel()
		{
			EcCom("CA20FECB03002001AC", 17);
			EcCom("CA20FECB03000D01AC",14);
			EcCom("CA20FECB03000E01AC",9);
		}

		/// <summary>
		/// Builds the same 9-byte read frame as ReadI2Cmemory for one byte at address 14, then lets
		/// an Analyze thread set radioButton10 or radioButton11 through step 9.
		/// </summary>
		private void Get_Anjianbangding()
		{
			RecCount = 0;
			byte[] send = new byte[9];
			send[0] = 0xCA;
			send[1] = 0x20;
			send[2] = ID;
			send[3] = 0xCB;
			send[4] = 0x03;
			send[5] = 0x00;
			send[6] = 14;
			send[7] = 0x01;
			send[8] = 0xAC;
			timer1.Enabled = true;                                             //使能定时器1，作为串行收发超时使用  
			ComPort.Write(send, 0, 9);              //发送数据

			Operstep = 9;
			AnalyzeThread = new Thread(new ThreadStart(Analyze));              //创建解析线程
			AnalyzeThread.Start();                                             //开始线程
		}
		//***************************************
		//				读取MAU数据
		//***************************************
		private void ReadPanelToMemory()                      //一次性读取最大数据记录
		{

			Operstep = 0;
			ReadI2Cmemory(0x00, 0x01, 10);                                   //读面板参数
			AnalyzeThread = new Thread(new ThreadStart(Analyze));              //创建解析线程
			AnalyzeThread.Start();                                            //开始线程 
			OrderThread.Suspend();                                            //暂停读取线程
			Operstep = 1;
			ReadI2Cmemory(0x00, 0x50, 32);                                   //读面板参数
			AnalyzeThread = new Thread(new ThreadStart(Analyze));              //创建解析线程
			AnalyzeThread.Start();                                            //开始线程 
			OrderThread.Suspend();                                            //暂停读取线程
			Operstep = 2;
			ReadI2Cmemory(0x00, 0x70, 32);                                   //读面板参数
			AnalyzeThread = new Thread(new ThreadStart(Analyze));              //创建解析线程
			AnalyzeThread.Start();                                            //开始线程 
			OrderThread.Suspend();                                            //暂停读取线程


		}


		//***************************************
		//				写入MAU数据
		//***************************************
		private void BtnWritePanel_Click(object sender, System.EventArgs e)
		{
			if (!ComPort.IsOpen)
			{
				MessageBox.Show("请先选择连接的通讯端口。 ");
			}
			else
			{
				timer1.Enabled = true;                                              //启动定时器
				// Form values are copied into Panel before the worker thread starts, so the thread
				// sends a fixed snapshot.
				PanelDisplayToMemory();                                            //将显示数据写入内存
				OrderThread = new Thread(new ThreadStart(WriteMemoryToPanel));     //创建写入线程
				OrderThread.Start();                                              //开始线程

				Delay(2000);//延时2秒
				while (OrderThread.IsAlive) Delay(10);                            //等写入线程结束
				// The device settings that are not stored in panel memory are written only after
				// the memory write thread has ended.
				OrderThread = new Thread(new ThreadStart(writePanel));     //创建写入线程
				OrderThread.Start();//设置Panel参数
				while (OrderThread.IsAlive) Delay(10);                            //等设置结束再提示
				timer1.Enabled = false;
				MessageBox.Show("操作完成，重新上电后启用新的设置。");
			}



		}

		/// <summary>
		/// Writes three device settings from the radio buttons and combo using fire-and-forget
		/// EcCom calls with step -1, so no replies are checked.
		/// </summary>
		private void writePanel()
		{
		if (radioButton9.Checked)
			{
				EcCom("CA20FECC04000D0100AC",-1);
			}
			else
			{
				EcCom("CA20FECC04000D0101AC",-1);
			}
			string com = "CA20FECC04000E01";
			if (radioButton10.Checked)
			{
				 com+="01AC";
			}
			else
			{
				com += "00AC";
			}
			EcCom(com ,-1);
			if (comboBox1.Text!="")
			{

				// Appends "0" and the index plus one as a decimal digit, so SelectedIndex 5
				// appends "06"; this gives one byte for indices 0 to 8.
				EcCom("CA20FECC040020010" + Convert.ToString(comboBox1.SelectedIndex + 1) + "AC",-1);
			}

			
		}
		/// <summary>
		/// Starts only the panel memory write thread; unlike BtnWritePanel_Click it neither waits
		/// for it nor writes the extra settings.
		/// </summary>
		private void SetSett()
		{
			if (!ComPort.IsOpen)
			{
				MessageBox.Show("请先选择连接的通讯端口。 ");
			}
			else
			{
				timer1.Enabled = true;                                              //启动定时器
				PanelDisplayToMemory();                                            //将显示数据写入内存
				OrderThread = new Thread(new ThreadStart(WriteMemoryToPanel));     //创建写入线程
				OrderThread.Start();                                              //开始线程
			}
		}
		//***************************************
		//				读取键数据
		//***************************************
		public void ReadI2Cmemory(byte Uaddress, byte Laddress, byte len)
		{
			// Counters are cleared before sending so that RecCount measures only this request's
			// reply.
			RecCount = 0;
			RecIndex = 0;
			byte[] send = new byte[9];

			send[0] = 0xCA;
			send[1] = 0x20;
			send[2] = ID;
			send[3] = 0xCB;
			// Byte 4 counts the bytes between it and the 0xAC terminator: two address bytes and
			// the length, or 3 + len for a write.
			send[4] = 0x03;
			send[5] = Uaddress;
			send[6] = Laddress;
			send[7] = len;
			send[8] = 0xAC;
			ComPort.Write(send, 0, 9);              //发送数据

		}

		private void WriteI2Cmemory(byte[] order, byte Uaddress, byte Laddress, byte len)
		{
			RecCount = 0;
			RecIndex = 0;
			byte[] send = new byte[9 + len];
			send[0] = 0xCA;
			send[1] = 0x20;
			send[2] = ID;
			send[3] = 0xCC;
			// Convert.ToByte limits len to 252 here; order must hold at least len bytes.
			send[4] = Convert.ToByte(0x03 + len);
			send[5] = Uaddress;
			send[6] = Laddress;
			send[7] = len;
			for (int i = 0; i < len; i++) send[8 + i] = order[i];
			send[8 + len] = 0xAC;
			ComPort.Write(send, 0, 9 + len);              //发送数据
		}

		//**************************************************
		//	系统复位
		//**************************************************
		private void DeviceReset()
		{
			byte[] send = new byte[5];
			send[0] = 0xCA;
			send[1] = 0x20;
			// The ID is parsed as decimal text from CMBoxID, so a non-numeric value makes
			// Convert.ToByte throw before anything is sent.
			send[2] = Convert.ToByte(CMBoxID.Text);
			send[3] = 0x1E;                                                 //系统复位命令    序 CA 20 ID 1E AC   

			send[4] = 0xAC;

			ComPort.Write(send, 0, 5);              //发送数据
		}

		private void RBtnOper1_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton rO = (RadioButton)sender;
			if (rO.Checked)
			{
				// The last digit of the radio button name, 1 to 4, becomes operation index 0 to 3;
				// a key must already be selected, because Key[KeyIndex] is read next.
				OperateIndex = Convert.ToInt16(rO.Name.Substring(rO.Name.Length - 1, 1));
				OperateIndex--;
				if (Key[KeyIndex].bOperate[OperateIndex]) label59.Text = "已读取过数据"; else label59.Text = "未读取过数据";
				MemoryToOperDisplay(OperateIndex);
			}
		}
		//***************************************************************
		//							串口接收
		//***************************************************************
		public void ComPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
		{
			// Bytes are kept only while a request is in progress (timer1 enabled); at other times
			// the input is discarded, so stale bytes never count toward RecCount.
			if (timer1.Enabled)
			{
				RecIndex = RecCount;
				// New bytes are appended after those already held, and the read is capped at the
				// space left, so the buffer stops filling at 128 bytes.
				RecCount = RecCount + ComPort.Read(RecBuffer, RecIndex, Math.Min(ComPort.BytesToRead, RecBuffer.Length - RecIndex));
			}
			else
			{
				ComPort.DiscardInBuffer();
			}
		}

		//***************************************************************
		//						接收数据分析程序
		//***************************************************************
		//将接收数据读取到面板内存
		private void ReadRecToPanelMemory0(byte[] buffer)
		{
			// 15 bytes is the complete reply to the 10-byte base read (4 header + 10 data + 1).
			if (RecCount == 15)
			{
				for (int i = 0; i < 10; i++) Panel.PanelBase[i] = buffer[4 + i];
				OrderThread.Resume();
			}
			else
			{
				// The thread is resumed before Abort so the abort can take effect; aborting it
				// also skips its remaining reads.
				if (OrderThread.ThreadState == System.Threading.ThreadState.Suspended)
				{
					OrderThread.Resume();
					OrderThread.Abort();
				}
				MessageBox.Show("无法接收到正确的反馈。");
			}
		}
		private void ReadRecToPanelMemory1(byte[] buffer)
		{
			// 37 bytes is the complete reply to a 32-byte read.
			if (RecCount == 37)
			{
                for (int i = 0; i < 32; i++) Panel.PanelOrder[i] = buffer[4 + i];
				OrderThread.Resume();
			}
			else
			{
				if (OrderThread.ThreadState == System.Threading.ThreadState.Suspended)
				{
					OrderThread.Resume();
					OrderThread.Abort();
				}
				MessageBox.Show("无法接收到正确的反馈。");
			}
		}
		private void ReadRecToPanelMemory2(byte[] buffer)
		{
			if (RecCount == 37)
			{
				for (int i = 0; i < 32; i++) Panel.PanelOrder[32+i] = buffer[4 + i];
				OrderThread.Resume();
			}
			else
			{
				if (OrderThread.ThreadState == System.Threading.ThreadState.Suspended)
				{
					OrderThread.Resume();
					OrderThread.Abort();
				}
				MessageBox.Show("无法接收到正确的反馈。");
			}
		}

		private void ReadRecToKeyMemory(byte[] buffer)
		{
			// 7 bytes is the complete reply to the 2-byte read of lock and delay.
			if (RecCount == 7)
			{
				Key[KeyIndex].KeyLock = RecBuffer[4];
				Key[KeyIndex].KeyDelay = RecBuffer[5];
			}
			else MessageBox.Show("无法接收到正确的反馈。");
		}
		private void ReadRecToOperaMemory0(byte[] buffer)
		{
			// 29 bytes carries 24 LED values, six for each of the four operations.
			if (RecCount == (20 + 4 + 4 + 1))
			{
				// Values of 4 or more are clamped to 4; for example a 7 is stored as 4.
				for (int i = 0; i < 24; i++) if (buffer[4 + i] < 4) Key[KeyIndex].OperateLed[i] = buffer[4 + i]; else Key[KeyIndex].OperateLed[i] = 4;
				OrderThread.Resume();
			}
			else
			{
				if (OrderThread.ThreadState == System.Threading.ThreadState.Suspended)
				{
					OrderThread.Resume();
					OrderThread.Abort();
				}
				MessageBox.Show("无法接收到正确的反馈。");
			}
		}
		private void ReadRecToOperaMemory1(byte[] buffer)
		{
			if (RecCount == (32 + 4 + 1))
			{
				// The 32 bytes fill the first two 16-byte command slots of the current operation's
				// 96-byte block.
				for (int i = 0; i < 32; i++) Key[KeyIndex].KeyOrder[i+96*OperateIndex] = buffer[4 + i];
				OrderThread.Resume();
			}
			else
			{
				if (OrderThread.ThreadState == System.Threading.ThreadState.Suspended)
				{
					OrderThread.Resume();
					OrderThread.Abort();
				}
				MessageBox.Show("无法接收到正确的反馈。");
			}
		}

	}
}
