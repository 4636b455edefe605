/*
 * Builds the four tag-manager config providers the tests use, each over a tag manager that
 * ContainerTagManager creates from a JSON container file in a new temporary directory. Write
 * serializes the variables, data layer and container version into that file, and tests call it
 * again mid-test to change what providers see. Each provider receives CreateTagManager as its
 * factory, so Created and Live count the tag managers opened and those not yet released. Dispose
 * releases the providers, newest first, then the dispatcher, and then deletes the directory.
 */
using System.Text.Json;
using MiraLor.Partners;
using MiraLor.TagManager.Providers;
using OfficeSuite.TagManager.MsTagManager.Types;
using PDFEditorApp.TagManager;
using QuareFen.Core.Contracts;
using QuareFen.Core.Contracts.Interfaces;
using Stubs;
using Synchronizer.Apps.Common.TagManager;
using SynchronizerApp.TagManager;

namespace Program.Tests;

/// <summary>
/// Creates the providers the way an app does: over a tag manager served from a temporary container file.
/// </summary>
internal sealed class Apps : IDisposable
{
    /// <summary>
    /// Null properties are left out of the JSON, so a null container version produces a file with
    /// no containerVersion key at all.
    /// </summary>
    private static readonly JsonSerializerOptions Json = new() { DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull };
    /// <summary>
    /// Each Apps instance gets its own newly created directory under the temp path, prefixed mtm-,
    /// so two instances never write to the same container file.
    /// </summary>
    private readonly string directory = Directory.CreateTempSubdirectory("mtm-").FullName;
    /// <summary>
    /// Dispose walks this list in order; Own inserts at the front, so later providers are released
    /// first and the dispatcher, added in the constructor, is released last.
    /// </summary>
    private readonly List<IDisposable> owned = [];

    /// <summary>
    /// The container must exist before any provider asks for a tag manager, so it is written here;
    /// the version defaults to 7, and null leaves it out.
    /// </summary>
    public Apps(object? variables = null, object? dataLayer = null, long? containerVersion = 7)
    {
        Write(variables, dataLayer, containerVersion);
        owned.Add(Dispatcher);
    }

    public ThreadDispatcher Dispatcher { get; } = new();

    public RecordingLogger Logger { get; } = new();

    /// <summary>Gets how many tag managers were created, and how many of them are not yet let go.</summary>
    public int Created { get; private set; }

    /// <summary>
    /// Goes up in CreateTagManager and down when the returned Owned wrapper is disposed; tests read
    /// it to check that a provider let go of its tag manager.
    /// </summary>
    public int Live { get; private set; }

    public string Path => System.IO.Path.Combine(directory, "container.json");

    /// <summary>
    /// Overwrites the whole container, and a missing variables or data layer is written as an empty
    /// object rather than null. Example: Write(new { abTestGroup = "B" }) writes containerVersion
    /// 7, variables {"abTestGroup":"B"} and dataLayer {}.
    /// </summary>
    public void Write(object? variables, object? dataLayer = null, long? containerVersion = 7) =>
        File.WriteAllText(Path, JsonSerializer.Serialize(new { containerVersion, variables = variables ?? new { }, dataLayer = dataLayer ?? new { } }, Json));

    /// <summary>
    /// Every factory passes the same CreateTagManager, Dispatcher and Logger, so all providers from
    /// one Apps share the container file and the error list; startup goes to Registries, and the
    /// tests use it as the first-start date.
    /// </summary>
    public MobiOfficeTagManagerConfigProvider MobiOffice(DateTime? startup = null, bool inWinback = false, PartnerName partner = PartnerName.None, string language = "en-US") =>
        Own(new MobiOfficeTagManagerConfigProvider(false, CreateTagManager, Dispatcher, new Registries(startup), new LanguageProvider(language), Logger,
            () => new WinbackStatus(inWinback), new PartnerProvider(partner), isProductionEnvironment: true));

    public PdfExtraTagManagerConfigProvider MobiPdf(bool isMicrosoftStore = false, bool isReader = false, string language = "en-US") =>
        Own(new PdfExtraTagManagerConfigProvider(CreateTagManager, Dispatcher, new Registries(null), new LanguageProvider(language), Logger,
            isMicrosoftStore, isProductionEnvironment: true, isReader: () => isReader));

    public SideLoadingSynchronizerMTMConfigProvider Drive(DateTime? startup = null, string language = "en-US") =>
        Own(new SideLoadingSynchronizerMTMConfigProvider(CreateTagManager, Dispatcher, new Registries(startup), new LanguageProvider(language), Logger, true));

    public MicrosoftStoreSynchronizerMTMConfigProvider StoreDrive(string language = "en-US") =>
        Own(new MicrosoftStoreSynchronizerMTMConfigProvider(CreateTagManager, Dispatcher, new Registries(null), new LanguageProvider(language), Logger));

    public void Dispose()
    {
        foreach (var disposable in owned)
            disposable.Dispose();

        Directory.Delete(directory, true);
    }

    /// <summary>
    /// Puts the provider at the front of owned and returns it unchanged, which lets each factory
    /// wrap its constructor call in one expression.
    /// </summary>
    private T Own<T>(T provider) where T : IDisposable
    {
        owned.Insert(0, provider);
        return provider;
    }

    /// <summary>
    /// Handed to providers instead of being called here, so Created stays 0 until a provider first
    /// needs its tag manager; the release action disposes the ContainerTagManager owner and then
    /// decrements Live.
    /// </summary>
    private Owned<ITagManagerProxy> CreateTagManager()
    {
        var owner = ContainerTagManager.Create(Path);
        Created++;
        Live++;
        return new Owned<ITagManagerProxy>(owner.Value, new Release(() => { owner.Dispose(); Live--; }));
    }

    /// <summary>
    /// Wraps a lambda as IDisposable for Owned and runs the action each time Dispose is called.
    /// </summary>
    private sealed class Release(Action action) : IDisposable
    {
        public void Dispose() => action();
    }
}

/// <summary>
/// Keeps only the exceptions passed to Error and drops the message; the lock covers Error being
/// called on another thread while a test polls Errors, as the failing-handler test does.
/// </summary>
internal sealed class RecordingLogger : ILogger
{
    public List<Exception> Errors { get; } = [];

    public void Error(string message, Exception exception)
    {
        lock (Errors)
            Errors.Add(exception);
    }
}
