// Receive events for Mono on Linux, which never raises SerialPort.DataReceived: a thread raises it for the open forms' ports.
using System;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SixKeyTouch.Stubs
{
	public static class SerialEvents
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static void Start()
		{
			MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", Any, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
			object[] args = { Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), Any, null, new object[] { SerialData.Chars }, null) };
			Thread thread = new Thread(() =>
			{
				while (true)
				{
					Thread.Sleep(5);
					foreach (SerialPort port in Ports())
						if (HasData(port)) raise.Invoke(port, args);
				}
			});
			thread.IsBackground = true;
			thread.Start();
		}

		// The SerialPort fields of the open forms.
		static SerialPort[] Ports()
		{
			try
			{
				return Application.OpenForms.Cast<Form>().SelectMany(form => form.GetType().GetFields(Any)
					.Where(field => field.FieldType == typeof(SerialPort)).Select(field => (SerialPort)field.GetValue(form))).ToArray();
			}
			catch (InvalidOperationException)
			{
				return new SerialPort[0];                                  // OpenForms changed meanwhile: skip this round
			}
		}

		// A port closed by the program meanwhile has no data.
		static bool HasData(SerialPort port)
		{
			try
			{
				return port != null && port.IsOpen && port.BytesToRead > 0;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	// Start command: the app with receive events.
	static class Launcher
	{
		[STAThread]
		static void Main()
		{
			SerialEvents.Start();
			typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
		}
	}
}
