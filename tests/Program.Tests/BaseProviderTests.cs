/*
 * Tests the behaviour all providers share: setup writes held back until the tag manager exists,
 * Changed raised on the dispatcher thread, disposal, boolean switches, the notification-mode
 * fallback, and the two notifiers that fire when the date changes. Each test creates its own Apps,
 * so no two tests share a container file, dispatcher or logger. The nested Clock shifts
 * DateTime.Now by an offset so a notifier can start a few hundred milliseconds before midnight,
 * and TimeEvents lets a test raise TimeChanged when it wants.
 */
using MiraLor.TagManager;
using PDFEditorApp.TagManager.Configurations;
using QuareFen.Core;
using QuareFen.Core.Timing;
using Xunit;

namespace Program.Tests;

public class BaseProviderTests
{
    /// <summary>
    /// Upper bound for awaiting an event, so a missing event fails the test with a timeout instead
    /// of hanging it.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    [Fact]
    public void SetupWritesMadeBeforeFirstUseWaitAndAreAppliedWhenTheTagManagerIsCreated()
    {
        using var apps = new Apps();
        var provider = apps.MobiOffice(startup: DateTime.Today.AddDays(-3));

        provider.UpdateReferrer("store");
        provider.UpdateCountryCode("BG");
        provider.UpdateAppMode(true);
        provider.UpdateIsBetaUser(false);
        provider.UpdateLanguage("de-DE");
        // The Update calls are held by the provider: no tag manager has been created yet, and the
        // first GetSetupVariables creates exactly one.
        Assert.Equal(0, apps.Created);

        var variables = provider.GetSetupVariables().ToDictionary();
        Assert.Equal(1, apps.Created);
        Assert.Equal("store", variables["referrer"]);
        Assert.Equal("BG", variables["country code"]);
        Assert.Equal("premium", variables["appMode"]);
        Assert.Equal("false", variables["is beta user"]);
        Assert.Equal("de-DE", variables["language"]);
        // UpdateAppMode(true) reads back as "premium", and a startup three days before today gives
        // daysSinceFirstStart "3".
        Assert.Equal("3", variables["daysSinceFirstStart"]);
        Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), variables["currentDate"]);
    }

    [Fact]
    public void OnlyMobiOfficeAndMobiPdfKeepTheCurrentDate()
    {
        using var apps = new Apps();
        Assert.Contains(apps.MobiPdf().GetSetupVariables(), variable => variable.Key == "currentDate");

        // Only the office and PDF providers add currentDate; the drive provider leaves it out, and
        // with no startup date its daysSinceFirstStart is "0".
        var drive = apps.Drive().GetSetupVariables().ToDictionary();
        Assert.DoesNotContain("currentDate", drive.Keys);
        Assert.Equal("0", drive["daysSinceFirstStart"]);
    }

    [Fact]
    public void AFirstStartupDateAheadOfTheClockLetsTheProviderStartAndRead()
    {
        using var apps = new Apps(new { someFlag = true });
        // A startup date 60 days ahead of the clock must neither stop the provider from being
        // built nor stop reads.
        var office = apps.MobiOffice(startup: DateTime.Today.AddDays(60));

        Assert.True(office.TryGetBool("someFlag", out bool flag) && flag);
    }

    [Fact]
    public void MtmSetupLeavesOutTheTrueAndFalseKeysAndCarriesTheContainerVersion()
    {
        // The data-layer keys "true" and "false" are expected to be dropped from the setup while
        // other keys such as platform pass through; FileName is null and version 42 is carried
        // over.
        using var apps = new Apps(dataLayer: new Dictionary<string, string> { ["true"] = "1", ["false"] = "0", ["platform"] = "windows" }, containerVersion: 42);
        var setup = apps.Drive().GetMtmSetupOrEmpty();

        Assert.Equal(42, setup.ContainerVersion);
        Assert.Null(setup.FileName);
        Assert.Equal("windows", setup.Variables["platform"]);
        Assert.Equal("0", setup.Variables["daysSinceFirstStart"]);
        Assert.DoesNotContain("true", setup.Variables.Keys);
        Assert.DoesNotContain("false", setup.Variables.Keys);

        // With containerVersion null the file has no version key, and the setup reports a null
        // version.
        using var unversioned = new Apps(containerVersion: null);
        Assert.Null(unversioned.Drive().GetMtmSetupOrEmpty().ContainerVersion);
    }

    [Fact]
    public async Task ATagManagerChangeIsRaisedOnTheDispatcherThread()
    {
        using var apps = new Apps(new { abTestGroup = "A" });
        var provider = apps.MobiOffice();
        Assert.Equal("A", provider.ABTestGroup);

        var raised = new TaskCompletionSource<bool>();
        // The handler records whether it runs on the dispatcher thread; rewriting the container
        // changes the tag manager's value, and the provider must report that change through
        // Dispatcher.
        provider.Changed += (_, _) => raised.TrySetResult(apps.Dispatcher.CheckAccess());
        apps.Write(new { abTestGroup = "B" });

        Assert.True(await raised.Task.WaitAsync(Wait));
        Assert.Equal("B", provider.ABTestGroup);
    }

    [Fact]
    public async Task ASetupWriteFromAnotherThreadRaisesChangedThroughTheDispatcher()
    {
        using var apps = new Apps();
        var provider = apps.MobiPdf();
        // Reading once makes the provider create its tag manager before the handler is attached.
        _ = provider.GetSetupVariables();

        var raised = new TaskCompletionSource<bool>();
        provider.Changed += (_, _) => raised.TrySetResult(apps.Dispatcher.CheckAccess());
        // Called from the test thread rather than the dispatcher, yet the handler must see
        // CheckAccess return true.
        provider.UpdateCountryCode("BG");

        Assert.True(await raised.Task.WaitAsync(Wait));
        Assert.Contains(new KeyValuePair<string, string>("country code", "BG"), provider.GetSetupVariables());
    }

    [Fact]
    public async Task ASetupWriteOnTheDispatcherThreadRaisesChangedBeforeItReturns()
    {
        using var apps = new Apps();
        var provider = apps.MobiOffice();
        _ = provider.GetSetupVariables();
        bool raisedBeforeReturn = false;

        // On the dispatcher thread the update raises Changed synchronously, so raised is already
        // true when UpdateLanguage returns.
        await apps.Dispatcher.InvokeAsync(() =>
        {
            bool raised = false;
            provider.Changed += (_, _) => raised = true;
            provider.UpdateLanguage("de-DE");
            raisedBeforeReturn = raised;
        }).WaitAsync(Wait);

        Assert.True(raisedBeforeReturn);
    }

    [Fact]
    public async Task AChangedHandlerThatFailsIsLoggedNotThrown()
    {
        using var apps = new Apps();
        var provider = apps.Drive();
        _ = provider.GetSetupVariables();
        // The throwing handler must not make UpdateLanguage throw.
        provider.Changed += (_, _) => throw new InvalidOperationException("handler");

        provider.UpdateLanguage("de-DE");

        // The error may be logged on another thread, so the loop polls up to 100 times at 100 ms,
        // about ten seconds; the logged exception wraps the handler's exception as its
        // InnerException.
        for (int i = 0; i < 100 && apps.Logger.Errors.Count == 0; i++)
            await Task.Delay(100);
        Assert.IsType<InvalidOperationException>(Assert.Single(apps.Logger.Errors).InnerException);
    }

    [Fact]
    public void DisposeLetsGoOfTheTagManager()
    {
        using var apps = new Apps();
        var provider = apps.MobiOffice();
        _ = provider.GetSetupVariables();
        // One tag manager has been created and not released; disposing the provider must release
        // it.
        Assert.Equal(1, apps.Live);

        provider.Dispose();
        Assert.Equal(0, apps.Live);

        // A provider disposed before first use never creates a tag manager, and any later read
        // throws ObjectDisposedException.
        var unused = apps.Drive();
        unused.Dispose();
        Assert.Throws<ObjectDisposedException>(() => unused.GetSetupVariables());
        Assert.Equal(0, apps.Live);
    }

    [Fact]
    public void SwitchesReadTheirKeys()
    {
        // ForcedReaderMode is present but false, so TryGetForcedReaderMode succeeds and returns
        // false; webPushEnabled true selects WebPush. In the empty container someFlag is missing
        // and diagnostic logs default to enabled.
        using var apps = new Apps(new { someFlag = true, ForcedReaderMode = false, webPushEnabled = true, sendDiagnosticsLogEnabled = false });
        var pdf = apps.MobiPdf();

        Assert.True(pdf.TryGetBool("someFlag", out bool flag) && flag);
        Assert.True(((IReaderModeConfigProvider)pdf).TryGetForcedReaderMode(out bool forced));
        Assert.False(forced);
        Assert.Equal(NotificationMode.WebPush, pdf.GetNotificationMode());
        Assert.False(pdf.IsSendDiagnosticLogsEnabled());

        using var empty = new Apps();
        var office = empty.MobiOffice();
        Assert.False(office.TryGetBool("someFlag", out _));
        Assert.True(office.IsSendDiagnosticLogsEnabled());
    }

    [Fact]
    public void NotificationModeFallsFromWebPushToSubscribeToRegister()
    {
        // With web push off, firebaseSubscribeEnabled decides between Subscribe and Register.
        using var subscribe = new Apps(new { webPushEnabled = false, firebaseSubscribeEnabled = true });
        Assert.Equal(NotificationMode.Subscribe, subscribe.Drive().GetNotificationMode());

        using var register = new Apps(new { webPushEnabled = false, firebaseSubscribeEnabled = false });
        Assert.Equal(NotificationMode.Register, register.Drive().GetNotificationMode());
    }

    [Fact]
    public async Task TheDateChangesAtMidnight()
    {
        // The clock starts 300 ms before tomorrow's midnight, so DateChanged is expected well
        // within Wait.
        var clock = new Clock(DateTime.Today.AddDays(1).AddMilliseconds(-300));
        using var notifier = new DateChangedNotifier(clock, new TimeEvents());
        var raised = new TaskCompletionSource();
        notifier.DateChanged += (_, _) => raised.TrySetResult();

        notifier.Start();

        await raised.Task.WaitAsync(Wait);
    }

    [Fact]
    public void TheDateChangesWhenTheClockIsSetToAnotherDayUntilDisposed()
    {
        var clock = new Clock(DateTime.Today.AddHours(12));
        var events = new TimeEvents();
        var notifier = new DateChangedNotifier(clock, events);
        int raised = 0;
        notifier.DateChanged += (_, _) => raised++;
        notifier.Start();

        // Raising TimeChanged while the clock still shows today does nothing; after Set moves the
        // clock a day on, one raise counts once; after Dispose, further raises are ignored.
        events.Raise();
        Assert.Equal(0, raised);

        clock.Set(DateTime.Today.AddDays(1).AddHours(12));
        events.Raise();
        Assert.Equal(1, raised);

        notifier.Dispose();
        clock.Set(DateTime.Today.AddDays(2).AddHours(12));
        events.Raise();
        Assert.Equal(1, raised);
    }

    [Fact]
    public async Task ADayPassesSinceTheStartDateAtMidnight()
    {
        var clock = new Clock(DateTime.Today.AddDays(1).AddMilliseconds(-300));
        // Start date two days ago at 15:00 with the clock 300 ms before midnight: TimePassed is
        // expected at that midnight, so the 15:00 time of day does not delay it.
        using var notifier = new DayPassedNotifier(DateTime.Today.AddDays(-2).AddHours(15), clock);
        var raised = new TaskCompletionSource();
        notifier.TimePassed += (_, _) => raised.TrySetResult();

        notifier.Start();

        await raised.Task.WaitAsync(Wait);
    }

    /// <summary>
    /// Stores only the offset from the real clock, so time keeps advancing from the point that was
    /// set; Set recomputes the offset.
    /// </summary>
    private sealed class Clock : DateTimeProvider
    {
        private TimeSpan offset;

        public Clock(DateTime now) => Set(now);

        public override DateTime Now => DateTime.Now + offset;

        public void Set(DateTime now) => offset = now - DateTime.Now;
    }

    /// <summary>
    /// Replaces the system time-change source so a test can raise TimeChanged directly.
    /// </summary>
    private sealed class TimeEvents : ISystemEvents
    {
        public event EventHandler? TimeChanged;

        public void Raise() => TimeChanged?.Invoke(this, EventArgs.Empty);
    }
}
