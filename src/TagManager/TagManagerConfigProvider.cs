/*
 * Supplies remote tag-manager settings to the app and turns them into typed configuration objects,
 * each with a fallback default. The proxy behind MsTagManager is created lazily on first access
 * through the injected factory. Setup variables written before that moment are buffered in
 * pendingWrites and replayed onto the new proxy; later writes go straight to the proxy and raise
 * Changed. Two optional notifiers refresh the currentDate and daysSinceFirstStart variables over
 * time. Change notifications, from the proxy or from local writes, are raised on the dispatcher
 * thread. The protected Get…OrDefault readers are building blocks for derived providers and mostly
 * use all-or-nothing key checks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using QuareFen;
using QuareFen.Configurations;
using QuareFen.Core;
using QuareFen.Core.Contracts;
using QuareFen.Core.Contracts.Interfaces;
using QuareFen.Core.Timing;
using QuareFen.Extensions;
using QuareFen.Logging;
using QuareFen.TagManager.Configurations;
using QuareFen.Utils;
using MiraLor.Cloud;
using MiraLor.TagManager.Providers.ActivationNotifications;
using MiraLor.TagManager.Providers.HelpCenter;
using MiraLor.TagManager.Providers.QuickInvoice;
using MiraLor.TagManager.Providers.Welcome;
using MiraLor.Utils.FilesConversion;
using OfficeSuite.TagManager;
using OfficeSuite.TagManager.AppLinks;
using OfficeSuite.TagManager.Collaboration;
using OfficeSuite.TagManager.FallbackPromo;
using OfficeSuite.TagManager.GoogleAnalytics;
using OfficeSuite.TagManager.GoPremium;
using OfficeSuite.TagManager.HappyFlow;
using OfficeSuite.TagManager.MsiMigration;
using OfficeSuite.TagManager.MsTagManager.Types;
using OfficeSuite.TagManager.RateUs;
using OfficeSuite.TagManager.Save;
using OfficeSuite.TagManager.StartupLogin;
using OfficeSuite.TagManager.SurveyDuringUsage;
using OfficeSuite.TagManager.Trial;
using OfficeSuite.TagManager.UserResearch;
using OfficeSuite.TagManager.ViewMode;

namespace MiraLor.TagManager.Providers
{
    public abstract class TagManagerConfigProvider : ITagManagerBoolProvider, IChangeable, IDisposable, ITagManagerSetup, IMtmSetupProvider, HelpCenter.ISendDiagnosticLogsConfigProvider
    {
        protected const string IsHighlightedConfigParamName = "isHighlighted";

        protected const string IsSelectedConfigParamName = "isSelected";

        protected const string DiscountCodeConfigParamName = "discountCode";

        protected readonly IDispatcher dispatcher;

        private readonly Func<Owned<ITagManagerProxy>> createMsTagManager;

        protected readonly IQuarefenRegistries registries;

        protected readonly IFourLetterLanguageProvider languageProvider;

        private readonly ILogger logger;

        private readonly bool updateCurrentDate;

        private readonly DateChangedNotifier? dateChangedNotifier;

        private readonly DayPassedNotifier? dayPassedNotifier;

        /// <summary>
        /// Lock-free fast path: Volatile.Read pairs with the Volatile.Write at the end of
        /// CreateTagManager, so a reader that sees a non-null proxy also sees its finished setup; a
        /// null value sends the caller into CreateTagManager, which takes initGate.
        /// </summary>
        protected ITagManagerProxy MsTagManager => Volatile.Read(ref tagManager)
            ?? CreateTagManager();

        /// <summary>
        /// Guards creation of the proxy together with pendingWrites, ownedTagManager and disposed,
        /// so that buffering, creation and disposal cannot interleave.
        /// </summary>
        private readonly object initGate = new();

        /// <summary>
        /// Non-null exactly until a proxy has been created and published, so it also acts as the
        /// "not created yet" flag checked by UpdateSetupVariable; a later write to the same key
        /// replaces the buffered value, so only the last value per key is replayed.
        /// </summary>
        private Dictionary<string, string>? pendingWrites = [];
        /// <summary>
        /// Ownership wrapper for the proxy; Dispose releases it, while tagManager holds its Value
        /// for lock-free reads.
        /// </summary>
        private Owned<ITagManagerProxy>? ownedTagManager;
        private ITagManagerProxy? tagManager;
        private bool disposed;

        /// <summary>
        /// Every reference argument is checked for null before any notifier starts, so a bad
        /// argument throws before event handlers are attached.
        /// </summary>
        public TagManagerConfigProvider(
            Func<Owned<ITagManagerProxy>> createMsTagManager,
            IDispatcher dispatcher,
            IQuarefenRegistries registries,
            IFourLetterLanguageProvider languageProvider,
            ILogger logger,
            bool updateCurrentDate)
        {
            this.createMsTagManager = createMsTagManager
                ?? throw new ArgumentNullException(nameof(createMsTagManager));

            this.registries = registries
                ?? throw new ArgumentNullException(nameof(registries));

            this.languageProvider = languageProvider
                ?? throw new ArgumentNullException(nameof(languageProvider));

            this.logger = logger
                ?? throw new ArgumentNullException(nameof(logger));

            this.updateCurrentDate = updateCurrentDate;

            this.dispatcher = dispatcher
                ?? throw new ArgumentNullException(nameof(dispatcher));

            // The date notifier starts only when updateCurrentDate is true; CreateTagManager uses
            // the same flag to decide whether to seed currentDate.
            if (this.updateCurrentDate)
            {
                this.dateChangedNotifier = new DateChangedNotifier(new DateTimeProvider(),
                    new SystemEventsWrapper());
                this.dateChangedNotifier.DateChanged += this.CurrentDateChanged;
                this.dateChangedNotifier.Start();
            }

            // Without a stored startup date no day-passed notifier exists, so daysSinceFirstStart
            // is set only at creation and never refreshed.
            if (this.registries.TryReadStartupDate(out var startupDate))
            {
                this.dayPassedNotifier = new DayPassedNotifier(startupDate, new DateTimeProvider());
                this.dayPassedNotifier.TimePassed += this.DayPassedNotifierTimePassed;
                this.dayPassedNotifier.Start();
            }
        }

        public event EventHandler? Changed;

        /// <summary>
        /// Standard dispose pattern; the virtual overload lets derived providers release their own
        /// resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Touching MsTagManager here forces the proxy to be created if it has not been yet, so
        /// buffered setup variables are already applied to the returned values.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> GetSetupVariables()
        {
            return this.MsTagManager.GetDataLayerVariables();
        }

        public bool TryGetBool(string key, out bool value)
        {
            return this.MsTagManager.TryGetBool(key, out value);
        }

        /// <summary>
        /// Both flags are read from the one object Snapshot returns; web push wins over subscribe,
        /// and Register is the result when neither flag is present and true.
        /// </summary>
        public NotificationMode GetNotificationMode()
        {
            var tagManager = this.MsTagManager.Snapshot();
            if (tagManager.TryGetBool("webPushEnabled", out bool webPush) && webPush)
                return NotificationMode.WebPush;
            if (tagManager.TryGetBool("firebaseSubscribeEnabled", out bool subscribe) && subscribe)
                return NotificationMode.Subscribe;
            return NotificationMode.Register;
        }

        /// <summary>
        /// Like the other Update methods, this goes through UpdateSetupVariable, so before the
        /// proxy exists the value is only buffered and no Changed event is raised.
        /// </summary>
        public void UpdateCountryCode(string countryCode)
        {
            this.UpdateSetupVariable("country code", countryCode);
        }

        public void UpdateReferrer(string referrer)
        {
            this.UpdateSetupVariable("referrer", referrer);
        }

        /// <summary>
        /// The stored string comes from SetupVariables rather than the raw bool, so the data-layer
        /// value matches what that helper defines.
        /// </summary>
        public void UpdateAppMode(bool isPremiumUser)
        {
            this.UpdateSetupVariable("appMode", SetupVariables.GetAppModeVariableValue(isPremiumUser));
        }

        public void UpdateIsBetaUser(bool isBetaUser)
        {
            this.UpdateSetupVariable("is beta user", SetupVariables.GetIsBetaUserVariableValue(isBetaUser));
        }

        public void UpdateLanguage(string language)
        {
            this.UpdateSetupVariable("language", language);
        }

        /// <summary>
        /// Changed is always raised on the dispatcher thread: directly when already on it,
        /// otherwise queued with InvokeAsync, whose task is handed to Forget with the logger
        /// instead of awaited. The handler list is read only when the invocation runs.
        /// </summary>
        protected void OnConfigChanged()
        {
            if (this.dispatcher.CheckAccess())
            {
                this.Changed?.Invoke(this, EventArgs.Empty);
                return;
            }

            this.dispatcher.InvokeAsync(() =>
                {
                    this.Changed?.Invoke(this, EventArgs.Empty);
                }).Forget(this.logger);
        }

        /// <summary>
        /// The disposed flag and the proxy reference are swapped under initGate, so a concurrent
        /// CreateTagManager either finishes first or sees disposed and throws
        /// ObjectDisposedException; the proxy itself is disposed outside the lock.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
                return;

            if (disposing)
            {
                Owned<ITagManagerProxy>? ownedTagManager;
                lock (this.initGate)
                {
                    this.disposed = true;
                    ownedTagManager = this.ownedTagManager;
                    this.ownedTagManager = null;
                }

                if (ownedTagManager is { } owned)
                {
                    // Unsubscribing before disposal keeps a late Changed from the proxy from
                    // reaching this provider.
                    owned.Value.Changed -= this.MsTagManager_Changed;
                    owned.Dispose();
                }

                this.dateChangedNotifier?.Dispose();
                this.dayPassedNotifier?.Dispose();
            }

            this.disposed = true;
        }

        /// <summary>
        /// Hook for derived providers, called under initGate on the freshly created proxy before
        /// buffered writes are replayed and before it is published.
        /// </summary>
        protected virtual void OnTagManagerInitialize(ITagManagerProxy tagManagerProxy)
        {
        }

        /// <summary>
        /// The factory runs before the lock is taken, so two threads may each build a proxy; the
        /// one that finds tagManager already set disposes its own and returns the existing one.
        /// </summary>
        private ITagManagerProxy CreateTagManager()
        {
            Owned<ITagManagerProxy> owned = this.createMsTagManager();
            lock (this.initGate)
            {
                if (this.disposed)
                {
                    owned.Dispose();
                    throw new ObjectDisposedException(nameof(TagManagerConfigProvider));
                }

                var existing = this.tagManager;
                if (existing is not null)
                {
                    owned.Dispose();
                    return existing;
                }

                // Setup order: derived initialization, replay of buffered writes, currentDate if
                // enabled, daysSinceFirstStart, then the Changed subscription. Any exception
                // disposes the new proxy and rethrows, leaving pendingWrites intact so a later
                // access can try again.
                var created = owned.Value;

                try
                {
                    this.OnTagManagerInitialize(created);

                    foreach (var pending in this.pendingWrites!)
                    {
                        created.UpdateDataLayerVariable(pending.Key, pending.Value);
                    }

                    if (this.updateCurrentDate)
                    {
                        // Written directly to the new proxy rather than through
                        // UpdateSetupVariable, because pendingWrites is still non-null here and
                        // the value would only land in a buffer that is about to be dropped.
                        this.UpdateCurrentDateVariable(created);
                    }
                    this.UpdateDaysSinceFirstStartVariable(created);

                    created.Changed += this.MsTagManager_Changed;
                }
                catch
                {
                    owned.Dispose();
                    throw;
                }

                // The buffer is cleared and the proxy published only after every setup step
                // succeeded; the Volatile.Write comes last so lock-free readers never see a
                // half-initialized proxy.
                this.pendingWrites = null;
                this.ownedTagManager = owned;
                Volatile.Write(ref this.tagManager, created);
                return created;
            }
        }

        /// <summary>
        /// Only the presence of enableViewMode decides between a built configuration and the
        /// default; the three sign-in flags are optional and use whatever TryGetBool writes when a
        /// key is missing.
        /// </summary>
        protected ViewModeConfiguration GetViewModeConfigOrDefault(ITagManagerReader tagManager, bool enableViewModeInDebug)
        {
            ViewModeConfiguration viewModeConfiguration;

            if (tagManager.TryGetBool("enableViewMode", out bool enableViewMode))
            {
                _ = tagManager.TryGetBool("signInToEdit", out bool isSignInToEdit);
                _ = tagManager.TryGetBool("isSignInToEditDialogEnabled", out bool isSignInToEditDialogEnabled);
                _ = tagManager.TryGetBool("isSignInToEditImprovementsEnabled", out bool isSignInToEditImprovementsEnabled);
                viewModeConfiguration = new ViewModeConfiguration(
                    enableViewMode,
                    isSignInToEdit,
                    isSignInToEditDialogEnabled,
                    isSignInToEditImprovementsEnabled);
            }
            else
            {
                viewModeConfiguration = ViewModeConfiguration.Default;
            }

            return viewModeConfiguration;
        }

        /// <summary>
        /// The success result is discarded, so a missing key yields whatever TryGetBool writes to
        /// its out value.
        /// </summary>
        protected SaveConfiguration GetSaveConfigOrDefault()
        {
            _ = this.MsTagManager.TryGetBool("IsSaveWithWatermarkEnabled", out bool isSaveWithWatermarkEnabled);
            return new SaveConfiguration(isSaveWithWatermarkEnabled);
        }

        /// <summary>
        /// Both showOnboarding and isOnboardingClosable must be present to leave the default;
        /// showPaywallActivate is optional and becomes false when missing.
        /// </summary>
        protected OnboardingConfiguration GetOnboardingConfigOrDefault(ITagManagerReader tagManager)
        {
            OnboardingConfiguration onboardingConfiguration;

            if (tagManager.TryGetBool("showOnboarding", out bool showOnboarding)
                && tagManager.TryGetBool("isOnboardingClosable", out bool isOnboardingClosable))
            {
                if (!tagManager.TryGetBool("showPaywallActivate", out bool showsActivate))
                {
                    showsActivate = false;
                }

                onboardingConfiguration = new OnboardingConfiguration(showOnboarding, isOnboardingClosable, showsActivate);
            }
            else
            {
                onboardingConfiguration = OnboardingConfiguration.Default;
            }

            return onboardingConfiguration;
        }

        /// <summary>
        /// A missing abTestGroup gives an empty string, not null.
        /// </summary>
        protected string GetMsTagManagerAbTestGroupOrDefault()
        {
            if (this.MsTagManager.TryGetString("abTestGroup", out string value))
                return value;
            else
                return string.Empty;
        }

        protected bool GetMsTagManagerUseOldMonetizationImagesOrDefault()
        {
            if (this.MsTagManager.TryGetBool("UseOldMonetizationImages", out bool value))
                return value;
            else
                return false;
        }

        /// <summary>
        /// The stored value is trimmed and must pass the HTTP URL check; otherwise the result is an
        /// empty string.
        /// </summary>
        protected string GetWhatIsNewUrlOrDefault()
        {
            if (this.TryGetHttpUrl(this.MsTagManager, "whatIsNewUrl", out var url))
                return url;

            return string.Empty;
        }

        /// <summary>
        /// Both keys are needed: a present flag with a missing or invalid URL returns the default,
        /// while a valid URL with the flag false still builds a configuration that is disabled.
        /// </summary>
        protected QuickInvoiceConfiguration GetQuickInvoiceConfigurationOrDefault(ITagManagerReader tagManager)
        {
            if (tagManager.TryGetBool("quickInvoicePromoIsEnabled", out bool isEnabled) &&
                this.TryGetHttpUrl(tagManager, "quickInvoicePromoUrl", out string promoUrl))
            {
                return new QuickInvoiceConfiguration(isEnabled, promoUrl);
            }

            return QuickInvoiceConfiguration.Default;
        }

        /// <summary>
        /// Unlike most readers here, each key overrides one property of the default on its own; for
        /// example, only disableWelcomeDialogClose set to true gives IsClosable false with
        /// ShowsActivate left at its default.
        /// </summary>
        protected WelcomeDialogConfiguration GetWelcomeDialogConfigurationOrDefault(ITagManagerReader tagManager)
        {
            var config = WelcomeDialogConfiguration.Default;

            if (tagManager.TryGetBool("disableWelcomeDialogClose", out bool disableWelcomeDialogClose))
            {
                config = config with { IsClosable = !disableWelcomeDialogClose };
            }

            if (tagManager.TryGetBool("showPaywallActivate", out bool showPaywallActivate))
            {
                config = config with { ShowsActivate = showPaywallActivate };
            }

            return config;
        }

        /// <summary>
        /// All four keys must be present and fallbackInApp must contain a non-whitespace character;
        /// any gap returns the caller's default unchanged.
        /// </summary>
        protected FallbackOfferConfiguration GetFallbackOfferConfigurationOrDefault(ITagManagerReader tagManager, FallbackOfferConfiguration defaultConfig)
        {
            if (tagManager.TryGetBool("isFallbackOfferEnabled", out bool isEnabled) &&
                tagManager.TryGetInt("installedDateThreshold", out int installedDateThresholdInDays) &&
                tagManager.TryGetInt("lastSeenDateThreshold", out int lastSeenDateThresholdInDays) &&
                tagManager.TryGetString("fallbackInApp", out string fallbackInApp) &&
                !string.IsNullOrWhiteSpace(fallbackInApp))
            {
                return new FallbackOfferConfiguration(
                    isEnabled: isEnabled, 
                    installedDateThresholdInDays: installedDateThresholdInDays, 
                    lastSeenDateThresholdInDays: lastSeenDateThresholdInDays,
                    fallbackFeature: fallbackInApp);
            }

            return defaultConfig;
        }

        /// <summary>
        /// cartUrl and cartRedirect are both required; cartUrlForPlanUpgrade is optional and falls
        /// back to cartUrl. The language code comes from the provider in both branches.
        /// </summary>
        protected InAppCartLinksConfig GetCartLinksConfigOrDefault(ITagManagerReader tagManager)
        {
            if (tagManager.TryGetString("cartUrl", out var cartUrl) &&
                tagManager.TryGetString("cartRedirect", out var redirectPath))
            {
                var cartUrlForPlanUpgrade = tagManager.TryGetString("cartUrlForPlanUpgrade", out var planUpgradeUrl)
                    ? planUpgradeUrl
                    : cartUrl;

                return new InAppCartLinksConfig(
                    cartUrl: cartUrl,
                    cartUrlForPlanUpgrade: cartUrlForPlanUpgrade,
                    redirectPath: redirectPath,
                    languageCode: this.languageProvider.Code);
            }

            return InAppCartLinksConfig.GetDefault(this.languageProvider.Code);
        }

        /// <summary>
        /// Three outcomes: with webCartUrl, the remote URLs are used with the trimmed remote
        /// version or, if blank or missing, the default's version; without a URL but with a version
        /// such as " 2 ", default URLs with version "2"; with neither, the plain default.
        /// </summary>
        protected WebCartLinksConfig GetWebCartLinksConfigOrDefault(ITagManagerReader tagManager)
        {
            var languageCode = this.languageProvider.Code;
            var defaultConfig = WebCartLinksConfig.GetDefault(languageCode);
            var hasRemoteCartVersion = tagManager.TryGetString("webCartVersion", out var remoteCartVersionValue)
                && !string.IsNullOrWhiteSpace(remoteCartVersionValue);
            var cartVersion = hasRemoteCartVersion
                ? remoteCartVersionValue!.Trim()
                : null;

            if (tagManager.TryGetString("webCartUrl", out var cartUrl))
            {
                var cartUrlForPlanUpgrade = tagManager.TryGetString("webCartUrlForPlanUpgrade", out var planUpgradeUrl)
                    ? planUpgradeUrl
                    : cartUrl;

                return new WebCartLinksConfig(
                    cartUrl: cartUrl,
                    cartUrlForPlanUpgrade: cartUrlForPlanUpgrade,
                    languageCode: languageCode,
                    cartVersion: cartVersion ?? defaultConfig.CartVersion);
            }

            if (cartVersion is not null)
            {
                // Remote version set but no URL: use local default URLs with the remote cart version
                return WebCartLinksConfig.GetDefault(languageCode, cartVersion);
            }

            return defaultConfig;
        }

        /// <summary>
        /// Both the flag and the first-display delay in minutes must be present; otherwise the
        /// caller's default is returned.
        /// </summary>
        protected TrialConfiguration GetTrialConfigurationOrDefault(ITagManagerReader tagManager, TrialConfiguration defaultConfiguration)
        {
            if (tagManager.TryGetBool("trialIsEnabled_TrueOrFalse", out bool isEnabled) &&
                tagManager.TryGetInt("trialStartFirstDisplay_MinutesAfterStartUp", out int firstDisplayDelayInMinutes))
            {
                return new TrialConfiguration(isEnabled, firstDisplayDelayInMinutes);
            }

            return defaultConfiguration;
        }

        /// <summary>
        /// All three keys are required; the frequency is in minutes and no range check is applied
        /// to either number.
        /// </summary>
        protected GoPremiumConfiguration GetGoPremiumConfigurationOrDefault(ITagManagerReader tagManager, GoPremiumConfiguration defaultConfiguration)
        {
            if (tagManager.TryGetBool("goPremiumDisplayDialogVariable", out bool isEnabled) &&
                tagManager.TryGetInt("goPremiumFrequencyVariable_InMinutes", out int goPremiumFrequencyInMinutes) &&
                tagManager.TryGetInt("goPremiumViewsVariable", out int goPremiumViews))
            {
                return new GoPremiumConfiguration(isEnabled, goPremiumFrequencyInMinutes, goPremiumViews);
            }

            return defaultConfiguration;
        }

        /// <summary>
        /// All nine keys must be present and parse, with the counts read as unsigned values; any
        /// missing key returns the caller's default.
        /// </summary>
        protected SurveyDuringUsageConfiguration GetSurveyDuringUsageConfigurationOrDefault(ITagManagerReader tagManager, SurveyDuringUsageConfiguration defaultConfiguration)
        {
            if (tagManager.TryGetBool("surveyDuringUsageIsEnabled", out bool isEnabled) &&
                tagManager.TryGetUInt("surveyDuringUsageMinNumberOfLaunches", out uint minLaunchesCount) &&
                tagManager.TryGetUInt("surveyDuringUsageMinNumberOfDaysSinceFirstLaunch", out uint minDaysSinceFirstLaunchCount) &&
                tagManager.TryGetString("surveyDuringUsagePremiumLink", out string premiumLink) &&
                tagManager.TryGetString("surveyDuringUsageFreeLink", out string freeLink) &&
                tagManager.TryGetUInt("surveyDuringUsageMaxCloseClickCount", out uint maxCloseClickCount) &&
                tagManager.TryGetUInt("surveyDuringUsageCloseClickTimeoutInDays", out uint closeClickTimeoutInDays) &&
                tagManager.TryGetUInt("surveyDuringUsageVersion", out uint version) &&
                tagManager.TryGetBool("surveyDuringUsageForceSurvey", out bool forceSurvey))
            {
                return new SurveyDuringUsageConfiguration(isEnabled, minLaunchesCount, minDaysSinceFirstLaunchCount, premiumLink, freeLink, maxCloseClickCount, closeClickTimeoutInDays, version, forceSurvey);
            }

            return defaultConfiguration;
        }

        /// <summary>
        /// Matching ignores case; a missing key or any value other than the two recognized names
        /// gives the same member the first comparison returns.
        /// </summary>
        protected ReviewProvider GetReviewProvider(ITagManagerReader tagManager)
        {
            if (tagManager.TryGetString("rateUsReviewProvider", out string? providerValue))
            {
                if (string.Equals(providerValue, "G2", StringComparison.OrdinalIgnoreCase))
                    return ReviewProvider.G2;
                else if (string.Equals(providerValue, "Trustpilot", StringComparison.OrdinalIgnoreCase))
                    return ReviewProvider.Trustpilot;
            }

            return ReviewProvider.G2;
        }

        /// <summary>
        /// Unlike the all-or-nothing readers, this always builds a configuration and reports
        /// usability through isValid. Missing do-not-show day counts become -1, while the other
        /// counters use whatever TryGetInt writes on a miss.
        /// </summary>
        protected RateUsConfiguration GetHappyFlowRateUsConfigurationOrDefault(RateUsConfiguration defaultConfiguration)
        {
            var tagManager = this.MsTagManager.Snapshot();

            _ = tagManager.TryGetString("rateUsNegativeUrl", out string? negativeRateUrl);
            _ = tagManager.TryGetString("rateUsPositiveAnonymousUrl", out string? anonymousPositiveRateUrl);
            _ = tagManager.TryGetString("rateUsNegativeUrlWpf", out string? negativeRateUrlWpf);
            _ = tagManager.TryGetString("rateUsNegativeUrlUwp", out string? negativeRateUrlUwp);
            _ = tagManager.TryGetString("rateUsNegativeUrlAmazon", out string? negativeRateUrlAmazon);
            _ = tagManager.TryGetString("rateUsPositiveAnonymousUrlWpf", out string? anonymousPositiveRateUrlWpf);
            var noShowCountDaysAfterClose = tagManager.TryGetInt("doNotShowAfterCloseDays", out var daysAfterClose) ? daysAfterClose : -1;
            var noShowCountDaysAfterPositiveRate = tagManager.TryGetInt("doNotShowAfterPositiveRateDays", out var daysAfterPositiveRate) ? daysAfterPositiveRate : -1;
            var noShowCountDaysAfterNegativeRate = tagManager.TryGetInt("doNotShowAfterNegativeRateDays", out var daysAfterNegativeRate) ? daysAfterNegativeRate : -1;
            _ = tagManager.TryGetInt("showAfterSavedDocumentsCount", out int showAfterSavedDocumentsCount);
            _ = tagManager.TryGetInt("showAfterOpenedDocumentsCount", out int showAfterOpenedDocumentsCount);
            _ = tagManager.TryGetInt("showAfterOpenedDocumentInactivitySeconds", out int showAfterOpenedDocumentInactivitySeconds);

            var isEnabled = tagManager.TryGetBool("rateUsIsEnabled", out bool isRateUsEnabled)
                && isRateUsEnabled;
            // Free stays only when rateUsCustomerType is missing; a failed parse leaves what
            // Enum.TryParse writes. IsDefined rejects numeric strings that parse to undefined
            // values. In those cases isValid is false anyway.
            var customerType = CustomerType.Free;
            var customerTypeValid = tagManager.TryGetString("rateUsCustomerType", out var customerTypeValue)
                && Enum.TryParse(customerTypeValue, true, out customerType)
                && Enum.IsDefined(typeof(CustomerType), customerType);
            // Validity needs the flag present and true, a known customer type, delayDays of at
            // least 0, and product launches and survey version both above 0; for example delayDays
            // -1 makes isValid false.
            var delayDaysValid = tagManager.TryGetInt("rateUsDelayDays", out var delayDays)
                && delayDays >= 0;
            var productLaunchesValid = tagManager.TryGetInt("rateUsProductLaunches", out var productLaunches)
                && productLaunches > 0;
            var surveyVersionValid = tagManager.TryGetInt("rateUsSurveyVersion", out var surveyVersion)
                && surveyVersion > 0;

            var isValid = isEnabled
                && customerTypeValid
                && delayDaysValid
                && productLaunchesValid
                && surveyVersionValid;
            // Comparing with the default's provider decides whether the default's anonymous
            // positive URLs may be used as fallbacks; with a different provider the fallback
            // becomes an empty string instead.
            var reviewProvider = this.GetReviewProvider(tagManager);
            var isDefaultReviewProvider = reviewProvider == defaultConfiguration.ReviewProvider;

            var rateUsPositiveAnonymousUrlValue = GetHttpUrlOrDefault(
                anonymousPositiveRateUrl,
                isDefaultReviewProvider ? defaultConfiguration.RateUsPositiveAnonymousUrl : string.Empty);
            // Fallback chain: the WPF-specific remote URL, then the general remote anonymous URL,
            // then the default WPF URL or empty. Each step must be a valid HTTP URL to be taken.
            var rateUsPositiveAnonymousUrlWpfValue = GetHttpUrlOrDefault(
                anonymousPositiveRateUrlWpf,
                GetHttpUrlOrDefault(
                    anonymousPositiveRateUrl,
                    isDefaultReviewProvider ? defaultConfiguration.RateUsPositiveAnonymousUrlWpf : string.Empty));
            // Only the UWP-specific remote URL and the default UWP URL are checked here, not the
            // general negative URL used in the fallback chain below.
            var hasValidUwpRateUsLink = HttpUrlHelper.IsValidHttpUrl(negativeRateUrlUwp)
                || HttpUrlHelper.IsValidHttpUrl(defaultConfiguration.RateUsNegativeUrlUwp);
            var hasValidAmazonRateUsLink = HttpUrlHelper.IsValidHttpUrl(negativeRateUrlAmazon)
                || HttpUrlHelper.IsValidHttpUrl(defaultConfiguration.RateUsNegativeUrlAmazon);

            var configuration = new RateUsConfiguration(
                isValid,
                customerType,
                surveyVersion,
                delayDays,
                GetHttpUrlOrDefault(negativeRateUrl, defaultConfiguration.RateUsNegativeUrl),
                reviewProvider,
                rateUsPositiveAnonymousUrlValue,
                productLaunches,
                noShowCountDaysAfterClose,
                noShowCountDaysAfterPositiveRate,
                noShowCountDaysAfterNegativeRate,
                showAfterSavedDocumentsCount,
                showAfterOpenedDocumentsCount,
                showAfterOpenedDocumentInactivitySeconds,
                GetHttpUrlOrDefault(
                    negativeRateUrlWpf,
                    GetHttpUrlOrDefault(negativeRateUrl, defaultConfiguration.RateUsNegativeUrlWpf)),
                GetHttpUrlOrDefault(
                    negativeRateUrlUwp,
                    GetHttpUrlOrDefault(negativeRateUrl, defaultConfiguration.RateUsNegativeUrlUwp)),
                GetHttpUrlOrDefault(
                    negativeRateUrlAmazon,
                    GetHttpUrlOrDefault(negativeRateUrl, defaultConfiguration.RateUsNegativeUrlAmazon)),
                rateUsPositiveAnonymousUrlWpfValue,
                hasValidUwpRateUsLink,
                hasValidAmazonRateUsLink);

            return configuration;
        }

        /// <summary>
        /// Returns value only when it passes HttpUrlHelper.IsValidHttpUrl; unlike TryGetHttpUrl,
        /// the value is not trimmed first.
        /// </summary>
        private static string GetHttpUrlOrDefault(string? value, string fallback)
        {
            return HttpUrlHelper.IsValidHttpUrl(value)
                ? value!
                : fallback;
        }

        /// <summary>
        /// All five keys are required and product launches must be above 0. The forced version is
        /// optional and becomes null when missing. An unparsable customer type also returns the
        /// default.
        /// </summary>
        protected StoreRateUsConfiguration GetStoreRateUsConfigurationOrDefault(ITagManagerReader tagManager, StoreRateUsConfiguration defaultConfiguration)
        {
            if (tagManager.TryGetBool("storeRateUsIsEnabled", out bool isEnabled) &&
                tagManager.TryGetString("storeRateUsCustomerType", out string? customerTypeValue) &&
                tagManager.TryGetInt("storeRateUsDelayDays", out var delayDays) &&
                tagManager.TryGetString("storeRateUsNegativeUrl", out var negativeUrl) &&
                tagManager.TryGetInt("storeRateUsProductLaunches", out var productLaunches) && productLaunches > 0)
            {
                if (!tagManager.TryGetVersion("storeRateUsRateForcedVersion", out var storeRateForcedVersion))
                    storeRateForcedVersion = null;
                if (Enum.TryParse(customerTypeValue, true, out CustomerType customerType))
                    return new StoreRateUsConfiguration(isEnabled, customerType, storeRateForcedVersion, delayDays, negativeUrl!, productLaunches);
            }

            return defaultConfiguration;
        }

        /// <summary>
        /// The remote value is used as a format string, so a {0} in it receives the web language
        /// code; without the key the built-in address gets the code appended as its last path
        /// segment.
        /// </summary>
        protected string GetAccountDashboardUrlOrDefault()
        {
            var webLangCode = this.GetWebSupportedLanguageCode();
            if (this.MsTagManager.TryGetString("accountDashboardUrl", out var url))
                return string.Format(url, webLangCode);

            return $"https://accounts.vendor.example/{webLangCode}";
        }

        protected string GetContactSupportUrlOrDefault(string product)
        {
            return this.GetContactSupportUrlOrDefault(this.MsTagManager, product);
        }

        /// <summary>
        /// The remote contactSupportUrl is returned as stored, with no URL check; otherwise the
        /// help center default is used.
        /// </summary>
        protected string GetContactSupportUrlOrDefault(ITagManagerReader tagManager, string product)
        {
            if (tagManager.TryGetString("contactSupportUrl", out var url))
                return url;

            return MobiOfficeHelpCenterConfiguration.DefaultContactSupportUrl;
        }

        protected string GetMobiDriveDownloadUrlOrDefault()
        {
            if (this.MsTagManager.TryGetString("mobiDriveDownloadUrl", out var url))
                return url;

            return "https://vendor.example/drive/download";
        }
        /// <summary>
        /// All five keys must be present; the invite URL is taken as stored, with no HTTP check.
        /// </summary>
        protected UserResearchConfiguration GetUserResearchConfigOrDefault(ITagManagerReader tagManager)
        {
            if (tagManager.TryGetBool("userResearchIsEnabled", out var isEnabled) && 
                tagManager.TryGetInt("userResearchVersion", out var version) && 
                tagManager.TryGetInt("userResearchDelayInDays", out var delayInDays) && 
                tagManager.TryGetString("userResearchInviteUrl", out var inviteUrl) &&
                tagManager.TryGetInt("userResearchLaunches", out var launches))
            {
                return new UserResearchConfiguration(isEnabled, version, delayInDays, inviteUrl!, launches);
            }

            return UserResearchConfiguration.Default;
        }

        /// <summary>
        /// Tokens that split into exactly two parts become entries: "a=1" gives a→1, while "a" or
        /// "a=b=c" are skipped. A repeated name makes Dictionary.Add throw ArgumentException.
        /// </summary>
        protected IReadOnlyDictionary<string, string> GetConfigTokenParameters(IEnumerable<string> tokens)
        {
            var parameters = new Dictionary<string, string>();

            foreach (var token in tokens)
            {
                var parameter = token.Split('=');

                if (parameter.Length == 2)
                    parameters.Add(parameter[0], parameter[1]);
            }

            return parameters;
        }

        /// <summary>
        /// Only the whole string is trimmed, not each token; for example " a=1|b=2 " gives "a=1"
        /// and "b=2", and an empty string gives one empty token.
        /// </summary>
        protected string[] GetConfigTokens(string configString)
        {
            return configString.Trim().Split('|');
        }

        /// <summary>
        /// Keys come from formatting the pattern with 0 to count−1; for example "item{0}" with
        /// count 3 reads item0, item1 and item2. Missing or unparsable entries are skipped, and a
        /// count of zero or less returns an empty list.
        /// </summary>
        protected List<T> GetCollectionConfigs<T>(ITagManagerReader tagManager, string configKeyPattern, int count, TryParseConfigDelegate<T> tryParseConfigString)
        {
            var configs = new List<T>();
            for (int index = 0; index < count; index++)
            {
                var key = string.Format(configKeyPattern, index);
                if (tagManager.TryGetString(key, out var keyValue) && tryParseConfigString(keyValue, out var config))
                    configs.Add(config);
            }

            return configs;
        }

        protected AutoSaveConfiguration GetAutoSaveConfigurationOrDefault()
        {
            if (this.MsTagManager.TryGetBool("autoSaveEnabled", out var isEnabled))
            {
                return new AutoSaveConfiguration(isEnabled);
            }
            return AutoSaveConfiguration.Default;
        }

        /// <summary>
        /// Enum.TryParse also accepts numeric strings, so the IsNameDefined check restricts the
        /// value to a defined member name. The remote string is returned in its original casing;
        /// otherwise the name of DOCX is used.
        /// </summary>
        protected string GetExportToWordFormatOrDefault()
        {
            if (this.MsTagManager.TryGetString("exportPdfToWordFormat", out var formatValue) &&
                Enum.TryParse(formatValue, true, out PDFExportFormat _) &&
                EnumUtils.IsNameDefined(typeof(PDFExportFormat), formatValue, StringComparison.OrdinalIgnoreCase))
            {
                return formatValue;
            }

            return PDFExportFormat.DOCX.ToString();
        }

        /// <summary>
        /// Same checks as the Word export format, with the name of XLSX as the default.
        /// </summary>
        protected string GetExportToExcelFormatOrDefault()
        {
            if (this.MsTagManager.TryGetString("exportPdfToExcelFormat", out var formatValue) &&
                Enum.TryParse(formatValue, true, out PDFExportFormat _) &&
                EnumUtils.IsNameDefined(typeof(PDFExportFormat), formatValue, StringComparison.OrdinalIgnoreCase))
            {
                return formatValue;
            }

            return PDFExportFormat.XLSX.ToString();
        }

        /// <summary>
        /// The default factory is invoked only when either the measurement ID or the API secret is
        /// missing.
        /// </summary>
        protected GoogleAnalyticsConfiguration GetAnalyticsConfigOrDefault(ITagManagerReader tagManager, Func<GoogleAnalyticsConfiguration> defaultConfig)
        {
            if (tagManager.TryGetString("ga4MeasurementID", out string measurementId) &&
                tagManager.TryGetString("ga4ApiSecret", out string apiSecret))
            {
                return new GoogleAnalyticsConfiguration(measurementId, apiSecret);
            }

            return defaultConfig();
        }

        /// <summary>
        /// The enabled flag, the maximum views and the frequency must all be present to leave the
        /// default.
        /// </summary>
        protected StartupLoginConfiguration GetStartupLoginConfigOrDefault(ITagManagerReader tagManager)
        {
            if (tagManager.TryGetBool("startupLoginIsEnabled", out bool isEnabled) &&
                tagManager.TryGetInt("startupLoginMaxViews", out int maxViewsCount) &&
                tagManager.TryGetInt("startupLoginFrequency", out int frequency))
            {
                return new StartupLoginConfiguration(isEnabled, maxViewsCount, frequency);
            }

            return StartupLoginConfiguration.Default;
        }

        protected string GetWebSupportedLanguageCode()
        {
            var backendLangCode = this.languageProvider.Code;
            return ToWebLanguageCode(backendLangCode);
        }

        /// <summary>
        /// Takes the first two characters in lower case and remaps some of them: "ja-JP" gives
        /// "jp", "zh-CN" gives "cn", "pl-PL" gives "en", "de-DE" gives "de", and any input shorter
        /// than two characters gives "en".
        /// </summary>
        public static string ToWebLanguageCode(string languageCode)
        {
            if (languageCode.Length < 2)
                return "en";
            var twoLetterLangCode = languageCode.Substring(0, 2).ToLower();
            if (twoLetterLangCode == "cs")
                return "en";
            else if (twoLetterLangCode == "pl")
                return "en";
            else if (twoLetterLangCode == "ja")
                return "jp";
            else if (twoLetterLangCode == "zh")
                return "cn";
            return twoLetterLangCode;
        }

        protected bool GetIsTranslationEnabledOrDefault(bool defaultValue = false)
        {
            return GetIsTranslationEnabledOrDefault(this.MsTagManager, defaultValue);
        }

        /// <summary>
        /// A present isTranslationEnabled value wins over defaultValue, including when it is false.
        /// </summary>
        protected bool GetIsTranslationEnabledOrDefault(ITagManagerReader tagManager, bool defaultValue = false)
        {
            if (tagManager.TryGetBool("isTranslationEnabled", out bool isEnabled))
                return isEnabled;

            return defaultValue;
        }

        protected bool GetIsCelloReferralEnabledOrDefault(bool defaultValue = false)
        {
            if (this.MsTagManager.TryGetBool("isCelloReferralEnabled", out var isEnabled))
                return isEnabled;

            return defaultValue;
        }

        /// <summary>
        /// All five keys must be present and every number above zero; for example delay 30,
        /// frequency 60, max count 3 and dismiss 10 become 30 minutes, 60 minutes, 3 and 10
        /// seconds, while any 0 returns the default.
        /// </summary>
        protected ActivationNotificationConfiguration GetFileNeverOpenedNotificationConfigOrDefault(
            ITagManagerReader tagManager,
            ActivationNotificationConfiguration defaultConfig)
        {
            if (tagManager.TryGetBool("fileNeverOpenedNotificationIsEnabled", out bool isEnabled) &&
                tagManager.TryGetInt("fileNeverOpenedNotificationDelayMinutes", out int delayMinutes) &&
                tagManager.TryGetInt("fileNeverOpenedNotificationFrequencyMinutes", out int frequencyMinutes) &&
                tagManager.TryGetInt("fileNeverOpenedNotificationMaxCount", out int maxCount) &&
                tagManager.TryGetInt("fileNeverOpenedNotificationAutoDismissSeconds", out int autoDismissSeconds) &&
                delayMinutes > 0 && frequencyMinutes > 0 && maxCount > 0 && autoDismissSeconds > 0)
            {
                return new ActivationNotificationConfiguration(
                    isEnabled,
                    TimeSpan.FromMinutes(delayMinutes),
                    TimeSpan.FromMinutes(frequencyMinutes),
                    maxCount,
                    TimeSpan.FromSeconds(autoDismissSeconds));
            }

            return defaultConfig;
        }

        /// <summary>
        /// Same rules as the never-opened notification, read from the fileNeverSaved keys.
        /// </summary>
        protected ActivationNotificationConfiguration GetFileNeverSavedNotificationConfigOrDefault(
            ITagManagerReader tagManager,
            ActivationNotificationConfiguration defaultConfig)
        {
            if (tagManager.TryGetBool("fileNeverSavedNotificationIsEnabled", out bool isEnabled) &&
                tagManager.TryGetInt("fileNeverSavedNotificationDelayMinutes", out int delayMinutes) &&
                tagManager.TryGetInt("fileNeverSavedNotificationFrequencyMinutes", out int frequencyMinutes) &&
                tagManager.TryGetInt("fileNeverSavedNotificationMaxCount", out int maxCount) &&
                tagManager.TryGetInt("fileNeverSavedNotificationAutoDismissSeconds", out int autoDismissSeconds) &&
                delayMinutes > 0 && frequencyMinutes > 0 && maxCount > 0 && autoDismissSeconds > 0)
            {
                return new ActivationNotificationConfiguration(
                    isEnabled,
                    TimeSpan.FromMinutes(delayMinutes),
                    TimeSpan.FromMinutes(frequencyMinutes),
                    maxCount,
                    TimeSpan.FromSeconds(autoDismissSeconds));
            }

            return defaultConfig;
        }

        /// <summary>
        /// Same rules as the other activation notifications, read from the habit keys.
        /// </summary>
        protected ActivationNotificationConfiguration GetHabitNotificationConfigOrDefault(
            ITagManagerReader tagManager,
            ActivationNotificationConfiguration defaultConfig)
        {
            if (tagManager.TryGetBool("habitNotificationIsEnabled", out bool isEnabled) &&
                tagManager.TryGetInt("habitNotificationDelayMinutes", out int delayMinutes) &&
                tagManager.TryGetInt("habitNotificationFrequencyMinutes", out int frequencyMinutes) &&
                tagManager.TryGetInt("habitNotificationMaxCount", out int maxCount) &&
                tagManager.TryGetInt("habitNotificationAutoDismissSeconds", out int autoDismissSeconds) &&
                delayMinutes > 0 && frequencyMinutes > 0 && maxCount > 0 && autoDismissSeconds > 0)
            {
                return new ActivationNotificationConfiguration(
                    isEnabled,
                    TimeSpan.FromMinutes(delayMinutes),
                    TimeSpan.FromMinutes(frequencyMinutes),
                    maxCount,
                    TimeSpan.FromSeconds(autoDismissSeconds));
            }

            return defaultConfig;
        }

        /// <summary>
        /// Only a positive number of seconds is accepted; a missing key, zero or a negative value
        /// gives 20 seconds.
        /// </summary>
        protected TimeSpan GetReceivedFilesNotificationDismissTimeOrDefault()
        {
            if (this.MsTagManager.TryGetInt("openFileNotificationDismissSeconds", out int dismissSeconds) &&
                dismissSeconds > 0)
            {
                return TimeSpan.FromSeconds(dismissSeconds);
            }

            return TimeSpan.FromSeconds(20);
        }

        /// <summary>
        /// Requires translation to be enabled with a false default, a page limit, and a file size
        /// limit stored as a string that long.TryParse accepts; for example "5000000" becomes
        /// 5000000.
        /// </summary>
        protected OfficeSuite.TagManager.Translation.PDFTranslationConfiguration GetPDFTranslationConfigOrDefault(ITagManagerReader tagManager)
        {
            if (this.GetIsTranslationEnabledOrDefault(tagManager) &&
                tagManager.TryGetInt("pagesCountLimit", out int pagesCountLimit) &&
                tagManager.TryGetString("fileSizeLimit", out string fileSizeLimit) &&
                long.TryParse(fileSizeLimit, out long fileSizeLimitLong))
            {
                return new OfficeSuite.TagManager.Translation.PDFTranslationConfiguration(fileSizeLimitLong, pagesCountLimit);
            }
            return OfficeSuite.TagManager.Translation.PDFTranslationConfiguration.Default;
        }

        /// <summary>
        /// Only a value equal to "true" ignoring case counts; "TRUE" is true, while "yes", "1" or a
        /// missing name are false.
        /// </summary>
        protected bool GetBooleanParameter(IReadOnlyDictionary<string, string> parameters, string parameterName)
        {
            return parameters.TryGetValue(parameterName, out var parameterValue)
                    && string.Equals(parameterValue, "true", StringComparison.OrdinalIgnoreCase);
        }

        protected bool UseWebCartOrDefault()
        {
            if (this.MsTagManager.TryGetBool("useWebCart", out var useWebCart))
                return useWebCart;

            return false;
        }

        /// <summary>
        /// Any stored int is returned as is, including zero or negative; the default is 15 minutes.
        /// </summary>
        protected int GetWebCartTimeoutOrDefault()
        {
            if (this.MsTagManager.TryGetInt("webCartTimeoutInMinutes", out var webCartTimeoutInMinutes))
                return webCartTimeoutInMinutes;

            return 15;
        }

        protected uint GetMsConnectPromotionsVersionOrDefault()
        {
            if (this.MsTagManager.TryGetUInt("msConnectPromotionsVersion", out var msConnectPromotionsVersion))
                return msConnectPromotionsVersion;

            return 0;
        }

        protected int GetWordPageLayoutVersionOrDefault()
        {
            if (this.MsTagManager.TryGetInt("wordPageLayoutVersion", out var wordPageLayoutVersion))
                return wordPageLayoutVersion;

            return 1;
        }

        /// <summary>
        /// All four migration keys are required; otherwise the caller's default is returned.
        /// </summary>
        protected MsiMigrationCleanupConfig GetMigrationCleanupConfigOrDefault(ITagManagerReader tagManager, MsiMigrationCleanupConfig defaultConfig)
        {
            if (tagManager.TryGetInt("MsiMigrationCleanupDialogFrequencyInMinutes", out int frequencyMinutes) &&
                tagManager.TryGetInt("MsiMigrationCleanupDialogMaxViews", out int maxViews) &&
                tagManager.TryGetInt("MsiMigrationWelcomeStepMaxViews", out int welcomeMaxViews) &&
                tagManager.TryGetString("MsiMigrationAnimationUrl", out string animationUrl))
            {
                return new MsiMigrationCleanupConfig(frequencyMinutes, maxViews, welcomeMaxViews, animationUrl);
            }
            return defaultConfig;
        }

        protected bool GetEnforceBetaChannelOrDefault(bool defaultValue)
        {
            if (this.MsTagManager.TryGetBool("enforceBetaChannel", out bool enforceBetaChannel))
                return enforceBetaChannel;

            return defaultValue;
        }

        protected bool IsInAppFeedbackRecorderEnabledOrDefault()
        {
            return this.IsInAppFeedbackRecorderEnabledOrDefault(this.MsTagManager);
        }

        /// <summary>
        /// A missing key counts as disabled, unlike the diagnostic logs flag below, which defaults
        /// to enabled.
        /// </summary>
        protected bool IsInAppFeedbackRecorderEnabledOrDefault(ITagManagerReader tagManager)
        {
            return (tagManager.TryGetBool("inAppFeedbackRecorderEnabled", out bool inAppFeedbackRecorderEnabled)
                && inAppFeedbackRecorderEnabled);
        }

        /// <summary>
        /// Returns <see langword="true"/> when inapp logs sending is enabled or
        /// when the configuration is not set (default).
        /// </summary>
        public bool IsSendDiagnosticLogsEnabled()
        {
            // A present key returns its value; for example a stored false gives false.
            return !this.MsTagManager.TryGetBool("sendDiagnosticsLogEnabled", out bool value) || value;
        }

        protected bool ShowFeedbackPopOverOrDefault()
        {
            return this.ShowFeedbackPopOverOrDefault(this.MsTagManager);
        }

        protected bool ShowFeedbackPopOverOrDefault(ITagManagerReader tagManager)
        {
            return tagManager.TryGetBool("showFeedbackPopOver", out bool showFeedbackPopOver)
                && showFeedbackPopOver;
        }

        protected bool UsePackageTempOrDefault()
        {
            if (this.MsTagManager.TryGetBool("usePackageTemp", out var usePackageTemp))
                return usePackageTemp;

            return false;
        }

        /// <summary>
        /// Both keys are needed; the paywall URL is passed on as stored, with no HTTP check.
        /// </summary>
        protected WebPaywallConfig GetWebPaywallConfigOrDefault(ITagManagerReader tagManager, WebPaywallConfig defaultConfig)
        {
            if (tagManager.TryGetBool("useWebPaywall", out bool useWebPaywall) &&
                tagManager.TryGetString("webPaywallUrl", out string? webPaywallUrl))
            {
                return new WebPaywallConfig(useWebPaywall, webPaywallUrl);
            }
            return defaultConfig;
        }

        /// <summary>
        /// Copies the data-layer variables with non-null values into an ordinal-keyed dictionary
        /// and drops entries keyed "true" or "false". The container version is null when the proxy
        /// cannot report one, and no file name is set.
        /// </summary>
        public MtmSetup GetMtmSetupOrEmpty()
        {
            ITagManagerProxy tags = this.MsTagManager;
            var variables = new Dictionary<string, string>(StringComparer.Ordinal);

            foreach (KeyValuePair<string, string> variable in tags.GetDataLayerVariables())
            {
                if (variable.Value is not null)
                {
                    variables[variable.Key] = variable.Value;
                }
            }

            variables.Remove("true");
            variables.Remove("false");

            long? containerVersion = tags.TryGetContainerVersion(out long version) ? version : null;

            return new MtmSetup(
                fileName: null,
                containerVersion: containerVersion,
                variables: variables);
        }

        /// <summary>
        /// The stored value is trimmed before validation, so a value with surrounding spaces still
        /// passes; callers fall back to their defaults whenever this returns false.
        /// </summary>
        private bool TryGetHttpUrl(
            ITagManagerReader tagManager,
            string key,
            [NotNullWhen(true)] out string? url)
        {
            if (tagManager.TryGetString(key, out url))
            {
                url = url?.Trim();
            }

            return HttpUrlHelper.IsValidHttpUrl(url);
        }

        /// <summary>
        /// Forwards proxy changes to OnConfigChanged so subscribers are notified on the dispatcher
        /// thread.
        /// </summary>
        private void MsTagManager_Changed(object sender, EventArgs e)
        {
            this.OnConfigChanged();
        }

        private void UpdateCurrentDateVariable(ITagManagerProxy tagManager)
        {
            KeyValuePair<string, string> dictionaryItem = this.GetCurrentDateVariableInfo();
            tagManager.UpdateDataLayerVariable(dictionaryItem.Key, dictionaryItem.Value);
        }

        private void UpdateCurrentDateVariable()
        {
            KeyValuePair<string, string> dictionaryItem = this.GetCurrentDateVariableInfo();

            this.UpdateSetupVariable(dictionaryItem.Key, dictionaryItem.Value);
        }

        /// <summary>
        /// Uses local time formatted as eight digits, year then month then day, with the invariant
        /// culture.
        /// </summary>
        private KeyValuePair<string, string> GetCurrentDateVariableInfo()
        {
            return new KeyValuePair<string, string>("currentDate", DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
        }

        private void UpdateDaysSinceFirstStartVariable(ITagManagerProxy tagManager)
        {
            KeyValuePair<string, string> dictionaryItem = this.GetDaysSinceFirstStartVariableInfo();

            tagManager.UpdateDataLayerVariable(dictionaryItem.Key, dictionaryItem.Value);
        }

        /// <summary>
        /// Event path: goes through UpdateSetupVariable, so before the proxy exists the value is
        /// buffered; the CreateTagManager overload above recomputes it anyway.
        /// </summary>
        private void UpdateDaysSinceFirstStartVariable()
        {
            KeyValuePair<string, string> dictionaryItem = this.GetDaysSinceFirstStartVariableInfo();

            this.UpdateSetupVariable(dictionaryItem.Key, dictionaryItem.Value);
        }

        private KeyValuePair<string, string> GetDaysSinceFirstStartVariableInfo()
        {
            // A missing first-startup record gives 0.
            int daysSinceFirstStart = this.registries.GetDaysSinceFirstStartupOrZero();
            return new KeyValuePair<string, string>("daysSinceFirstStart", daysSinceFirstStart.ToString());
        }

        /// <summary>
        /// Under initGate, a still-present buffer takes the value and no Changed event is raised;
        /// once the proxy exists the lock is released, the proxy is updated and Changed follows.
        /// </summary>
        private void UpdateSetupVariable(string key, string value)
        {
            lock (this.initGate)
            {
                if (this.pendingWrites is { } pending)
                {
                    pending[key] = value;
                    return;
                }
            }

            this.MsTagManager.UpdateDataLayerVariable(key, value);
            this.OnConfigChanged();
        }

        /// <summary>
        /// Raised by the date notifier; refreshes currentDate through the buffered-or-direct write
        /// path.
        /// </summary>
        private void CurrentDateChanged(object sender, EventArgs args)
        {
            this.UpdateCurrentDateVariable();
        }

        /// <summary>
        /// Raised by the day-passed notifier; refreshes daysSinceFirstStart the same way.
        /// </summary>
        private void DayPassedNotifierTimePassed(object sender, EventArgs args)
        {
            this.UpdateDaysSinceFirstStartVariable();
        }
    }
}
