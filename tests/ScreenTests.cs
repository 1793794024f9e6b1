/*
 * Tests drive a freshly shown Form1 through the Ui helpers and check the results. Start clears the
 * recorded message texts, Tick checks boxes, and Press selects the button's tab before clicking
 * it. Fields are read and methods called by reflection. Message boxes are closed in the background
 * and read back through LastMessage. TwoRows selects radioButton13 and then applies each merge in
 * order, which gives the two-row layouts that several tests build on.
 */
using System.Windows.Forms;
using SixKeyTouch;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void StartsWithOneRowAndTheSixthValue()
	{
		Form1 form = Ui.Start();
		// Tab index 1 is selected before Visible and Left are read. Arrangement takes the same
		// step before it reads Top and Visible.
		form.Get<TabControl>("tabControl1").SelectedIndex = 1;
		Assert.False(form.Get<GroupBox>("groupBox16").Visible);
		// With one row the group sits at 235. After radioButton13 it moves to 157.
		Assert.Equal(235, form.Get<GroupBox>("groupBox10").Left);
		Assert.Equal("6", form.Get<ComboBox>("comboBox1").Text);
		Assert.NotNull(form.Key[7]);
	}

	[Fact]
	public void HexHelperConvertsOrClearsTheBoxLastEntered()
	{
		Form1 form = Ui.Start();
		TextBox first = form.Get<TextBox>("TBoxMBOrder1"), second = form.Get<TextBox>("TBoxMBOrder2");
		first.Text = "AB";
		second.Text = "ABCDEFGHIJKLMNOPQ";
		first.Focus();
		// The second box gets focus last, so the helper buttons act on it and leave the first box
		// untouched.
		second.Focus();
		form.Press("NormalStrToHexStr");
		// The input has 17 characters, but only 14 are converted. Each one becomes two hex digits
		// and a space, so "A" becomes "41 ".
		Assert.Equal("41 42 43 44 45 46 47 48 49 4A 4B 4C 4D 4E ", second.Text);
		Assert.Equal("AB", first.Text);
		form.Press("ClearInputData");
		Assert.Equal("", second.Text);
	}

	[Fact]
	public void MergeGrowsTheLowestButtonAndRenumbers()
	{
		Form1 form = Ui.Start();
		form.Tick(2, 3);
		// Boxes 2 and 3 are ticked, so button3, the lower of the pair, grows to 78. Keys strips a
		// two-character prefix, which leaves button2 showing 0.
		form.Press("button8");
		Assert.Equal(78, form.Get<Button>("button3").Height);
		Assert.Equal("拆分", form.Get<CheckBox>("checkBox3").Text);
		Assert.Equal("1 0 2 3 4 5 6", form.Keys(1));
		// ExpandLayout maps both merged positions to key 2. That leaves six keys in siz.
		Assert.Equal("1223456", form.Call("ExpandLayout", form.Get<string>("sc")));
		Assert.Equal(6, form.Get<int>("siz"));
	}

	[Fact]
	public void MergeRefusesNothingTickedGapsAndFourKeys()
	{
		Form1 form = Ui.Start();
		// This snapshot proves that none of the three refused merges below changes the layout.
		string fresh = form.Arrangement();
		form.Press("button8");
		Assert.Equal("请先勾选合并按钮", Ui.LastMessage());
		// Boxes 1 and 3 are not adjacent.
		form.Tick(1, 3);
		form.Press("button8");
		Assert.Equal("只能合并相连按钮", Ui.LastMessage());
		// Four boxes are over the three-key limit.
		form.Tick(1, 2, 3, 4);
		form.Press("button8");
		Assert.Equal("错误,只能合并三个按键", Ui.LastMessage());
		Assert.Equal(fresh, form.Arrangement());
	}

	static Form1 TwoRows(params int[][] merges)
	{
		Form1 form = Ui.Start();
		form.Get<RadioButton>("radioButton13").Checked = true;
		foreach (int[] boxes in merges)
		{
			form.Tick(boxes);
			form.Press("button8");
		}
		return form;
	}

	[Fact]
	public void ThreePairsKeepTheirNumbersInBothRows()
	{
		// Second-row boxes start at 13 (Arrangement uses button number plus 3). Mirrored merges
		// make sc and xsc expand alike.
		Form1 form = TwoRows(new[] { 1, 2 }, new[] { 3, 4 }, new[] { 6, 7 }, new[] { 13, 14 }, new[] { 15, 16 }, new[] { 18, 19 });
		Assert.Equal("0 1 0 2 3 0 4", form.Keys(1));
		Assert.Equal("1122344", form.Call("ExpandLayout", form.Get<string>("sc")));
		Assert.Equal("1122344", form.Call("ExpandLayout", form.Get<string>("xsc")));
		// The merges are applied out of order, yet the numbers still run left to right.
		form = TwoRows(new[] { 1, 2 }, new[] { 5, 6 }, new[] { 3, 4 });
		Assert.Equal("0 1 0 2 0 3 4", form.Keys(1));
		Assert.Equal("1122334", form.Call("ExpandLayout", form.Get<string>("sc")));
	}

	[Fact]
	public void SplitLeavesTheOtherMerges()
	{
		Form1 form = TwoRows(new[] { 1, 2 }, new[] { 4, 5, 6 }, new[] { 13, 14 }, new[] { 16, 17, 18 });
		// Checking a merged pair's box splits only that pair. The result equals a layout built
		// without it.
		form.Get<CheckBox>("checkBox2").Checked = true;
		Assert.Equal(TwoRows(new[] { 4, 5, 6 }, new[] { 13, 14 }, new[] { 16, 17, 18 }).Arrangement(), form.Arrangement());
		form.Get<CheckBox>("checkBox14").Checked = true;
		Assert.Equal(TwoRows(new[] { 4, 5, 6 }, new[] { 16, 17, 18 }).Arrangement(), form.Arrangement());
	}

	[Fact]
	public void ResetRestoresTheStartLayout()
	{
		Form1 form = TwoRows(new[] { 2, 3 }, new[] { 5, 6, 7 }, new[] { 15, 16 });
		// button17 returns to the unmerged two-row start, with numbering restarted.
		form.Press("button17");
		Assert.Equal(TwoRows().Arrangement(), form.Arrangement());
		Assert.Equal("按键10", form.Get<Button>("button12").Text);
	}

	[Fact]
	public void RowModeResetsAndShowsOrHidesTheSecondRow()
	{
		Form1 form = TwoRows(new[] { 1, 2 });
		Assert.True(form.Get<GroupBox>("groupBox16").Visible);
		Assert.Equal(157, form.Get<GroupBox>("groupBox10").Left);
		Assert.Equal("按键7", form.Get<Button>("button10").Text);
		// Switching back to one row hides the second row and restores the numbers 1 to 7.
		form.Get<RadioButton>("radioButton12").Checked = true;
		Assert.False(form.Get<GroupBox>("groupBox16").Visible);
		Assert.Equal(235, form.Get<GroupBox>("groupBox10").Left);
		Assert.Equal("1 2 3 4 5 6 7", form.Keys(1));
	}

	[Fact]
	public void LedModeTextAndBoxes()
	{
		Form1 form = Ui.Start();
		form.Get<RadioButton>("RBtnKey1").Checked = true;
		form.Get<RadioButton>("radioButton83").Checked = true;
		Assert.Equal("", form.Get<Label>("label61").Text);
		Assert.True(form.Get<ComboBox>("CMBoxLed8").Enabled);
		form.Get<RadioButton>("radioButton81").Checked = true;
		Assert.Equal("任意按键 ,按下点亮 ,松开熄灭 ,独立并且互不影响", form.Get<Label>("label61").Text);
		Assert.False(form.Get<ComboBox>("CMBoxLed1").Enabled);
	}

	[Fact]
	public void CodeModeText()
	{
		Form1 form = Ui.Start();
		form.Get<RadioButton>("radioButton9").Checked = true;
		Assert.Equal("可通过软件自行更改代码", form.Get<Label>("label54").Text);
		form.Get<RadioButton>("radioButton8").Checked = true;
		Assert.Equal("可通过拨码ID发送不同代码", form.Get<Label>("label54").Text);
	}

	[Fact]
	public void KeyAndOperationShowMemory()
	{
		Form1 form = Ui.Start();
		// KeyLock 0x05 sets bits 0 and 2. So CBoxKey3 is checked and CBoxKey2 is not.
		form.Key[1].KeyLock = 0x05;
		form.Key[1].KeyDelay = 2;
		// Each operation has six LED slots. Offset 6+5 is operation 2, LED 6.
		form.Key[1].OperateLed[6 + 5] = 3;
		// The byte 0x82 shows as index 2 in CMBoxC2, and the bytes at 18 and 19 appear as hex
		// text.
		form.Key[1].KeyOrder[96 + 16] = 0x82;
		form.Key[1].KeyOrder[96 + 18] = 0x0A;
		form.Key[1].KeyOrder[96 + 19] = 0xFF;
		// bOperate[1] switches label59 to its other text.
		form.Key[1].bOperate[1] = true;
		form.Get<RadioButton>("RBtnKey2").Checked = true;
		Assert.True(form.Get<GroupBox>("groupBox3").Enabled);
		Assert.Equal("未读取过数据", form.Get<Label>("label57").Text);
		Assert.True(form.Get<CheckBox>("CBoxKey3").Checked);
		Assert.False(form.Get<CheckBox>("CBoxKey2").Checked);
		Assert.Equal(2, form.Get<ComboBox>("CMBoxKeydelay").SelectedIndex);
		form.Get<RadioButton>("RBtnOper2").Checked = true;
		Assert.Equal("已读取过数据", form.Get<Label>("label59").Text);
		Assert.Equal(3, form.Get<ComboBox>("CMBoxLed6").SelectedIndex);
		Assert.Equal(2, form.Get<ComboBox>("CMBoxC2").SelectedIndex);
		Assert.Equal("0A FF ", form.Get<TextBox>("TBoxKeyOrder2").Text);
	}

	[Fact]
	public void LoadParameterFileOpensTheIniDialog()
	{
		Form1 form = Ui.Start();
		// The ini file dialog's text is captured like a message box.
		form.Press("BtnLoadPara");
		Assert.Equal("请选择ini配置文件", Ui.LastMessage());
	}
}
