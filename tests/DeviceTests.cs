/*
 * xUnit tests run Form1 against Panel.exe through socat pseudo-terminal pairs, checking the frames
 * the panel receives and the controls after a read-back. As a class fixture, one PanelStandIn and
 * its panel memory serve every test here, so what one window writes is what the next reads.
 * Replies arrive on other threads, so checks wait for frames or control states.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SixKeyTouch;
using Xunit;

// Starts the panel stand-in behind COM1 (a socat pty pair in the working directory), a pty pair with
// nobody behind it as COM3, and the receive events that Mono lacks.
public class PanelStandIn : IDisposable
{
	/// <summary>
	/// Frames as Panel.exe prints them: uppercase hex bytes joined by single spaces. The output
	/// thread adds to it, so read it only under its lock.
	/// </summary>
	public readonly List<string> Frames = new List<string>();
	readonly List<Process> processes = new List<Process>();

	public PanelStandIn()
	{
		// Bytes written at COM1 come out at PANEL; nothing ever reads NOBODY, so COM3 gets no
		// replies.
		Run("socat", "pty,raw,echo=0,link=COM1 pty,raw,echo=0,link=PANEL");
		Run("socat", "pty,raw,echo=0,link=COM3 pty,raw,echo=0,link=NOBODY");
		// Panel.exe opens its path with FileMode.Open, so both links must exist first.
		Ui.Wait(() => File.Exists("PANEL") && File.Exists("NOBODY"));
		Process panel = Run("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Panel.exe") + " PANEL");
		panel.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Frames) Frames.Add(e.Data); };
		panel.BeginOutputReadLine();
		// Without it, ComPort_DataReceived never runs under Mono.
		SixKeyTouch.Stubs.SerialEvents.Start();
	}

	Process Run(string file, string args)
	{
		ProcessStartInfo start = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
		processes.Add(Process.Start(start));
		return processes[processes.Count - 1];
	}

	// Waits for the stand-in to print this frame.
	public bool Saw(string frame)
	{
		return Ui.Wait(() => { lock (Frames) return Frames.Contains(frame); });
	}

	public void Dispose()
	{
		foreach (Form1 form in Application.OpenForms.OfType<Form1>().ToList()) form.Close();
		foreach (Process p in processes) p.Kill();
	}
}

public class DeviceTests : IClassFixture<PanelStandIn>
{
	readonly PanelStandIn panel;

	public DeviceTests(PanelStandIn panel)
	{
		this.panel = panel;
	}

	// One window at a time holds the port, as when the program is started anew.
	static Form1 Fresh()
	{
		// Each old window's threads end before it closes, so its exchange with the panel is
		// finished.
		foreach (Form1 old in Application.OpenForms.OfType<Form1>().ToList())
		{
			Idle(old);
			old.Close();
		}
		return Ui.Start();
	}

	// Waits for the window's reading and writing threads to end.
	static void Idle(Form1 form)
	{
		// A thread field that is still null counts as ended.
		Ui.Wait(() => new[] { "OrderThread", "AnalyzeThread" }.All(name => form.Get<Thread>(name) == null || !form.Get<Thread>(name).IsAlive));
	}

	static Form1 Connected()
	{
		Form1 form = Fresh();
		form.Get<RadioButton>("Port1").Checked = true;
		return form;
	}

	static string Zeros(int count)
	{
		// Zeros(2) gives " 00 00": each byte brings its own leading space, so it can follow
		// another byte.
		return string.Concat(Enumerable.Repeat(" 00", count));
	}

	static void Check(Form1 form, string box)
	{
		form.Get<CheckBox>(box).Checked = true;
	}

	static void Choose(Form1 form, string box, int index)
	{
		form.Get<ComboBox>(box).SelectedIndex = index;
	}

	[Fact]
	public void OpensThePortChosenAndNamesMissingOnes()
	{
		Form1 form = Fresh();
		form.Press("BtnReadPanel");
		Assert.Equal("请先选择连接的通讯端口。 ", Ui.LastMessage());
		form.Get<RadioButton>("Port1").Checked = true;
		Assert.True(form.Get<System.IO.Ports.SerialPort>("ComPort").IsOpen);
		form.Get<RadioButton>("Port2").Checked = true;
		// No COM2 link exists, so opening fails and the port stays closed.
		Assert.Equal("通讯端口不存在，或者可能被其他程序占用，请关闭其他程序，再尝试一下。", Ui.LastMessage());
		Assert.False(form.Get<System.IO.Ports.SerialPort>("ComPort").IsOpen);
	}

	[Fact]
	public void PanelReadWithoutReplySaysSo()
	{
		Form1 form = Fresh();
		// COM3 opens, but nothing answers behind it.
		form.Get<RadioButton>("Port3").Checked = true;
		form.Press("BtnReadPanel");
		Assert.Equal("无法接收到正确的反馈。", Ui.LastMessage());
	}

	[Fact]
	public void PanelSettingsWrittenAreReadBack()
	{
		Form1 form = Connected();
		Check(form, "CBoxPingBi");
		Check(form, "CBoxHuiFu");
		Check(form, "CBoxSuo34");
		Check(form, "CBoxMBKey1");
		Check(form, "CBoxMBKey3");
		Choose(form, "CMBoxMBdelay", 3);
		Choose(form, "CNBoxMBLED2", 1);
		Choose(form, "CNBoxMBLED5", 1);
		Choose(form, "CMBoxMBLight1", 4);
		Choose(form, "CMBoxMBLight2", 9);
		Choose(form, "comboBox1", 2);
		form.Get<TextBox>("TBoxMBOrder1").Text = "01 0A FF";
		form.Get<TextBox>("TBoxMBOrder3").Text = "41 42";
		form.Get<RadioButton>("radioButton9").Checked = true;
		form.Get<RadioButton>("radioButton10").Checked = true;
		form.Press("BtnWritePanel");
		lock (panel.Frames) Assert.Contains("CA 20 FE CC 04 00 20 01 03 AC", panel.Frames);    // sent before the window says it is done
		Assert.Equal("操作完成，重新上电后启用新的设置。", Ui.LastMessage());
		// Address 0x0001 from bytes 5 and 6, count 0x0A = 10 from byte 7: ten data bytes, then AC,
		// the 9 + 10 = 19 bytes Panel.exe waits for.
		Assert.True(panel.Saw("CA 20 FE CC 0D 00 01 0A 00 01 00 02 03 00 12 04 09 05 AC"));
		// Count 0x20 = 32 at 0x0050: two leading bytes, the three typed in TBoxMBOrder1, and 27
		// zeros filling the block.
		Assert.True(panel.Saw("CA 20 FE CC 23 00 50 20 C3 00 01 0A FF" + Zeros(27) + " AC"));
		Assert.True(panel.Saw("CA 20 FE CC 23 00 70 20 C2 00 41 42" + Zeros(28) + " AC"));
		Assert.True(panel.Saw("CA 20 FE CC 04 00 0D 01 00 AC"));
		// Register 0E gets 01 from radioButton10; register 20 gets 03 since comboBox1 index 2
		// holds "3".
		Assert.True(panel.Saw("CA 20 FE CC 04 00 0E 01 01 AC"));
		Assert.True(panel.Saw("CA 20 FE CC 04 00 20 01 03 AC"));

		// A new window reads the panel memory the first one filled.
		form = Connected();
		form.Press("BtnReadPanel");
		Assert.True(Ui.Wait(() => form.Get<RadioButton>("radioButton10").Checked));
		Assert.True(form.Get<CheckBox>("CBoxPingBi").Checked);
		Assert.True(form.Get<CheckBox>("CBoxHuiFu").Checked);
		Assert.False(form.Get<CheckBox>("CBoxSuo12").Checked);
		Assert.True(form.Get<CheckBox>("CBoxSuo34").Checked);
		Assert.True(form.Get<CheckBox>("CBoxMBKey3").Checked);
		Assert.False(form.Get<CheckBox>("CBoxMBKey2").Checked);
		Assert.Equal(3, form.Get<ComboBox>("CMBoxMBdelay").SelectedIndex);
		Assert.Equal(1, form.Get<ComboBox>("CNBoxMBLED5").SelectedIndex);
		Assert.Equal(9, form.Get<ComboBox>("CMBoxMBLight2").SelectedIndex);
		// Read-back commands end in a space.
		Assert.Equal("01 0A FF ", form.Get<TextBox>("TBoxMBOrder1").Text);
		Assert.Equal("41 42 ", form.Get<TextBox>("TBoxMBOrder3").Text);
		Assert.True(form.Get<RadioButton>("radioButton9").Checked);
		Assert.Equal(2, form.Get<ComboBox>("comboBox1").SelectedIndex);
	}

	[Fact]
	public void LayoutWrittenIsReadBack()
	{
		Form1 form = Connected();
		form.Get<RadioButton>("radioButton13").Checked = true;
		form.Tick(2, 3);
		form.Press("button8");
		form.Tick(15, 16, 17);
		form.Press("button8");
		string written = form.Arrangement();
		form.Press("button18");
		Assert.Equal("操作完成。", Ui.LastMessage());
		// Fourteen bytes at 0x0100, one per key: keys 2 and 3 share 02 and keys 10 to 12 share 09,
		// with later keys numbering on from there.
		Assert.True(panel.Saw("CA 20 FE CC 11 01 00 0E 01 02 02 03 04 05 06 07 08 09 09 09 0A 0B AC"));
		form.Press("button17");
		// button17 restores first, so only button9's read can bring written back.
		form.Press("button9");
		Ui.Wait(() => form.Arrangement() == written);
		Assert.Equal(written, form.Arrangement());
	}

	[Fact]
	public void KeyPageShowsLedBoxesUpToTheLastKey()
	{
		Form1 form = Connected();
		form.Press("button3");
		Form2 page = (Form2)form.Get<Panel>("panel2").Controls[0];
		Assert.Equal("7按键3", page.Text);
		Assert.True(page.Controls["CMBoxLed7"].Visible);
		Assert.False(page.Controls["CMBoxLed8"].Visible);
		Assert.False(form.Get<Panel>("panel1").Visible);
		// OnClick is protected; reflection raises pictureBox2's Click, which empties panel2 and
		// shows panel1 again.
		typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.Get<PictureBox>("pictureBox2"), new object[] { EventArgs.Empty });
		Assert.True(form.Get<Panel>("panel1").Visible);
		Assert.Empty(form.Get<Panel>("panel2").Controls);

		form = Connected();
		form.Get<RadioButton>("radioButton13").Checked = true;
		form.Tick(13, 14);
		form.Press("button8");
		form.Press("button11");
		page = (Form2)form.Get<Panel>("panel2").Controls[0];
		Assert.Equal("按键8", page.Text);
		Assert.True(page.Controls["CMBoxLed13"].Visible);
		Assert.False(page.Controls["CMBoxLed14"].Visible);
	}

	[Fact]
	public void KeyLockAndDelayWrittenAreReadBack()
	{
		Form1 form = Connected();
		form.Get<RadioButton>("RBtnKey2").Checked = true;
		Check(form, "CBoxKey1");
		Check(form, "CBoxKey3");
		Choose(form, "CMBoxKeydelay", 2);
		form.Press("BtnWriteKey");
		// Two bytes at 0x03A0: 05 sets bits 0 and 2 for locks 1 and 3, and 02 is the delay.
		Assert.True(panel.Saw("CA 20 FE CC 05 03 A0 02 05 02 AC"));

		form = Connected();
		form.Get<RadioButton>("RBtnKey2").Checked = true;
		form.Press("BtnReadKey");
		Assert.True(Ui.Wait(() => form.Get<Label>("label57").Text == "已读取过数据"));
		Assert.True(form.Get<CheckBox>("CBoxKey3").Checked);
		Assert.False(form.Get<CheckBox>("CBoxKey2").Checked);
		Assert.Equal(2, form.Get<ComboBox>("CMBoxKeydelay").SelectedIndex);
	}

	[Fact]
	public void ResetSendsTheIdOfTheBox()
	{
		Form1 form = Connected();
		form.Press("BtnReset");
		// FE is CMBoxID's default 254; Panel.exe answers no 0x1E frame.
		Assert.True(panel.Saw("CA 20 FE 1E AC"));
	}
}
