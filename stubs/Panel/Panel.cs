// Stand-in for the touch key panel (a device): answers read, write and reset frames on the serial line PATH over one 64 KiB memory.
using System;
using System.Collections.Generic;
using System.IO;

static class Panel
{
	static byte[] mem = new byte[65536];

	static void Main(string[] args)
	{
		FileStream port = new FileStream(args[0], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
		List<byte> buf = new List<byte>();
		byte[] chunk = new byte[256];
		int n;
		while ((n = port.Read(chunk, 0, chunk.Length)) > 0)
		{
			for (int i = 0; i < n; i++) buf.Add(chunk[i]);
			int len;
			while ((len = Length(buf)) > 0 && buf.Count >= len)
			{
				byte[] frame = buf.GetRange(0, len).ToArray();
				buf.RemoveRange(0, len);
				if (len > 1) Handle(port, frame);
			}
		}
	}

	// Length of the frame at the start of b, 0 while unknown yet; 1 skips a byte that starts no frame.
	static int Length(List<byte> b)
	{
		if (b.Count < 4) return 0;
		if (b[3] == 0xCB) return 9;
		if (b[3] == 0x1E) return 5;
		if (b[3] == 0xCC) return b.Count < 8 ? 0 : 9 + b[7];
		return 1;
	}

	// Read: the request's first 4 bytes, the data, AC. Write: stores the data, then the first 4 bytes and AC. Reset: no answer.
	static void Handle(Stream port, byte[] f)
	{
		Console.WriteLine(BitConverter.ToString(f).Replace('-', ' '));
		Console.Out.Flush();
		if (f[3] == 0x1E) return;
		int addr = f[5] * 256 + f[6], count = f[7];
		List<byte> reply = new List<byte>();
		for (int i = 0; i < 4; i++) reply.Add(f[i]);
		if (f[3] == 0xCB)
			for (int i = 0; i < count; i++) reply.Add(mem[addr + i]);
		else
			Array.Copy(f, 8, mem, addr, count);
		reply.Add(0xAC);
		port.Write(reply.ToArray(), 0, reply.Count);
		port.Flush();
	}
}
