using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SixKeyTouch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives Form1 through its own controls, as Program starts it, and catches its message boxes.
static class Ui
{
	const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
	public static readonly List<string> Messages = new List<string>();

	static Ui()
	{
		// Closes every message box the program shows and keeps its text.
		new Thread(() =>
		{
			while (true)
			{
				Thread.Sleep(20);
				try
				{
					foreach (Form box in Application.OpenForms)
						if (box.GetType().Name == "MessageBoxForm" && box.Visible)
						{
							lock (Messages) Messages.Add((string)box.GetType().GetField("msgbox_text", Any).GetValue(box));
							box.Invoke(new Action(box.Close));
							break;
						}
				}
				catch (InvalidOperationException) { }
			}
		}) { IsBackground = true }.Start();
	}

	public static Form1 Start()
	{
		lock (Messages) Messages.Clear();
		Form1 form = new Form1();
		form.Show();
		return form;
	}

	public static T Get<T>(this Form1 form, string name)
	{
		return (T)typeof(Form1).GetField(name, Any).GetValue(form);
	}

	public static object Call(this Form1 form, string name, params object[] args)
	{
		return typeof(Form1).GetMethod(name, Any).Invoke(form, args);
	}

	public static void Press(this Form1 form, string button)
	{
		Button b = form.Get<Button>(button);
		for (Control c = b; c != null; c = c.Parent) if (c is TabPage) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
		b.PerformClick();
	}

	public static void Tick(this Form1 form, params int[] boxes)
	{
		foreach (int i in boxes) form.Get<CheckBox>("checkBox" + i).Checked = true;
	}

	// Key number shown on each button of a row.
	public static string Keys(this Form1 form, int first)
	{
		string keys = "";
		for (int i = first; i < first + 7; i++) keys += form.Get<Button>("button" + i).Text.Substring(2) + " ";
		return keys.Trim();
	}

	// Everything a person sees of the key layout, and the layout strings behind it.
	public static string Arrangement(this Form1 form)
	{
		form.Get<TabControl>("tabControl1").SelectedIndex = 1;
		string s = form.Get<string>("sc") + " " + form.Get<string>("xsc") + " " + form.Get<int>("siz");
		foreach (int i in new[] { 1, 2, 3, 4, 5, 6, 7, 10, 11, 12, 13, 14, 15, 16 })
		{
			Button b = form.Get<Button>("button" + i);
			CheckBox c = form.Get<CheckBox>("checkBox" + (i < 10 ? i : i + 3));
			s += " " + b.Text + "@" + b.Top + "/" + b.Height + c.Text + c.Visible;
		}
		return s;
	}

	// Waits while the window's messages are still handled, until the condition holds.
	public static bool Wait(Func<bool> done, int ms = 5000)
	{
		DateTime end = DateTime.Now.AddMilliseconds(ms);
		while (!done() && DateTime.Now < end)
		{
			Application.DoEvents();
			Thread.Sleep(20);
		}
		return done();
	}

	public static string LastMessage()
	{
		Wait(() => { lock (Messages) return Messages.Count > 0; }, 3000);
		lock (Messages) return Messages.Count > 0 ? Messages[Messages.Count - 1] : null;
	}
}
