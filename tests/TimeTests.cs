/*
 * Checks GameManager's timing helpers: DelayAction, run by pumping engine frames; the handheld
 * loading indicator; and getUTCDateTime, first against a chronyd started on loopback and then with
 * it stopped.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class TimeTests : GameTest
{
    [Fact]
    public void DelayActionRunsAfterTheDelayAndNotBefore()
    {
        Stopwatch watch = Stopwatch.StartNew();
        bool done = false;
        gameManager.DelayAction(0.5f, () => done = true);
        RunUntil(() => done, 5);
        Assert.True(done);
        // The callback must run, and not before 0.5 s have passed.
        Assert.True(watch.Elapsed.TotalSeconds >= 0.5);
    }

    [Fact]
    public void LoadingIndicatorShowsThenHides()
    {
        gameManager.startLoadingIndicator();
        Assert.True(Handheld.isActivityIndicatorShown);
        gameManager.stopLoadingIndicator();
        Assert.False(Handheld.isActivityIndicatorShown);
    }

    [Fact]
    public void UTCDateTimeComesFromTheNTPServerAndIsNullWithoutOne()
    {
        gameManager.ntpServer = "127.0.0.1";
        Process chronyd = Process.Start("chronyd", "-d -x -f " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "chrony.conf"));
        try
        {
            DateTime? utc = RequestUTCDateTime();
            // The reply must fall within 5 s of the local clock.
            Assert.InRange(utc.Value, DateTime.UtcNow.AddSeconds(-5), DateTime.UtcNow.AddSeconds(5));
        }
        finally
        {
            chronyd.Kill();
            chronyd.WaitForExit();
        }
        // With chronyd gone, the callback still runs, but with null.
        Assert.Null(RequestUTCDateTime());
    }

    DateTime? RequestUTCDateTime()
    {
        bool called = false;
        DateTime? result = null;
        gameManager.getUTCDateTime(dateTime =>
        {
            called = true;
            result = dateTime;
        });
        // Pumps frames for up to 15 s, and the assert turns a callback that never comes into a
        // failure rather than a hang.
        RunUntil(() => called, 15);
        Assert.True(called);
        return result;
    }
}
