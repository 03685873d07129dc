/*
 * Points NTP_Manager at a local SNTP responder and checks that, within the frames allowed, it
 * becomes initialised, registers itself as the singleton, asks exactly once and reports a time
 * within a second of the machine clock.
 */
using System;
using System.Threading;
using UnityEngine;
using Xunit;

public class NtpManagerTests
{
    [Fact]
    public void NtpManager_PointedAtTheLocalResponder_InitsWithItsTime()
    {
        EngineHost.Reset();
        NTP_Manager._NTP_Manager = null;

        using (SntpResponder responder = SntpResponder.Start())
        {
            NTP_Manager ntp = new GameObject("NTP_Manager").AddComponent<NTP_Manager>();
            ntp._NTPHost = "127.0.0.1";
            ntp._NTPPort = responder.Port;

            Assert.False(ntp.IsInitNTP());
            // At most 300 frames, each followed by 10 ms of sleep, so roughly three seconds for
            // the reply to come back.
            for (int i = 0; i < 300 && ntp.IsInitNTP() == false; i++)
            {
                EngineHost.Step();
                Thread.Sleep(10);
            }

            Assert.True(ntp.IsInitNTP());
            Assert.Same(ntp, NTP_Manager._NTP_Manager);
            Assert.Equal(1, responder.AnsweredCount);
            Assert.InRange((ntp.GetNowTime() - DateTime.UtcNow).TotalMilliseconds, -1000, 1000);
        }
    }
}
