using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SixKeyTouch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives Form1 through its own controls, as Program starts it, and closes its message boxes and dialogs, keeping their text.
static class Ui
{
	const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
	static readonly List<string> Messages = new List<string>();

	static Ui()
	{
		// Closes every message box the program shows and keeps its text.
		HashSet<Form> seen = new HashSet<Form>();
		new Thread(() =>
		{
			while (true)
			{
				Thread.Sleep(20);
				try
				{
					foreach (Form box in Application.OpenForms)
						if (box.Modal && box.Visible)
						{
							FieldInfo text = box.GetType().GetField("msgbox_text", Any);
							if (seen.Add(box)) lock (Messages) Messages.Add(text != null ? (string)text.GetValue(box) : box.Text);
							// A close that comes before the box's own loop has started is lost, so it is sent until the box is gone.
							box.BeginInvoke(new Action(() => { if (box.Visible) box.Close(); }));
							break;
						}
				}
				catch (InvalidOperationException) { }
			}
		}) { IsBackground = true }.Start();
	}

	// The texts shown so far, oldest first.
	public static string[] Said()
	{
		lock (Messages) return Messages.ToArray();
	}

	public static void Forget()
	{
		lock (Messages) Messages.Clear();
	}

	public static Form1 Start()
	{
		Forget();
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
		Wait(() => Said().Length > 0, 3000);
		return Said().LastOrDefault();
	}
}
