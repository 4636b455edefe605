// Creates the four providers as an app does, over the stand-ins of stubs/, and prints a few configurations of each.
// dotnet run --project example -- <container.json> [languageCode]
using MiraLor.Partners;
using MiraLor.TagManager.Providers;
using OfficeSuite.TagManager.MsTagManager.Types;
using PDFEditorApp.TagManager;
using QuareFen.Core.Contracts;
using Stubs;
using Synchronizer.Apps.Common.TagManager;
using SynchronizerApp.TagManager;

// The container path is required: without it nothing is built, the usage line goes to standard
// error and the exit code is 2.
if (args.Length < 1)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- <container.json> [languageCode]");
    return 2;
}

string container = args[0];
// The optional second argument is the language code, with "en-US" when it is absent; the same code
// is passed to both help-center lookups below.
var language = new LanguageProvider(args.Length > 1 ? args[1] : "en-US");
// Each provider receives this factory instead of one tag manager, so every call to it creates a
// proxy over the same container path.
Func<Owned<ITagManagerProxy>> createTagManager = () => ContainerTagManager.Create(container);
// This is declared before the providers, so the using declarations dispose it after all of them
// when the program ends.
using var dispatcher = new ThreadDispatcher();
// DateTime.Today gives the local date with the time set to midnight.
var registries = new Registries(DateTime.Today);
var logger = new ConsoleLogger();

// This provider is built with winback off, no partner and production mode; the winback status is a
// delegate, so each call creates a new status.
using var mobiOffice = new MobiOfficeTagManagerConfigProvider(false, createTagManager, dispatcher, registries, language, logger,
    () => new WinbackStatus(false), new PartnerProvider(PartnerName.None), isProductionEnvironment: true);
// This provider is configured for a build that is not from the store, runs in production and is
// not the reader.
using var mobiPdf = new PdfExtraTagManagerConfigProvider(createTagManager, dispatcher, registries, language, logger,
    isMicrosoftStore: false, isProductionEnvironment: true, isReader: () => false);
using var sideLoadedDrive = new SideLoadingSynchronizerMTMConfigProvider(createTagManager, dispatcher, registries, language, logger, true);
// All four providers share one tag-manager factory, dispatcher, registries, language and logger.
using var storeDrive = new MicrosoftStoreSynchronizerMTMConfigProvider(createTagManager, dispatcher, registries, language, logger);

// Each block below prints values read from one provider, indented under that provider's heading.
Console.WriteLine("MobiOffice");
var officeTrial = mobiOffice.GetTrialConfig();
Console.WriteLine($"  trial: {officeTrial.IsTrialEnabled}, first shown after {officeTrial.FirstDisplayDelayInMinutes} min");
Console.WriteLine($"  in-apps: {string.Join(", ", mobiOffice.InApps())}");
Console.WriteLine($"  help center: {mobiOffice.GetHelpCenterConfig(language.Code).HelpCenterUrl}");
Console.WriteLine($"  download: {mobiOffice.GetOfficeSuite2021DownloadUrl()}");

Console.WriteLine("MobiPDF");
var pdfTrial = mobiPdf.GetTrialConfig();
var pdfInApps = mobiPdf.GetInAppsConfig();
Console.WriteLine($"  trial: {pdfTrial.IsTrialEnabled}, first shown after {pdfTrial.FirstDisplayDelayInMinutes} min");
Console.WriteLine($"  in-apps: {pdfInApps.InAppPremium}, {pdfInApps.InAppUltimate}, {pdfInApps.InAppOneOff}");
Console.WriteLine($"  help center: {mobiPdf.GetHelpCenterConfig(language.Code).HelpCenterUrl}");
Console.WriteLine($"  plans: {mobiPdf.GetPdfExtraPlansWhenDownloadOneOffUrl()}");
Console.WriteLine($"  download (business edition): {mobiPdf.GetOneOffDownloadUrl("business")}");

Console.WriteLine("MobiDrive (side-loaded)");
Console.WriteLine($"  trial: {sideLoadedDrive.IsTrialEnabled}");
Console.WriteLine($"  plans: {string.Join(", ", sideLoadedDrive.InApps())}");
Console.WriteLine($"  contact support: {sideLoadedDrive.GetContactSupportUrl()}");
Console.WriteLine($"  download: {sideLoadedDrive.GetOfficeSuiteDownloadUrl()}");

Console.WriteLine("MobiDrive (Microsoft Store)");
Console.WriteLine($"  plans: {string.Join(", ", storeDrive.InApps())}");
Console.WriteLine($"  featured: {storeDrive.GetFeaturedInApp()}");
Console.WriteLine($"  pricing: {storeDrive.GetMobiDrivePlansUrl()}");
// Exit code 0 means every block was printed.
return 0;
