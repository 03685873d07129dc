// Stand-in for a public NTP server (the pool NTP_Manager asks for the time): a small SNTP responder (RFC 4330, server mode)
// on 127.0.0.1 that answers every request with this machine's clock. The host and the tests start it on a given port or a
// free one (port 0) and point NTP_Manager at it.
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
			reply[0] = (byte)((request[0] & 0x38) | 4);     // LI 0, the client's version, mode 4 (server)
			reply[1] = 1;                                   // stratum 1: a reference clock (this machine's)
			reply[2] = request[2];                          // poll interval as asked
			reply[3] = unchecked((byte)-20);                // precision about 1 microsecond
			reply[12] = (byte)'L'; reply[13] = (byte)'O'; reply[14] = (byte)'C'; reply[15] = (byte)'L';
			WriteTimestamp(reply, 16, received);            // reference timestamp
			Array.Copy(request, 40, reply, 24, 8);          // originate = the client's transmit timestamp
			WriteTimestamp(reply, 32, received);            // receive timestamp
			WriteTimestamp(reply, 40, DateTime.UtcNow);     // transmit timestamp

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
		socket.Close();
		thread.Join(1000);
	}
}
