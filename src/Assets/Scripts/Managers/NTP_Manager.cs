/*
 * Asks a time server once over SNTP on a thread pool thread, then serves UTC time as that network
 * time plus a stopwatch's elapsed time, so device clock changes after sync do not shift it. Update
 * starts at most one request at a time, waits _RetryInterval between attempts and stops asking
 * once a reply is accepted. _Lock guards the flags, the time and the stopwatch shared with the
 * worker thread. SupplyExteriorOrderDiscount uses this time to check the discount window.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

// 네트워크 시간 (SNTP).
public class NTP_Manager : MonoBehaviour
{
    public static NTP_Manager _NTP_Manager;

    public string _NTPHost = "pool.ntp.org";
    public int _NTPPort = 123;
    public int _TimeoutMS = 3000;
    public float _RetryInterval = 60f;

    // 보급 외형 명령서 할인 (%, 기간 yyyy-MM-dd).
    public int _ExteriorOrderDiscount = 0;
    public string _ExteriorOrderDiscountStart = string.Empty;
    public string _ExteriorOrderDiscountEnd = string.Empty;

    private readonly object _Lock = new object();
    private bool _IsInitNTP = false;
    private bool _IsRequesting = false;
    private DateTime _NTPTimeUtc;
    private System.Diagnostics.Stopwatch _SinceNTP = new System.Diagnostics.Stopwatch();
    private float _NextRequestTime = 0f;

    void Awake()
    {
        if (_NTP_Manager == null)
        {
            _NTP_Manager = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    void Update()
    {
        lock (_Lock)
        {
            // The in-flight flag is set inside the lock so that a second request cannot start.
            if (_IsInitNTP || _IsRequesting || Time.unscaledTime < _NextRequestTime)
                return;

            _IsRequesting = true;
        }

        // The retry time counts from the start of this request, so a failure is retried
        // _RetryInterval seconds later.
        _NextRequestTime = Time.unscaledTime + _RetryInterval;

        string host = _NTPHost;
        int port = _NTPPort;
        int timeout = _TimeoutMS;
        ThreadPool.QueueUserWorkItem(state => RequestNTP(host, port, timeout));
    }

    public bool IsInitNTP()
    {
        lock (_Lock)
            return _IsInitNTP;
    }

    // UTC. 초기화 전에는 기기 시간.
    public DateTime GetNowTime()
    {
        lock (_Lock)
        {
            if (_IsInitNTP == false)
                return DateTime.UtcNow;

            return _NTPTimeUtc + _SinceNTP.Elapsed;
        }
    }

    public int SupplyExteriorOrderDiscount()
    {
        // Until network time is available the discount is 0, so the device clock is never used for
        // this check.
        if (IsInitNTP() == false || _ExteriorOrderDiscount <= 0)
            return 0;

        DateTime now = GetNowTime().ToLocalTime();
        DateTime date;

        // A date with no time parses as local midnight, so the start day is included and the end
        // day is excluded; an empty or unparseable date removes that bound.
        if (DateTime.TryParse(_ExteriorOrderDiscountStart, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out date) && now < date)
            return 0;

        if (DateTime.TryParse(_ExteriorOrderDiscountEnd, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out date) && now >= date)
            return 0;

        return _ExteriorOrderDiscount;
    }

    void RequestNTP(string host, int port, int timeout)
    {
        try
        {
            using (UdpClient udp = new UdpClient())
            {
                udp.Client.SendTimeout = timeout;
                udp.Client.ReceiveTimeout = timeout;
                udp.Connect(host, port);

                // LI 0, VN 4, Mode 3 (client).
                byte[] request = new byte[48];
                request[0] = 0x23;
                System.Diagnostics.Stopwatch roundTrip = System.Diagnostics.Stopwatch.StartNew();
                WriteTimestamp(request, 40, DateTime.UtcNow);
                udp.Send(request, request.Length);

                IPEndPoint remote = null;
                byte[] reply = udp.Receive(ref remote);
                roundTrip.Stop();

                // Mode 4 (server), stratum 1~15.
                if ((reply[0] & 0x07) != 4 || reply[1] == 0 || reply[1] > 15)
                    return;

                // Offsets 32 and 40 hold the server's receive and transmit timestamps.
                DateTime receive = ReadTimestamp(reply, 32);
                DateTime transmit = ReadTimestamp(reply, 40);

                // transmit + 왕복 지연 / 2.
                TimeSpan delay = roundTrip.Elapsed - (transmit - receive);
                // For example, a 100 ms round trip with the server holding the packet for 10 ms
                // leaves 90 ms of travel, so 45 ms is added; a negative delay adds nothing.
                DateTime now = transmit + TimeSpan.FromTicks(Math.Max(0L, delay.Ticks) / 2);

                lock (_Lock)
                {
                    _NTPTimeUtc = now;
                    _SinceNTP.Restart();
                    _IsInitNTP = true;
                }
            }
        }
        catch (Exception)
        {
            // 응답 없음: _RetryInterval 후 다시 묻는다.
        }
        finally
        {
            // The flag is cleared on success and on failure, which lets Update try again.
            lock (_Lock)
                _IsRequesting = false;
        }
    }

    static readonly DateTime _NTPEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    static void WriteTimestamp(byte[] buffer, int offset, DateTime utc)
    {
        ulong ticks = (ulong)(utc - _NTPEpoch).Ticks;
        // The upper 32 bits hold whole seconds and the lower 32 bits hold the fraction scaled to
        // 2^32, for example half a second becomes 0x80000000.
        ulong value = ((ticks / TimeSpan.TicksPerSecond) << 32) | ((ticks % TimeSpan.TicksPerSecond) * 0x100000000UL / TimeSpan.TicksPerSecond);

        // The bytes are written most significant first, in network byte order.
        for (int i = 7; i >= 0; i--)
        {
            buffer[offset + i] = (byte)(value & 0xFF);
            value >>= 8;
        }
    }

    static DateTime ReadTimestamp(byte[] buffer, int offset)
    {
        ulong value = 0;
        for (int i = 0; i < 8; i++)
            value = (value << 8) | buffer[offset + i];

        // This reverses WriteTimestamp: whole seconds become ticks, and the fraction is multiplied
        // by ticks per second and shifted down 32 bits.
        ulong ticks = (value >> 32) * TimeSpan.TicksPerSecond + ((value & 0xFFFFFFFFUL) * TimeSpan.TicksPerSecond >> 32);
        return _NTPEpoch.AddTicks((long)ticks);
    }
}
