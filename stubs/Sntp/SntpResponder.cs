// Stands in for an NTP server: this machine's clock on 127.0.0.1.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public sealed class SntpResponder : IDisposable
{
	static readonly DateTime NtpEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	readonly UdpClient socket;
	readonly Thread thread;

	public int Port { get; private set; }
	public int AnsweredCount { get; private set; }

	public SntpResponder(int port)
	{
		socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
		Port = ((IPEndPoint)socket.Client.LocalEndPoint).Port;
		thread = new Thread(Serve) { IsBackground = true, Name = "SntpResponder" };
		thread.Start();
	}

	public static SntpResponder Start(int port = 0)
	{
		return new SntpResponder(port);
	}

	void Serve()
	{
		while (true)
		{
			IPEndPoint client = new IPEndPoint(IPAddress.Any, 0);
			byte[] request;
			try { request = socket.Receive(ref client); }
			catch (SocketException) { return; }
			catch (ObjectDisposedException) { return; }

			DateTime received = DateTime.UtcNow;
			if (request.Length < 48 || (request[0] & 0x07) != 3)
				continue;

			byte[] reply = new byte[48];
			reply[0] = (byte)((request[0] & 0x38) | 4);     // mode 4 (server)
			reply[1] = 1;                                   // stratum 1
			reply[2] = request[2];
			reply[3] = unchecked((byte)-20);                // about 1 microsecond
			reply[12] = (byte)'L'; reply[13] = (byte)'O'; reply[14] = (byte)'C'; reply[15] = (byte)'L';
			// The reference time here is this request's receive time, and root delay and
			// dispersion stay zero. A real NTP server reports when its clock was last set, along
			// with its error bounds.
			WriteTimestamp(reply, 16, received);
			Array.Copy(request, 40, reply, 24, 8);          // originate = client's transmit
			WriteTimestamp(reply, 32, received);
			WriteTimestamp(reply, 40, DateTime.UtcNow);

			AnsweredCount++;
			try { socket.Send(reply, reply.Length, client); }
			catch (SocketException) { continue; }
			catch (ObjectDisposedException) { return; }
		}
	}

	static void WriteTimestamp(byte[] buffer, int offset, DateTime utc)
	{
		ulong ticks = (ulong)(utc - NtpEpoch).Ticks;
		ulong seconds = ticks / TimeSpan.TicksPerSecond;
		ulong fraction = (ticks % TimeSpan.TicksPerSecond) * 0x100000000UL / TimeSpan.TicksPerSecond;
		ulong value = (seconds << 32) | fraction;
		for (int i = 7; i >= 0; i--)
		{
			buffer[offset + i] = (byte)(value & 0xFF);
			value >>= 8;
		}
	}

	public void Dispose()
	{
		// a closed UdpClient hands a waiting Receive null
		socket.Client.Close();
		thread.Join(1000);
	}
}
