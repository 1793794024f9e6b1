/*
 * Lays out a touch panel's keys: seven top-row slots and, in two-row mode, seven bottom-row slots,
 * where two or three adjacent slots can be merged into one taller key or split again, and the
 * layout can be requested from or written to the device over the serial port. Each row's layout is
 * a string (sc for the top, xsc for the bottom) whose first seven characters are the slots: a
 * digit is the key number shown on that slot's button, and a '0' marks a slot covered by the key
 * that follows it. siz holds the top row's key count, and bottom keys are numbered after it.
 * Merging reads the ticked checkboxes, rewrites the string and resizes buttons. Splitting expands
 * both strings to per-slot key numbers, resets everything through button17_Click and replays the
 * remaining merges. Clicking a key opens its cached Form2 inside panel2.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;

namespace SixKeyTouch
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Static handle to the window; button1_Click_1 sets it to this instance each time it opens
		/// a key's settings form.
		/// </summary>
		public static Form1 pCurrentWin = null;
		public partial class PanelStruct 
		{
			public Byte[] PanelBase = null;
			public Byte[] PanelOrder = null;
			public bool bPanel = false;

			/// <summary>
			/// Allocates the 10-byte base array and the 64-byte order array before PanelInit runs,
			/// so PanelInit works on arrays that already exist.
			/// </summary>
			public PanelStruct()
			{
				PanelBase = new byte[10];
				PanelOrder = new byte[64];
				PanelInit();
			}
		}

		/// <summary>
		/// Opens the settings form for the clicked key, creating it on first use and reusing it
		/// afterwards, and shows it in place of panel1.
		/// </summary>
		private void button1_Click_1(object sender, EventArgs e)
		{
			string T = null;
			if (!(ComPort.IsOpen))
			{
				MessageBox.Show("请先选择连接的通讯端口。 ");
				return;
			}
			string boxshow;

			Control Mycon = (Control)sender;
			// Takes the key number from the end of the button text. It is two digits only when the
			// second-to-last character is '1': "按键12" gives "12", and "按键5" gives "5".
			if (Mycon.Text.Substring(Mycon.Text.Length - 2, 1) == "1")
			{
				T = Mycon.Text.Substring(Mycon.Text.Length - 2, 2);
			}
			else
			{
				T = Mycon.Text.Substring(Mycon.Text.Length - 1, 1);
			}
			
			// One Form2 is kept per key number in newform2[number - 1], so its settings survive
			// closing and reopening.
			if (newform2[Convert.ToInt16(T) - 1] == null)
			{
				newform2[Convert.ToInt16(T) - 1] = new Form2();
			}
			// boxshow is the highest key number: button7's in top-only mode, or button16's (one or
			// two digits) in two-row mode.
			if (radioButton12.Checked)
			{
				boxshow = button7.Text.Substring(button7.Text.Length - 1, 1);
			}
			else
			{
				if (button16.Text.Substring(button16.Text.Length - 2, 1) == "1")
				{
					boxshow = button16.Text.Substring(button16.Text.Length - 2, 2);
				}
				else
				{
					boxshow = button16.Text.Substring(button16.Text.Length-1,1);
				}
			}
			newform2[Convert.ToInt16(T) - 1].Boxcount = Convert.ToInt16(boxshow) + 1;

			//删除不需要的框
			for (int i = Convert.ToInt16(boxshow) + 1; i <=14; i++)
			{
				// Called for each number from the highest key plus one up to 14. For example, a
				// highest key of 9 calls it for 10 through 14.
				newform2[Convert.ToInt16(T) - 1].Set_F2_CMBoxLed(i);
			}
			newform2[Convert.ToInt16(T) - 1].Text = Mycon.Text;

			Form1.pCurrentWin = this;

			//区分极简全按
			if (radioButton12.Checked)
			{
				// In top-only mode the form title gets a leading "7", which sets it apart from a
				// two-row title.
				newform2[Convert.ToInt16(T) - 1].Text ="7"+ newform2[Convert.ToInt16(T) - 1].Text;
			}
			// The form is embedded as a child control that fills panel2 rather than a separate
			// window; pictureBox2_Click_1 undoes this.
			newform2[Convert.ToInt16(T) - 1].TopLevel = false;
			newform2[Convert.ToInt16(T) - 1].Dock = DockStyle.Fill;
			panel2.Controls.Add(newform2[Convert.ToInt16(T) - 1]);
			newform2[Convert.ToInt16(T) - 1].Show();
			panel2.Visible = true;
			pictureBox2.Visible = true;
			panel1.Visible = false;
		}

		/// <summary>
		/// Merges the ticked adjacent top-row slots into one key. If no top-row box is ticked, it
		/// merges the bottom row instead in two-row mode. It is also called with null arguments by
		/// MergeRow when a split replays merges.
		/// </summary>
		private void button8_Click_1(object sender, EventArgs e)
		{
			int baifen=0;
			int k;
			bool row=false;
			
			// chen gets one character per top-row box, '1' if ticked, so boxes 2 and 3 give
			// "0110000". xchen is built the same way from boxes 13–19.
			if (checkBox1.Checked)
			{
				chen = "1";
				if (baifen == 0)
				{
					baifen = 1;
				}
			}
			else
				chen = "0";
			if (checkBox2.Checked)
			{
				chen = chen + "1";
				if (baifen == 0)
				{
					baifen = 2;
				}
			}
			else
				chen = chen + "0";
			
			if (checkBox3.Checked)
			{
				chen = chen + "1";
				if (baifen == 0)
				{
					baifen = 3;
				}
			}
			else
				chen = chen + "0";
			if (checkBox4.Checked)
			{
				chen = chen + "1";
				if (baifen == 0)
				{
					baifen = 4;
				}
			}
			else
				chen = chen + "0";
			if (checkBox5.Checked)
			{
				chen = chen + "1";
				if (baifen == 0)
				{
					baifen = 5;
				}
			}
			else
				chen = chen + "0";
			if (checkBox6.Checked)
			{
				chen = chen + "1";
				if (baifen == 0)
				{
					baifen = 6;
				}
			}
			else
				chen = chen + "0";
			if (checkBox7.Checked)
			{
				chen = chen + "1";
				if (baifen == 0)
				{
					baifen = 7;
				}
			}
			else
				chen = chen + "0";

			if (checkBox13.Checked)
			{
				xchen = "1";
				if (baifen == 0)
				{
					baifen = 1;
				}
			}
			else
				xchen = "0";
			if (checkBox14.Checked)
			{
				xchen = xchen + "1";
				if (baifen == 0)
				{
					baifen = 2;
				}
			}
			else
				xchen = xchen + "0";

			if (checkBox15.Checked)
			{
				xchen = xchen + "1";
				if (baifen == 0)
				{
					baifen = 3;
				}
			}
			else
				xchen = xchen + "0";
			if (checkBox16.Checked)
			{
				xchen = xchen + "1";
				if (baifen == 0)
				{
					baifen = 4;
				}
			}
			else
				xchen = xchen + "0";
			if (checkBox17.Checked)
			{
				xchen = xchen + "1";
				if (baifen == 0)
				{
					baifen = 5;
				}
			}
			else
				xchen = xchen + "0";
			if (checkBox18.Checked)
			{
				xchen = xchen + "1";
				if (baifen == 0)
				{
					baifen = 6;
				}
			}
			else
				xchen = xchen + "0";
			if (checkBox19.Checked)
			{
				xchen = xchen + "1";
				if (baifen == 0)
				{
					baifen = 7;
				}
			}
			else
				xchen = xchen + "0";

			// With nothing ticked on top, bottom ticks are handled only in two-row mode; otherwise
			// the method returns without changes.
			if (chen == "0000000")
			{
				if (xchen == "0000000")
				{
					MessageBox.Show("请先勾选合并按钮");
					return;
				}
				else
				{
					if (radioButton13.Checked)
					{
						MergeBottomRow();
						return;
					}
				}
				return;
			}

			// Ticks are cleared before validation, so a rejected selection also loses its ticks.
			// When both rows have ticks, only the top row is merged and the bottom ticks are
			// dropped.
			checked_No();//按键全不选中

			// Any '1' followed later by another '1' after one to five '0's means a gap between
			// ticked boxes, which is rejected.
			if (chen.Contains("101") || chen.Contains("1001") || chen.Contains("10001") ||
				chen.Contains("10001") || chen.Contains("100001") || chen.Contains("100001") || chen.Contains("1000001")
				)
			{
				MessageBox.Show("只能合并相连按钮");
				return;
			}
			else if (chen.Contains("1111"))
			{
				// Four or more ticked slots in a row are rejected, so a run is always two or three
				// slots.
				MessageBox.Show("错误,只能合并三个按键");
				return;
			}

			// Finds the single run left after validation. A three-slot run must start at k ≤ 5 and
			// a two-slot run at k ≤ 6. The loop stops at the first match.
			for (k = 1; k <= chen.Length; k++)
			{
				if (k <= 5)
				{
					if (chen.Substring(k - 1, 3) == "111")
					{
						// For a run starting at slot k, the last slot's button (k+2) is stretched
						// upward over the other two. Only that slot's checkbox stays visible, now
						// offering a split.
						btnHeight("button" + (k + 2), 3);
						SetCheckBoxVisible("checkBox" + (k + 2), true);
						SetCheckBoxText("checkBox" + (k + 2), "拆分");
						SetCheckBoxVisible("checkBox" + k, false);
						SetCheckBoxVisible("checkBox" + (k + 1), false);
						row = true;
						// Locates an earlier merge's marker, preferring "00" (a three-slot merge,
						// row = true) over a single "0".
						baifen = sc.IndexOf("00");
						if (baifen == -1)
						{
							baifen = sc.IndexOf("0");
							row = false;
						}
						// If that earlier marker lies after the new run, it is stripped and later
						// put back at the same index. Inserting the new marker first would
						// otherwise push it one or two places right.
						if (baifen > k)
						{
							// mergeCount[0] counts top-row merges. Once two exist, only "00" runs are
							// stripped before the new zeros are inserted.
							if (mergeCount[0] == 2)
							{
								sc = sc.Replace("00", "");
							}
							else
							{
								sc = sc.Replace("0", "");
							}
						}
						// A three-slot merge removes two keys from the top row. Since bottom
						// numbers are offset by siz, they shift down too.
						siz = siz - 2;
						mergeCount[0] = mergeCount[0] + 1;
						// Worked example: after merging slots 4–5, sc is "12304567". Merging 1–2
						// finds the "0" at index 3 and strips it ("1234567"). It then inserts "0"
						// at 0 ("01234567") and puts the old "0" back at 3 ("012034567"). The
						// buttons show 0,1,2,0,3,4,5.
						sc = sc.Insert(k - 1, "00");
						if (baifen > k)
						{
							if (row)
							{
								sc = sc.Insert(baifen, "00");
							}
							else
							{
								sc = sc.Insert(baifen, "0");
							}
						}
						break;
					}
				}
				if (k <= 6)
				{
					if (chen.Substring(k - 1, 2) == "11")
					{
						// For a two-slot run starting at k, button k+1 is stretched over slot k,
						// and checkbox k+1 becomes the split box.
						btnHeight("button" + (k + 1), 2);
						SetCheckBoxVisible("checkBox" + k, false);
						SetCheckBoxVisible("checkBox" + (k + 1), true);
						SetCheckBoxText("checkBox" + (k + 1), "拆分");
						baifen = sc.IndexOf("00");
						row = true;
						if (baifen == -1)
						{
							baifen = sc.IndexOf("0");
							row = false;
						}
						if (baifen > k)
						{
							if (mergeCount[0] == 2)
							{
								sc = sc.Replace("00", "");
							}
							else
							{
								sc = sc.Replace("0", "");
							}
						}
						siz = siz - 1;
						mergeCount[0] = mergeCount[0] + 1;
						sc = sc.Insert(k - 1, "0");
						if (baifen > k)
						{
							if (row)
							{
								sc = sc.Insert(baifen, "00");
							}
							else
							{
								sc = sc.Insert(baifen, "0");
							}
						}
						break;
					}
				}
			}
				// Each rewrite maps one specific string, produced by a particular sequence of
				// merges, to the string for that key combination, as the trailing notes name.
				sc = sc.Replace("2000", "0200");
				sc = sc.Replace("0100230", "0100203");//键名1+键名2
				sc = sc.Replace("0010230", "0010203");//键名2+键名3
				sc = sc.Replace("0102030", "0102034");//键名3+键名4
				sc = sc.Replace("01020340", "0102304");//键名3+键名4
				sc = sc.Replace("0102340567", "0102304567");//键名4+键名7 键名4+键名5+键名7
				// "0102304567" stands for two layouts. It is kept only when slot 6 does not end a
				// merged run, meaning its box does not offer a split.
				if (sc != "0102304567" || checkBox6.Text == "拆分")
				{
					sc = sc.Replace("0102304567", "0102034567");//键名3+键名5+键名7
				}
				sc = sc.Replace("01002340567", "01002034567");//键名2+键名4+键名7 键名4+键名5+键名7



				// Refreshes both rows' captions from the rewritten strings.
				SetBtnText();
		}


		/// <summary>
		/// Top captions are the first seven characters of sc, so a covered slot's button reads
		/// "按键0" under its merged neighbour.
		/// </summary>
		private void SetBtnText()
		{
			this.button1.Text = "按键" + sc.Substring(0, 1);
			this.button2.Text = "按键" + sc.Substring(1, 1);
			this.button3.Text = "按键" + sc.Substring(2, 1);
			this.button4.Text = "按键" + sc.Substring(3, 1);
			this.button5.Text = "按键" + sc.Substring(4, 1);
			this.button6.Text = "按键" + sc.Substring(5, 1);
			this.button7.Text = "按键" + sc.Substring(6, 1);

			if (radioButton13.Checked)
			{
				// Bottom captions add siz to each digit. For example, xsc "1234567" with siz 6
				// shows 按键7 through 按键13.
				this.button10.Text = "按键" + (Convert.ToInt32(xsc.Substring(0, 1)) + siz);
				this.button11.Text = "按键" + (Convert.ToInt32(xsc.Substring(1, 1)) + siz);
				this.button12.Text = "按键" + (Convert.ToInt32(xsc.Substring(2, 1)) + siz);
				this.button13.Text = "按键" + (Convert.ToInt32(xsc.Substring(3, 1)) + siz);
				this.button14.Text = "按键" + (Convert.ToInt32(xsc.Substring(4, 1)) + siz);
				this.button15.Text = "按键" + (Convert.ToInt32(xsc.Substring(5, 1)) + siz);
				this.button16.Text = "按键" + (Convert.ToInt32(xsc.Substring(6, 1)) + siz);	
			}
		}


		/// <summary>
		/// Unchecking fires the CheckedChanged handlers, but they act only on boxes whose text is
		/// "拆分".
		/// </summary>
		private void checked_No()
		{

			this.checkBox1.Checked = false;
			this.checkBox2.Checked = false;
			this.checkBox3.Checked = false;
			this.checkBox4.Checked = false;
			this.checkBox5.Checked = false;
			this.checkBox6.Checked = false;
			this.checkBox7.Checked = false;

			this.checkBox13.Checked = false;
			this.checkBox14.Checked = false;
			this.checkBox15.Checked = false;
			this.checkBox16.Checked = false;
			this.checkBox17.Checked = false;
			this.checkBox18.Checked = false;
			this.checkBox19.Checked = false;
			
		}


		/// <summary>
		/// Stretches the named button to cover i slots and moves it up so it also covers the slots
		/// above it. For example, i = 2 gives height 78 and moves it up 46, so button2 goes from y
		/// 70 to 24. Names not listed change nothing.
		/// </summary>
		private void btnHeight(string btn,int i)
		{
			int y=0;
			if (i == 3)
				y = 30;
			if (i == 2)
				y = 23;
			if (btn == "button1")
			{
				this.button1.Height=39*i;
				this.button1.Location= new System.Drawing.Point(10,this.button1.Location.Y-y*i);
			}
			if (btn == "button2")
			{
				this.button2.Height=39*i;
				this.button2.Location= new System.Drawing.Point(10,this.button2.Location.Y-y*i);
			}
			if (btn == "button3")
			{
				this.button3.Height=39*i;
				this.button3.Location= new System.Drawing.Point(10,this.button3.Location.Y-y*i);
			}
			if (btn == "button4")
			{
				this.button4.Height=39*i;
				this.button4.Location= new System.Drawing.Point(10,this.button4.Location.Y-y*i);
			}
			if (btn == "button5")
			{
				this.button5.Height=39*i;
				this.button5.Location= new System.Drawing.Point(10,this.button5.Location.Y-y*i);
			}
			if (btn == "button6")
			{
				this.button6.Height=39*i;
				this.button6.Location= new System.Drawing.Point(10,this.button6.Location.Y-y*i);
			}
			if (btn == "button7")
			{
				this.button7.Height=39*i;
				this.button7.Location= new System.Drawing.Point(10,this.button7.Location.Y-y*i);
			}
			///区分极简全按
			if (btn == "button10")
			{
				this.button10.Height=39*i;
				this.button10.Location= new System.Drawing.Point(10,this.button10.Location.Y-y*i);
			}
			if (btn == "button11")
			{
				this.button11.Height=39*i;
				this.button11.Location= new System.Drawing.Point(10,this.button11.Location.Y-y*i);
			}
			if (btn == "button12")
			{
				this.button12.Height=39*i;
				this.button12.Location= new System.Drawing.Point(10,this.button12.Location.Y-y*i);
			}
			if (btn == "button13")
			{
				this.button13.Height=39*i;
				this.button13.Location= new System.Drawing.Point(10,this.button13.Location.Y-y*i);
			}
			if (btn == "button14")
			{
				this.button14.Height=39*i;
				this.button14.Location= new System.Drawing.Point(10,this.button14.Location.Y-y*i);
			}
			if (btn == "button15")
			{
				this.button15.Height=39*i;
				this.button15.Location= new System.Drawing.Point(10,this.button15.Location.Y-y*i);
			}
			if (btn == "button16")
			{
				this.button16.Height=39*i;
				this.button16.Location= new System.Drawing.Point(10,this.button16.Location.Y-y*i);
			}

		}

		/// <summary>
		/// Maps a checkbox name to its control; names not listed are ignored.
		/// </summary>
		private void SetCheckBoxVisible(string chenk,bool bo)
		{
			if (chenk=="checkBox1")
			{
				this.checkBox1.Visible = bo;
			}
			if (chenk=="checkBox2")
			{
				this.checkBox2.Visible = bo;
			}
			if (chenk=="checkBox3")
			{
				this.checkBox3.Visible = bo;
			}
			if (chenk=="checkBox4")
			{
				this.checkBox4.Visible = bo;
			}
			if (chenk=="checkBox5")
			{
				this.checkBox5.Visible = bo;
			}
			if (chenk=="checkBox6")
			{
				this.checkBox6.Visible = bo;
			}
			if (chenk=="checkBox7")
			{
				this.checkBox7.Visible = bo;
			}

			if (chenk=="checkBox13")
			{
				this.checkBox13.Visible = bo;
			}
			if (chenk=="checkBox14")
			{
				this.checkBox14.Visible = bo;
			}
			if (chenk=="checkBox15")
			{
				this.checkBox15.Visible = bo;
			}
			if (chenk=="checkBox16")
			{
				this.checkBox16.Visible = bo;
			}
			if (chenk == "checkBox17")
			{
				this.checkBox17.Visible = bo;
			}
			if (chenk=="checkBox18")
			{
				this.checkBox18.Visible = bo;
			}
			if (chenk=="checkBox19")
			{
				this.checkBox19.Visible = bo;
			}
		}


		/// <summary>
		/// Maps a checkbox name to its control and sets its text; names not listed are ignored.
		/// </summary>
		private void SetCheckBoxText(string chenk, string bo)
		{
			if (chenk == "checkBox1")
			{
				this.checkBox1.Text = bo;
			}
			if (chenk == "checkBox2")
			{
				this.checkBox2.Text = bo;
			}
			if (chenk == "checkBox3")
			{
				this.checkBox3.Text = bo;
			}
			if (chenk == "checkBox4")
			{
				this.checkBox4.Text = bo;
			}
			if (chenk == "checkBox5")
			{
				this.checkBox5.Text = bo;
			}
			if (chenk == "checkBox6")
			{
				this.checkBox6.Text = bo;
			}
			if (chenk == "checkBox7")
			{
				this.checkBox7.Text = bo;
			}
			if (chenk == "checkBox13")
			{
				this.checkBox13.Text = bo;
			}
			if (chenk == "checkBox14")
			{
				this.checkBox14.Text = bo;
			}
			if (chenk == "checkBox15")
			{
				this.checkBox15.Text = bo;
			}
			if (chenk == "checkBox16")
			{
				this.checkBox16.Text = bo;
			}
			if (chenk == "checkBox17")
			{
				this.checkBox17.Text = bo;
			}
			if (chenk == "checkBox18")
			{
				this.checkBox18.Text = bo;
			}
			if (chenk == "checkBox19")
			{
				this.checkBox19.Text = bo;
			}
		}

		/// <summary>
		/// Restores the unmerged layout for both rows: seven separate 30-pixel buttons at their
		/// fixed positions, numbered 1–14, with every box unticked and offering a merge.
		/// </summary>
		private void button17_Click(object sender, EventArgs e)
		{
			this.checkBox1.Visible = true;
			this.checkBox2.Visible = true;
			this.checkBox3.Visible = true;
			this.checkBox4.Visible = true;
			this.checkBox5.Visible = true;
			this.checkBox6.Visible = true;
			this.checkBox7.Visible = true;
			this.button1.Height = 30;
			this.button2.Height = 30;
			this.button3.Height = 30;
			this.button4.Height = 30;
			this.button5.Height = 30;
			this.button6.Height = 30;
			this.button7.Height = 30;
			this.button1.Location = new System.Drawing.Point(10, 27);
			this.button2.Location = new System.Drawing.Point(10, 70);
			this.button3.Location = new System.Drawing.Point(10, 114);
			this.button4.Location = new System.Drawing.Point(10, 159);
			this.button5.Location = new System.Drawing.Point(10, 204);
			this.button6.Location = new System.Drawing.Point(10, 250);
			this.button7.Location = new System.Drawing.Point(10, 294);

			this.button1.Text = "按键1";
			this.button2.Text = "按键2";
			this.button3.Text = "按键3";
			this.button4.Text = "按键4";
			this.button5.Text = "按键5";
			this.button6.Text = "按键6";
			this.button7.Text = "按键7";
			// sc, xsc, the merge counters and siz must be reset together, because the merge code
			// derives key numbers and marker positions from all of them.
			sc = "1234567";
			mergeCount[0] = 0;

			///区分极简全按
			this.checkBox13.Visible = true;
			this.checkBox14.Visible = true;
			this.checkBox15.Visible = true;
			this.checkBox16.Visible = true;
			this.checkBox17.Visible = true;
			this.checkBox18.Visible = true;
			this.checkBox19.Visible = true;
			this.button10.Height = 30;
			this.button11.Height = 30;
			this.button12.Height = 30;
			this.button13.Height = 30;
			this.button14.Height = 30;
			this.button15.Height = 30;
			this.button16.Height = 30;
			this.button10.Location = new System.Drawing.Point(10, 27);
			this.button11.Location = new System.Drawing.Point(10, 70);
			this.button12.Location = new System.Drawing.Point(10, 114);
			this.button13.Location = new System.Drawing.Point(10, 159);
			this.button14.Location = new System.Drawing.Point(10, 204);
			this.button15.Location = new System.Drawing.Point(10, 250);
			this.button16.Location = new System.Drawing.Point(10, 294);

			this.button10.Text = "按键8";
			this.button11.Text = "按键9";
			this.button12.Text = "按键10";
			this.button13.Text = "按键11";
			this.button14.Text = "按键12";
			this.button15.Text = "按键13";
			this.button16.Text = "按键14";
			xsc = "1234567";
			mergeCount[1] = 0;
			siz = 7;

			checked_No();
			this.checkBox1.Text = "合并";
			this.checkBox2.Text = "合并";
			this.checkBox3.Text = "合并";
			this.checkBox4.Text = "合并";
			this.checkBox5.Text = "合并";
			this.checkBox6.Text = "合并";
			this.checkBox7.Text = "合并";


			this.checkBox13.Text = "合并";
			this.checkBox14.Text = "合并";
			this.checkBox15.Text = "合并";
			this.checkBox16.Text = "合并";
			this.checkBox17.Text = "合并";
			this.checkBox18.Text = "合并";
			this.checkBox19.Text = "合并";
		}

	
		
		/// <summary>
		/// Bottom-row counterpart of the merge in button8_Click_1, working on xsc and
		/// mergeCount[1]. It also clears every tick.
		/// </summary>
		private void MergeBottomRow()
		{
			int baifen = 0;
			int k;
			bool row = false;

			if (checkBox13.Checked)
			{
				xchen = "1";
				if (baifen == 0)
				{
					baifen = 1;
				}
			}
			else
				xchen= "0";
			if (checkBox14.Checked)
			{
				xchen = xchen + "1";
				if (baifen == 0)
				{
					baifen = 2;
				}
			}
			else
				xchen = xchen + "0";

			if (checkBox15.Checked)
			{
				xchen = xchen + "1";
				if (baifen == 0)
				{
					baifen = 3;
				}
			}
			else
				xchen = xchen + "0";
			if (checkBox16.Checked)
			{
				xchen = xchen + "1";
				if (baifen == 0)
				{
					baifen = 4;
				}
			}
			else
				xchen =xchen+ "0";
			if (checkBox17.Checked)
			{
				xchen = xchen + "1";
				if (baifen == 0)
				{
					baifen = 5;
				}
			}
			else
				xchen = xchen + "0";
			if (checkBox18.Checked)
			{
				xchen = xchen + "1";
				if (baifen == 0)
				{
					baifen = 6;
				}
			}
			else
				xchen = xchen + "0";
			if (checkBox19.Checked)
			{
				xchen = xchen + "1";
				if (baifen == 0)
				{
					baifen = 7;
				}
			}
			else
				xchen = xchen + "0";
			checked_No();//按键全不选中

			if (xchen.Contains("101") || xchen.Contains("1001") || xchen.Contains("10001") ||
				xchen.Contains("10001") || xchen.Contains("100001") || xchen.Contains("100001") || xchen.Contains("1000001")
				)
			{
				MessageBox.Show("只能合并相连按钮");
				return;
			}
			else if (xchen.Contains("1111"))
			{
				MessageBox.Show("错误,只能合并三个按键");
				return;
			}
			
			for (k = 1; k <= xchen.Length; k++)
			{
				if (k <= 5)
				{
					if (xchen.Substring(k - 1, 3) == "111")
					{

						// Slot k of the bottom row maps to button k+9 and checkbox k+12, so slot 1
						// is button10 and checkBox13.
						btnHeight("button" + (k +2+9), 3);
						SetCheckBoxVisible("checkBox" + (k +2+12), true);
						SetCheckBoxText("checkBox" + (k +2+12), "拆分");
						SetCheckBoxVisible("checkBox" + (k + 12), false);
						SetCheckBoxVisible("checkBox" + (k + 12 + 1), false);
						
												
						row = true;
						baifen = xsc.IndexOf("00");
						if (baifen == -1)
						{
							baifen = xsc.IndexOf("0");
							row = false;
						}
						if (baifen > k)
						{
							if (mergeCount[1] == 2)
							{
								xsc = xsc.Replace("00", "");
							}
							else
							{
								xsc = xsc.Replace("0", "");
							}
						}
						
						// siz is left unchanged, since it counts only top-row keys and serves as
						// the bottom row's numbering offset.
						mergeCount[1] = mergeCount[1] + 1;
						xsc = xsc.Insert(k - 1, "00");
						if (baifen > k)
						{
							if (row)
							{
								xsc = xsc.Insert(baifen, "00");
							}
							else
							{
								xsc = xsc.Insert(baifen, "0");
							}
						}
						break;
					}
				}
				if (k <= 6)
				{
					if (xchen.Substring(k - 1, 2) == "11")
					{
						btnHeight("button" + (k +9+ 1), 2);
						SetCheckBoxVisible("checkBox" + (k + 12), false);
						SetCheckBoxVisible("checkBox" + (k  +12+ 1), true);
						SetCheckBoxText("checkBox" + (k + 12 + 1), "拆分");
						baifen = xsc.IndexOf("00");
						row = true;
						if (baifen == -1)
						{
							baifen = xsc.IndexOf("0");
							row = false;
						}
						if (baifen > k)
						{
							if (mergeCount[1] == 2)
							{
								xsc = xsc.Replace("00", "");
							}
							else
							{
								xsc = xsc.Replace("0", "");
							}
						}
						
						mergeCount[1] = mergeCount[1] + 1;
						xsc = xsc.Insert(k - 1, "0");
						if (baifen > k)
						{
							if (row)
							{
								xsc = xsc.Insert(baifen, "00");
							}
							else
							{
								xsc = xsc.Insert(baifen, "0");
							}
						}
						break;
					}
				}
			}
			xsc = xsc.Replace("2000", "0200");
			xsc = xsc.Replace("0100230", "0100203");//键名1+键名2
			xsc = xsc.Replace("0010230", "0010203");//键名2+键名3
			xsc = xsc.Replace("0102030", "0102034");//键名3+键名4
			xsc = xsc.Replace("01020340", "0102304");//键名3+键名4
			xsc = xsc.Replace("0102340567", "0102304567");//键名4+键名7 键名4+键名5+键名7
			if (xsc != "0102304567" || checkBox18.Text == "拆分")
			{
				xsc = xsc.Replace("0102304567", "0102034567");//键名3+键名5+键名7
			}
			xsc = xsc.Replace("01002340567", "01002034567");//键名2+键名4+键名7 键名4+键名5+键名7


			// Bottom captions are the xsc digits offset by siz.
			this.button10.Text = "按键" + (Convert.ToInt32(xsc.Substring(0,1)) + siz);
			this.button11.Text = "按键" + (Convert.ToInt32(xsc.Substring(1,1)) + siz);
			this.button12.Text = "按键" + (Convert.ToInt32(xsc.Substring(2,1)) + siz);
			this.button13.Text = "按键" + (Convert.ToInt32(xsc.Substring(3,1)) + siz);
			this.button14.Text = "按键" + (Convert.ToInt32(xsc.Substring(4,1)) + siz);
			this.button15.Text = "按键" + (Convert.ToInt32(xsc.Substring(5,1)) + siz);
			this.button16.Text = "按键" + (Convert.ToInt32(xsc.Substring(6,1)) + siz);
		}






		private void groupBox10_Enter(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Sends a read request to the device and hands reply handling to the Analyze thread.
		/// </summary>
		private void button9_Click(object sender, EventArgs e)
		{
			if (!(ComPort.IsOpen))
			{
				MessageBox.Show("请先选择连接的通讯端口。 ");
				return;
			}
			button17_Click(sender, e);//将下方按钮状态还原，防止点击两次读取后按键排序发生改变
			byte[] Cmd = new byte[9];
			// RecCount is zeroed before the write so later counts reflect only this request.
			RecCount = 0;
			Cmd[0] = 0xCA;
			Cmd[1] = 0x20;
			// The device ID is placed in the third byte; the other bytes are fixed.
			Cmd[2] = ID;
			Cmd[3] = 0xCB;
			Cmd[4] = 0x03;
			Cmd[5] = 0x01;
			Cmd[6] = 0x00;
			Cmd[7] = 0x0E;
			Cmd[8] = 0xAC;
			timer1.Enabled = true;
			ComPort.Write(Cmd, 0, 9);
			// Operstep is set to 12 before Analyze starts on its own thread.
			Operstep = 12;
			AnalyzeThread = new Thread(Analyze);
			AnalyzeThread.Start();
		}

		/// <summary>
		/// Writes the layout on a separate thread and reports completion.
		/// </summary>
		private void button18_Click(object sender, EventArgs e)
		{
			OrderThread = new Thread(WriteLayout);
			OrderThread.Start();
			while (OrderThread.IsAlive) Delay(10);                            //等写入线程结束
			// Success is reported only if the port is still open and at least one reply was
			// counted.
			if (ComPort.IsOpen && RecCount > 0) MessageBox.Show("操作完成。");
			timer1.Enabled = false;
		}



		/// <summary>
		/// Builds the layout command from the per-slot key numbers and sends it through EcCom.
		/// </summary>
		private void WriteLayout()
		{
			if (!(ComPort.IsOpen))
			{
				MessageBox.Show("请先选择连接的通讯端口。 ");
				return;
			}
			string Wensc = null;
			string Wenxsc = null;
			string Wend = null;
			string Wennd = null;
			string Wenzhu = null;
			
			// Expands sc to seven per-slot key numbers. For example, "01234567" becomes "1123456".
			Wend = ExpandLayout(sc);
			if (radioButton12.Checked)
			{
				for (int ccd = 1; ccd <= 7; ccd++)
				{
					// Each slot becomes one hex byte written as two characters, so "1123456"
					// yields "01010203040506".
					Wensc = Wensc + "0" + Wend.Substring(ccd - 1, 1);
				}

				
				RecCount = 0;
				// Top-only frame: a fixed header, 7 slot bytes and a trailing AC.
				Wensc = "CA20FECC" + "0A" + "01" + "0007"+Wensc+ "AC";
				EcCom(Wensc, 11);
			}
			else
			{
				// In two-row mode the bottom slots follow the top ones, each carrying its offset
				// key number.
				Wennd = ExpandLayout(xsc);
				for (int ccd = 1; ccd <= 7; ccd++)
				{
					Wensc = Wensc + "0" + Wend.Substring(ccd - 1, 1);
					
					// A bottom key number is the xsc digit plus siz. With siz 6, digits 1–7 become
					// 7–13.
					Wenzhu = Convert.ToString(Convert.ToInt32(Wennd.Substring(ccd - 1, 1)) + siz);
					// Two-digit numbers 10–14 are written as the hex bytes 0A–0E; one-digit
					// numbers get a leading "0".
					if (Wenzhu.Length == 2)
					{
						if (Wenzhu == "10")
						{
							Wenzhu = "0A";
						}
						else if (Wenzhu == "11")
						{
							Wenzhu = "0B";
						}
						else if (Wenzhu == "12")
						{
							Wenzhu = "0C";
						}
						else if (Wenzhu == "13")
						{
							Wenzhu = "0D";
						}
						else if (Wenzhu == "14")
						{
							Wenzhu = "0E";
						}
						Wenxsc += Wenzhu;
						
					}
					else
						Wenxsc = Wenxsc + "0" + Wenzhu;
				}

				RecCount = 0;
				// Two-row frame: different header fields from the top-only frame, followed by 14
				// slot bytes.
				Wensc = "CA20FECC" + "11" + "01" + "000E" + Wensc + Wenxsc + "AC";
				EcCom(Wensc, 11);
			}
			
				
		}

		//十六进制字符串转换成hex格式的byte
		private static byte[] StrToHexByte(string hexString)
		{
			// Spaces are removed and each pair of characters is read as one base-16 byte, so "CA
			// 20" gives {0xCA, 0x20}.
			hexString = hexString.Replace(" ", "");
			if ((hexString.Length % 2) != 0)
				hexString += " ";
			byte[] returnBytes = new byte[hexString.Length / 2];
			for (int i = 0; i < returnBytes.Length; i++)
				returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
			return returnBytes;
		}
		/// <summary>
		/// Converts a layout string into seven per-slot key numbers. Each marker within the first
		/// seven characters is replaced by copies of the digit that follows it.
		/// </summary>
		string ExpandLayout(string text)
		{
			int i = 0;
			int bf = 0;
			int buweishu = 1;
			string oldtext = text;
			for (i = 1; i <= 7; i++)
			{
				buweishu = 2;
				// Only the first seven characters are searched. A "00" is preferred over a "0" so
				// that a three-slot marker is expanded whole.
				bf = oldtext.Substring(0, 7).IndexOf("00");
				if (bf == -1)
				{
					bf = oldtext.Substring(0, 7).IndexOf("0");
					buweishu = 1;
				}
				if (bf == -1)
				{
					break;
				}
				// Removing the marker and inserting copies of the next character keeps the length
				// unchanged. For example, "001234567" becomes "111234567", and the result is
				// "1112345".
				oldtext = oldtext.Remove(bf, buweishu);
				if (buweishu == 2)
				{
					oldtext = oldtext.Insert(bf, oldtext.Substring(bf, 1));
					oldtext = oldtext.Insert(bf, oldtext.Substring(bf, 1));
				}
				else
					oldtext = oldtext.Insert(bf, oldtext.Substring(bf, 1));
				
			}
			return (oldtext.Substring(0,7));
		}

		/// <summary>
		/// Ticking a bottom box that offers a split undoes that merge. The text is set back to "合并"
		/// first, so the CheckedChanged events fired during the split and by the uncheck do
		/// nothing.
		/// </summary>
		private void checkBox13_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox13.Text == "拆分")
			{
				checkBox13.Text = "合并";
				chaifen(button10, 1, "13");
				checkBox13.Checked = false;
			}
		}

		private void checkBox14_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox14.Text == "拆分")
			{
				checkBox14.Text = "合并";
				chaifen(button11, 1, "14");
				checkBox14.Checked = false;
			}
		}
		private void checkBox15_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox15.Text == "拆分")
			{
				checkBox15.Text = "合并";
				chaifen(button12, 1, "15");
				checkBox15.Checked = false;
			}
		}
		private void checkBox16_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox16.Text == "拆分")
			{
				checkBox16.Text = "合并";
				chaifen(button13, 1, "16");
				checkBox16.Checked = false;
			}
		}

		private void checkBox17_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox17.Text == "拆分")
			{
				checkBox17.Text = "合并";
				chaifen(button14, 1, "17");
				checkBox17.Checked = false;
			}
		}
		private void checkBox18_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox18.Text == "拆分")
			{
				checkBox18.Text = "合并";
				chaifen(button15, 1, "18");
				checkBox18.Checked = false;
			}
		}
		private void checkBox19_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox19.Text == "拆分")
			{
				checkBox19.Text = "合并";
				chaifen(button16, 1, "19");
				checkBox19.Checked = false;
			}
		}
		
		/// <summary>
		/// Top-row split handler. It uses the sender's name, so it can serve any top-row box:
		/// "checkBox3" gives "3", which selects button3.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox box = (CheckBox)sender;
			if (box.Text == "拆分")
			{
				box.Text = "合并";
				chaifen((Button)groupBox10.Controls["button" + box.Name.Substring(8)], 0, box.Name.Substring(8));
				box.Checked = false;
			}
		}

		/// <summary>
		/// 拆分：row 0 为上排，1 为下排，box 为该键勾选框的编号。还原后，其余合并按键重新合并。
		/// </summary>
		private void chaifen(Button btn, int row, string box)
		{
			// The expanded strings give each slot its key number, so a merged run is a block of
			// equal characters.
			char[] keys = ExpandLayout(row == 0 ? sc : xsc).ToCharArray();
			// Slot index: the top row's box 1 and the bottom row's box 13 map to slot 0.
			int slot = Convert.ToInt32(box) - (row == 0 ? 1 : 13);
			char key = keys[slot];
			// Each slot of the split key gets its own letter ('a'+index). Letters never equal each
			// other or any digit. For example, splitting slot 2 of "1123345" gives "ab23345",
			// leaving only the 3-3 run.
			for (int i = 0; i < 7; i++) if (keys[i] == key) keys[i] = (char)('a' + i);
			string rest = new string(keys);
			// Both rows are expanded here, before MergeRuns resets sc and xsc, so the row not
			// being split keeps its merges.
			if (row == 0) MergeRuns(rest, ExpandLayout(xsc)); else MergeRuns(ExpandLayout(sc), rest);
		}

		/// <summary>
		/// 按每个槽位的键号重建排列：相邻同号的槽位合并成一个按键。上排用 button8_Click_1，下排用 MergeBottomRow。
		/// </summary>
		private void MergeRuns(string top, string bottom)
		{
			// Resets to the unmerged layout, then replays each remaining run. The bottom row is
			// replayed only in two-row mode.
			button17_Click(null, null);
			MergeRow(top, 1);
			if (radioButton13.Checked) MergeRow(bottom, 13);
		}

		private void MergeRow(string keys, int first)
		{
			// Walks the seven slots, grouping adjacent equal characters into runs; i jumps past
			// each run.
			for (int i = 0, j; i < 7; i = j + 1)
			{
				// Extends j while the next slot holds the same key; j stops at index 6.
				for (j = i; j < 6 && keys[j + 1] == keys[i]; j++) ;
				// A one-slot run needs no merge.
				if (j == i) continue;
				// Ticks the run's boxes, found by name anywhere under the form, then merges. Runs
				// are merged one at a time from left to right, because each merge clears all
				// ticks.
				for (int b = i; b <= j; b++) ((CheckBox)Controls.Find("checkBox" + (first + b), true)[0]).Checked = true;
				if (first == 1) button8_Click_1(null, null); else MergeBottomRow();
			}
		}

		private void groupBox1_Enter(object sender, EventArgs e)
		{

		}

		private void groupBox3_Enter(object sender, EventArgs e)
		{

		}

		private void radioButton8_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton8.Checked)
			{
				label54.Text = "可通过拨码ID发送不同代码";
			}
		}

		private void radioButton9_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton9.Checked)
			{
				label54.Text = "可通过软件自行更改代码";
			}
		}

	

		/// <summary>
		/// Picks the indicator mode from the last character of the sender's name. Only '3' enables
		/// the eight LED selectors; '0', '1' and '2' disable them and describe the fixed behaviour.
		/// </summary>
		private void radioButton80_CheckedChanged(object sender, EventArgs e)
		{

			Control Mycon = (Control)sender;
			strData = Mycon.Name;
			strData = strData.Substring(strData.Length - 1, 1);
			if (strData == "3")
			{
				this.label61.Text = "";
				this.CMBoxLed1.Enabled = true;
				this.CMBoxLed2.Enabled = true;
				this.CMBoxLed3.Enabled = true;
				this.CMBoxLed4.Enabled = true;
				this.CMBoxLed5.Enabled = true;
				this.CMBoxLed6.Enabled = true;
				this.CMBoxLed7.Enabled = true;
				this.CMBoxLed8.Enabled = true;
			}
			else if (strData == "2")
			{
				this.label61.Text = "如按下一按键 ,指示灯亮 ,其余指示灯熄灭";
				this.CMBoxLed1.Enabled = false;
				this.CMBoxLed2.Enabled = false;
				this.CMBoxLed3.Enabled = false;
				this.CMBoxLed4.Enabled = false;
				this.CMBoxLed5.Enabled = false;
				this.CMBoxLed6.Enabled = false;
				this.CMBoxLed7.Enabled = false;
				this.CMBoxLed8.Enabled = false;
			}
			else if (strData == "0")
			{
				this.label61.Text = "任意按键都是点亮/熄灭 ,独立并且互不影响";
				this.CMBoxLed1.Enabled = false;
				this.CMBoxLed2.Enabled = false;
				this.CMBoxLed3.Enabled = false;
				this.CMBoxLed4.Enabled = false;
				this.CMBoxLed5.Enabled = false;
				this.CMBoxLed6.Enabled = false;
				this.CMBoxLed7.Enabled = false;
				this.CMBoxLed8.Enabled = false;
			}
			else if (strData == "1")
			{
				this.label61.Text = "任意按键 ,按下点亮 ,松开熄灭 ,独立并且互不影响";
				this.CMBoxLed1.Enabled = false;
				this.CMBoxLed2.Enabled = false;
				this.CMBoxLed3.Enabled = false;
				this.CMBoxLed4.Enabled = false;
				this.CMBoxLed5.Enabled = false;
				this.CMBoxLed6.Enabled = false;
				this.CMBoxLed7.Enabled = false;
				this.CMBoxLed8.Enabled = false;
			}
		}

		/// <summary>
		/// Switches to two-row mode: resets the layout, shows the bottom-row group and moves the
		/// top-row group to x 157.
		/// </summary>
		private void radioButton13_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton13.Checked)
			{
				button17_Click(sender, e);//将下方按钮状态还原，防止点击两次读取后按键排序发生改变
				this.groupBox16.Visible = true;
				this.groupBox10.Location =  new System.Drawing.Point(157, this.groupBox10.Location.Y);
			}
		}

		private void radioButton12_CheckedChanged(object sender, EventArgs e)
		{
			// Switches to top-only mode: resets the layout, hides the bottom-row group and moves
			// the top-row group to x 235.
			if (radioButton12.Checked)
			{
				button17_Click(sender, e);//将下方按钮状态还原，防止点击两次读取后按键排序发生改变
				this.groupBox16.Visible = false;
				this.groupBox10.Location = new System.Drawing.Point(235, this.groupBox10.Location.Y);
			}
		}

		/// <summary>
		/// Returns from a key form to the layout view. The form is only removed from panel2; it
		/// stays cached in newform2.
		/// </summary>
		private void pictureBox2_Click_1(object sender, EventArgs e)
		{
			panel2.Controls.Clear();
			panel2.Visible = false;
			pictureBox2.Visible = false;
			panel1.Visible = true;
		}

		private void panel1_Paint(object sender, PaintEventArgs e)
		{

		}

		private void BtnLoadPara_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Multiselect = true;//该值确定是否可以选择多个文件
			dialog.Title = "请选择ini配置文件";
			dialog.Filter = "所有文件(*ini*)|*.ini*";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// With Multiselect on, FileName holds only the first selected file.
				string file = dialog.FileName;
			}
		}

		private void test_Click(object sender, EventArgs e)
		{

		}

		private void timer2_Tick(object sender, EventArgs e)
		{
		}

		private void tabPage2_Click(object sender, EventArgs e)
		{

		}

		private void tabPage1_Click(object sender, EventArgs e)
		{

		}

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void groupBox16_Enter(object sender, EventArgs e)
		{

		}




	}
}
