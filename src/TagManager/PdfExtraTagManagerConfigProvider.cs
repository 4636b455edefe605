/*
 * Exposes the desktop PDF app's remote configuration by implementing many narrow provider
 * interfaces on one class built on PdfExtraTagManagerConfigProviderCommon. Most getters follow the
 * same path: take a Snapshot of MsTagManager, read the keys they need with TryGetString, TryGetInt
 * or TryGetBool, apply fallbacks, and wrap the result in a configuration object. Each call
 * therefore reflects the tag manager's values at that moment. In the other direction, the Update
 * methods write data-layer variables such as winbackState, longTermFreeUserPromoState and
 * isReader, then raise OnConfigChanged. Several members return fixed values without consulting the
 * tag manager at all.
 */
using OfficeSuite.TagManager.MsTagManager.Types;
using PDFEditor.Apps.Common;
using PDFEditor.Apps.Common.AppMode;
using PDFEditor.Apps.Common.TagManager;
using PDFEditor.Apps.Common.Utils;
using PDFEditorApp.InApps;
using PDFEditorApp.TagManager.Configurations;
using PDFEditorApp.Utils;
using PDFEditor.TagManager.Configurations;
using System;
using System.Collections.Generic;
using QuareFen.Core.Contracts;
using QuareFen.Core.Contracts.Interfaces;
using OfficeSuite.TagManager.AppLinks;
using OfficeSuite.TagManager.FallbackPromo;
using OfficeSuite.TagManager.HelpCenter;
using OfficeSuite.TagManager.LoyaltyPromo;
using OfficeSuite.TagManager.MsiMigration;
using OfficeSuite.TagManager.ProofingOptions;
using OfficeSuite.TagManager.Translation;
using OfficeSuite.TagManager.UserResearch;
using PDFCommon.Dialogs.Evrotrust;
using MiraLor.TagManager.Providers;
using MiraLor.TagManager.Providers.HelpCenter;
using MiraLor.TagManager.Providers.Welcome;
using MiraLor.TagManager.Providers.Referral;
using MiraLor.TagManager.Providers.QuickInvoice;
using MiraLor.TagManager.Providers.BetaUsers;
using IFourLetterLanguageProvider = QuareFen.Core.Contracts.Interfaces.IFourLetterLanguageProvider;
using MiraLor.TagManager.Providers.LoyaltyPromo;
using MiraLor.TagManager.Providers.Translation;
using MiraLor.TagManager.Providers.AppLinks;
using MiraLor.TagManager.Providers.FallbackPromo;
using MiraLor.TagManager.Providers.ProofingOptions;
using OfficeSuite.TagManager;
using MiraLor.TagManager.Providers.UserResearch;
using MiraLor.Controls.Dialogs.Winback;

namespace PDFEditorApp.TagManager
{
    /// <summary>
    /// The only state this class adds is the isReader delegate; every other value is read from
    /// MsTagManager when it is asked for.
    /// </summary>
    public class PdfExtraTagManagerConfigProvider : PdfExtraTagManagerConfigProviderCommon, IRateUsConfigProvider, IReaderModeConfigProvider, IOneOffDownloadUrlConfigProvider, IInAppsWithDisabledTrialConfigProvider
        , IHelpCenterConfigProvider, IInAppsConfigProvider, IMicrosoftStoreInAppsConfigProvider, IWebView2CartConfigProvider, ILoyaltyPromoConfigProvider, ITranslationConfigProvider
        , IUseOldMonetizationImages, IWebCartWaitingConfig, PDFCommon.Dialogs.Evrotrust.IEvrotrustConfigProvider, IProofingOptionsConfigProvider, IMsiMigrationCleanupConfigProvider
        , IFallbackOfferConfigProvider, IBetaChannelConfigProvider, ITempPathConfigProvider, IWinbackAdmission, IWebPaywallConfigProvider, IUserResearchConfigurationProvider, ICelloReferralConfigProvider
        , IQuickInvoiceConfigProvider, IWeeklyOfferConfigProvider, IWelcomeDialogConfigProvider, IPromoStateConfigProvider
    {
        /// <summary>
        /// Within this class the delegate is invoked only in OnTagManagerInitialize, to seed the
        /// isReader variable; later changes arrive through UpdateIsReader instead.
        /// </summary>
        private readonly Func<bool> isReader;

        public PdfExtraTagManagerConfigProvider(
            Func<Owned<OfficeSuite.TagManager.MsTagManager.Types.ITagManagerProxy>> createMsTagManager,
            IDispatcher dispatcher,
            IQuarefenRegistries registries,
            IFourLetterLanguageProvider languageProvider,
            ILogger logger,
            bool isMicrosoftStore,
            bool isProductionEnvironment,
            Func<bool> isReader)
            : base(createMsTagManager,
            dispatcher,
            registries,
            languageProvider,
            logger,
            isMicrosoftStore,
            isProductionEnvironment)
        {
            // A null delegate fails here at construction, instead of throwing later when
            // OnTagManagerInitialize invokes it.
            this.isReader = isReader ?? throw new ArgumentNullException(nameof(isReader));
        }

        /// <summary>
        /// Runs the base initialization first, then seeds three data-layer variables so that rules
        /// reading them have a value before any Update call. Both promo states start as noPromo,
        /// and isReader takes the delegate's answer at that moment.
        /// </summary>
        protected override void OnTagManagerInitialize(OfficeSuite.TagManager.MsTagManager.Types.ITagManagerProxy tagManagerProxy)
        {
            base.OnTagManagerInitialize(tagManagerProxy);

            UpdateWinbackStateVariable(tagManagerProxy, WinbackState.noPromo);
            UpdateLongTermFreeUserPromoStateVariable(tagManagerProxy, LongTermFreeUserPromoState.noPromo);
            UpdateIsReaderVariable(tagManagerProxy, isReader());
        }

        #region IWebCartWaitingConfig

        /// <summary>
        /// The timeout comes from the base helper GetWebCartTimeoutOrDefault on every read; the
        /// property caches nothing.
        /// </summary>
        public int WebCartTimeoutInMinutes
        {
            get { return GetWebCartTimeoutOrDefault(); }
        }

        #endregion

        #region ILoyalityPromoConfigProvider

        /// <summary>
        /// Parsing and defaults are left to the base helper, which is handed a fresh snapshot.
        /// </summary>
        public QuickInvoiceConfiguration GetQuickInvoiceConfiguration()
        {
            return GetQuickInvoiceConfigurationOrDefault(MsTagManager.Snapshot());
        }

        /// <summary>
        /// The variable is written before OnConfigChanged is raised, so handlers that take a new
        /// snapshot see the updated isReader value. UpdateWinbackState,
        /// UpdateLongTermFreeUserPromoState and UpdateIsMobiOfficePromo keep the same
        /// write-then-notify order.
        /// </summary>
        public void UpdateIsReader(bool isReader)
        {
            UpdateIsReaderVariable(MsTagManager, isReader);

            OnConfigChanged();
        }

        public void UpdateWinbackState(WinbackState winbackState)
        {
            UpdateWinbackStateVariable(MsTagManager, winbackState);

            OnConfigChanged();
        }

        public void UpdateLongTermFreeUserPromoState(LongTermFreeUserPromoState longTermFreeUserPromoState)
        {
            UpdateLongTermFreeUserPromoStateVariable(MsTagManager, longTermFreeUserPromoState);

            OnConfigChanged();
        }

        public void UpdateIsMobiOfficePromo(bool isMobiOfficePromo)
        {
            // The flag is written directly rather than through a helper, using the same lowercase
            // "true"/"false" encoding as isReader.
            MsTagManager.UpdateDataLayerVariable("isMobiOfficePromo", isMobiOfficePromo ? "true" : "false");

            OnConfigChanged();
        }

        #endregion ILoyalityPromoConfigProvider

        /// <summary>
        /// Enum values are stored by member name via ToString; for example, WinbackState.noPromo
        /// becomes "noPromo".
        /// </summary>
        private static void UpdateWinbackStateVariable(OfficeSuite.TagManager.MsTagManager.Types.ITagManagerProxy tagManager, WinbackState winbackState)
        {
            tagManager.UpdateDataLayerVariable("winbackState", winbackState.ToString());
        }

        private static void UpdateLongTermFreeUserPromoStateVariable(OfficeSuite.TagManager.MsTagManager.Types.ITagManagerProxy tagManager, LongTermFreeUserPromoState longTermFreeUserPromoState)
        {
            tagManager.UpdateDataLayerVariable("longTermFreeUserPromoState", longTermFreeUserPromoState.ToString());
        }

        private static void UpdateIsReaderVariable(OfficeSuite.TagManager.MsTagManager.Types.ITagManagerProxy tagManager, bool isReader)
        {
            // Lowercase literals are written because bool.ToString() would produce "True" or
            // "False".
            tagManager.UpdateDataLayerVariable("isReader", isReader ? "true" : "false");
        }

        #region IInAppsWithDisabledTrialConfigProvider

        public IEnumerable<string> GetInAppsWithDisabledTrial()
        {
            // The tag value is a pipe-separated list, and RemoveEmptyEntries drops blanks, so
            // "a||b|" yields ["a", "b"]. A value that is present but empty or made only of pipes
            // yields an empty list, not the two built-in identifiers below. Those identifiers are
            // returned only when the key cannot be read.
            if (MsTagManager.TryGetString("inAppsWithDisabledTrial", out var inAppsRaw))
                return inAppsRaw.Split(new[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            return new[]
            {
                "com.quarefen.pdfextra.windows.personal-noconvert.49.99.14trial.yearly",
                "com.quarefen.pdfextra.windows.personal-noconvert.50.28.14trial.yearly"
            };
        }

        #endregion

        #region IHelpCenterConfigProvider

        public HelpCenterConfiguration GetHelpCenterConfig(string languageCode)
        {
            // The requested language code goes to Snapshot under the languageCode variable name.
            // It is also passed to MobiPdfHelpCenterConfiguration, which uses it to pick the
            // survey link.
            var tagManagerReader = MsTagManager.Snapshot("languageCode", languageCode);
            // None of these reads is checked; a string that cannot be read reaches the
            // configuration as whatever TryGetString leaves in it, and the configuration applies
            // its own fallbacks.
            tagManagerReader.TryGetString("videoTutorialsUrl", out var videoTutorialsUrl);
            tagManagerReader.TryGetString("userGuideUrl", out var userGuideUrl);
            tagManagerReader.TryGetString("helpCenterUrl", out var helpCenterUrl);
            tagManagerReader.TryGetString("blogUrl", out var blogUrl);
            tagManagerReader.TryGetString("contactSupportUrl", out var contactSupportUrl);
            tagManagerReader.TryGetString("provideFeedbackUrl", out var provideFeedbackUrl);
            tagManagerReader.TryGetString("feedbackVideoRecordUrl", out var feedbackVideoRecordUrl);
            // The two feedback toggles come from base helpers that supply their own defaults.
            var isInAppFeedbackRecorderEnabled = IsInAppFeedbackRecorderEnabledOrDefault(tagManagerReader);
            var showFeedbackPopOver = ShowFeedbackPopOverOrDefault(tagManagerReader);

            return new MobiPdfHelpCenterConfiguration(
                videoTutorialsUrl, userGuideUrl, helpCenterUrl, blogUrl, contactSupportUrl, provideFeedbackUrl,
                languageCode, feedbackVideoRecordUrl, isInAppFeedbackRecorderEnabled, showFeedbackPopOver);
        }

        #endregion IHelpCenterConfigProvider

        #region IRateUsConfigProvider

        public RateUsConfiguration GetRateUsConfiguration()
        {
            var tagManagerReader = MsTagManager.Snapshot();

            // The three suppression periods are nullable. They stay null when their key is
            // missing, so RateUsConfiguration can tell an unset period apart from zero.
            int? doNotShowAfterCloseDays = null;
            if (tagManagerReader.TryGetInt("doNotShowAfterCloseDays", out var doNotShowAfterCloseDays_))
                doNotShowAfterCloseDays = doNotShowAfterCloseDays_;

            int? doNotShowAfterPositiveRateDays = null;
            if (tagManagerReader.TryGetInt("doNotShowAfterPositiveRateDays", out var doNotShowAfterPositiveRateDays_))
                doNotShowAfterPositiveRateDays = doNotShowAfterPositiveRateDays_;

            int? doNotShowAfterNegativeRateDays = null;
            if (tagManagerReader.TryGetInt("doNotShowAfterNegativeRateDays", out var doNotShowAfterNegativeRateDays_))
                doNotShowAfterNegativeRateDays = doNotShowAfterNegativeRateDays_;

            // The four feedback URLs are passed on unchecked.
            tagManagerReader.TryGetString("rateUsNegativeUrlWpf", out var rateUsNegativeUrlWpf);
            tagManagerReader.TryGetString("rateUsNegativeUrlUwp", out var rateUsNegativeUrlUwp);
            tagManagerReader.TryGetString("rateUsNegativeUrlAmazon", out var rateUsNegativeUrlAmazon);
            tagManagerReader.TryGetString("rateUsPositiveAnonymousUrlWpf", out var rateUsPositiveAnonymousUrlWpf);

            // The four prompt thresholds are not checked, so each passes on whatever TryGetInt
            // leaves in its out variable.
            tagManagerReader.TryGetInt("showAfterSavedDocumentsCount", out var savedDocumentsCountForPrompt);
            tagManagerReader.TryGetInt("showAfterOpenedDocumentsCount", out var openedDocumentsCountForPrompt);
            tagManagerReader.TryGetInt("showAfterOpenedDocumentInactivitySeconds", out var openedDocumentInactivitySeconds);
            tagManagerReader.TryGetInt("showAfterConvertedDocumentsCount", out var convertedDocumentsCountForPrompt);

            return new RateUsConfiguration(doNotShowAfterCloseDays, doNotShowAfterPositiveRateDays, doNotShowAfterNegativeRateDays,
                rateUsNegativeUrlWpf, rateUsNegativeUrlUwp, rateUsNegativeUrlAmazon, rateUsPositiveAnonymousUrlWpf,
                savedDocumentsCountForPrompt, openedDocumentsCountForPrompt, openedDocumentInactivitySeconds, convertedDocumentsCountForPrompt);
        }

        #endregion IRateUsConfigProvider

        #region IInAppsConfigProvider

        public InAppsConfiguration GetInAppsConfig()
        {
            var tagManagerReader = MsTagManager.Snapshot();

            // The strings are not checked here, because InAppsConfiguration replaces any null
            // identifier with its own default.
            tagManagerReader.TryGetString("InAppPremium", out string inAppPremium);
            tagManagerReader.TryGetString("InAppOneOff", out string inAppOneOff);
            tagManagerReader.TryGetString("InAppUltimate", out string inAppUltimate);
            tagManagerReader.TryGetString("InAppUltimateForSubscriptionUpgrade", out string inAppUltimateForSubscriptionUpgrade);
            // The discount code is read from the DefaultDiscountCode key, not from DiscountCode.
            tagManagerReader.TryGetString("DefaultDiscountCode", out string discountCode);
            // Alternative in-apps default to enabled when the key cannot be read as a bool, while
            // the two switches below default to off.
            if (!tagManagerReader.TryGetBool("enableAlternativeInApps", out var enableAlternativeInApps))
                enableAlternativeInApps = true;
            tagManagerReader.TryGetString("InAppPremiumAlternative", out var inAppPremiumAlternative);
            tagManagerReader.TryGetString("InAppUltimateAlternative", out var inAppUltimateAlternative);
            tagManagerReader.TryGetString("InAppTeams", out var inAppTeams);
            if (!tagManagerReader.TryGetBool("usePricelist2026", out var usePricelist2026))
                usePricelist2026 = false;
            if (!tagManagerReader.TryGetBool("useFaceliftedMultiplePlansDialog", out var useFaceliftedMultiplePlansDialog))
                useFaceliftedMultiplePlansDialog = false;

            return new InAppsConfiguration(inAppPremium, inAppOneOff, inAppUltimate, discountCode, inAppUltimateForSubscriptionUpgrade,
                enableAlternativeInApps, inAppPremiumAlternative, inAppUltimateAlternative, inAppTeams, usePricelist2026, useFaceliftedMultiplePlansDialog);
        }

        /// <summary>
        /// The weekly offer stays off unless the tag manager enables it. The design is carried as
        /// an int, and it falls back to the numeric value of WeeklyOfferDesign.EqualWeight.
        /// </summary>
        public WeeklyOfferConfiguration GetWeeklyOfferConfig()
        {
            var tagManagerReader = MsTagManager.Snapshot();
            if (!tagManagerReader.TryGetBool("useWeeklyOffer", out var useWeeklyOffer))
                useWeeklyOffer = false;
            if (!tagManagerReader.TryGetInt("weeklyOfferDesign", out var weeklyOfferDesign))
                weeklyOfferDesign = (int)WeeklyOfferDesign.EqualWeight;

            // Both weekly product identifiers are passed on unchecked.
            tagManagerReader.TryGetString("InAppWeekly", out var weeklyInApp);
            tagManagerReader.TryGetString("InAppWeeklyOfferYearly", out var yearlyInAppPlusWeeklyOffer);
            return new WeeklyOfferConfiguration(useWeeklyOffer, weeklyOfferDesign,
                weeklyInApp, yearlyInAppPlusWeeklyOffer);
        }
        #endregion IInAppsConfigProvider

        #region IOneOffDownloadUrlConfigProvider

        public string GetOneOffDownloadUrl(string oneOffEdition)
        {
            // The URL is read from a snapshot taken with the edition under activationKeyEdition.
            // When no value can be read, a fixed download page is returned.
            var tagManagerReader = MsTagManager.Snapshot("activationKeyEdition", oneOffEdition);
            if (!tagManagerReader.TryGetString("installationDownloadURL", out var url))
                url = "https://quarefen.com/mobipdf/download";

            return url;
        }

        #endregion IOneOffDownloadUrlConfigProvider

        #region IWebView2CartConfigProvider

        public WebView2CartConfiguration GetWebView2RuntimeCartConfiguration()
        {
            var tagManagerReader = MsTagManager.Snapshot();

            // The cart URL template and cart name are passed on unchecked.
            tagManagerReader.TryGetString("cart_url_template", out var cartUrls);
            tagManagerReader.TryGetString("cart_name", out var cartName);
            // WebView2 is treated as removable unless the tag manager provides false.
            if (!tagManagerReader.TryGetBool("is_webview2_removeable", out var isWebView2Removeable))
                isWebView2Removeable = true;

            // card_location is parsed case-insensitively, so "all" and "ALL" both match. A missing
            // or unparseable value yields WebCardLocation.All, and Enum.TryParse also accepts
            // numeric strings.
            if (!tagManagerReader.TryGetString("card_location", out var cardLocationRaw) || !Enum.TryParse(cardLocationRaw, true, out WebCardLocation webCardLocation))
                webCardLocation = WebCardLocation.All;

            return new WebView2CartConfiguration(cartUrls, cartName, isWebView2Removeable, webCardLocation);
        }

        #endregion

        #region IMicrosoftStoreInAppsConfigProvider

        public MicrosoftStoreInAppsConfiguration GetUwpInAppsConfig()
        {
            var tagManagerReader = MsTagManager.Snapshot();

            // This reads the same three keys as GetInAppsConfig but falls back to the Microsoft
            // Store identifiers built into MicrosoftStoreInAppsConfiguration. The arguments follow
            // that constructor's order: premium, ultimate, one-off.
            tagManagerReader.TryGetString("InAppPremium", out string premiumInApp);
            tagManagerReader.TryGetString("InAppUltimate", out string ultimateInApp);
            tagManagerReader.TryGetString("InAppOneOff", out string oneOffInApp);
            // Microsoft Store don't have discount codes

            return new MicrosoftStoreInAppsConfiguration(premiumInApp, ultimateInApp, oneOffInApp);
        }

        #endregion IMicrosoftStoreInAppsConfigProvider

        #region IWinbackAdmission

        public WinBackConfiguration GetWinBackConfig()
        {
            var tagManagerReader = MsTagManager.Snapshot();

            // The enabled flag and the three day thresholds pass on whatever their TryGet calls
            // leave.
            tagManagerReader.TryGetBool("WinbackIsEnabled", out var winbackIsEnabled);
            tagManagerReader.TryGetInt("WinBackFreeTrialThresholdDays", out var freeTrialThresholdDays);
            tagManagerReader.TryGetInt("WinBackDaysBeforeExpirationThreshold", out var expirationThreshold);
            tagManagerReader.TryGetInt("WinBackDaysBetweenViews", out var daysBetweenViews);

            // Only the two view caps become null when their key is missing, so a missing cap can
            // be told apart from a cap of zero.
            int? maxViews = null;
            if (tagManagerReader.TryGetInt("WinBackMaxViews", out var maxViewsTemp))
                maxViews = maxViewsTemp;

            int? maxViewsPerDay = null;
            if (tagManagerReader.TryGetInt("WinBackMaxViewsPerDay", out var maxViewsPerDayTemp))
                maxViewsPerDay = maxViewsPerDayTemp;

            return new WinBackConfiguration(winbackIsEnabled, freeTrialThresholdDays, expirationThreshold, daysBetweenViews, maxViews,
                maxViewsPerDay);
        }

        #endregion IWinbackAdmission

        #region ILoyaltyPromoConfigProvider

        public LoyaltyPromoConfiguration GetLoyaltyPromoConfig()
        {
            var tagManagerReader = MsTagManager.Snapshot();

            // isEnabled gets no fallback and takes the TryGetBool result as read. The discount
            // percentage is read and passed on as a string.
            tagManagerReader.TryGetBool("MobiOfficePromoIsEnabled", out var mobiOfficePromoIsEnabled);
            tagManagerReader.TryGetString("MobiOfficePromoUrl", out var mobiOfficePromoUrl);
            tagManagerReader.TryGetString("MobiOfficePromoDiscountPercentage", out var mobiOfficePromoDiscountPercentage);

            int? dialogFrequencyDays = null;
            if (tagManagerReader.TryGetInt("MobiOfficePromoDialogFrequencyDays", out var dialogFrequencyDaysTemp))
                dialogFrequencyDays = dialogFrequencyDaysTemp;

            int? oldSubscriptionThresholdDays = null;
            if (tagManagerReader.TryGetInt("MobiOfficeOldSubscriptionThresholdDays", out var oldSubscriptionThresholdDaysTemp))
                oldSubscriptionThresholdDays = oldSubscriptionThresholdDaysTemp;

            // Each missing value except isEnabled falls back through ?? to the matching
            // LoyaltyPromoConfiguration.DefaultMobiPDF member.
            return new LoyaltyPromoConfiguration(
                isEnabled: mobiOfficePromoIsEnabled,
                dialogFrequencyDays: dialogFrequencyDays ?? LoyaltyPromoConfiguration.DefaultMobiPDF.DialogFrequencyDays,
                oldSubscriptionThresholdDays: oldSubscriptionThresholdDays ?? LoyaltyPromoConfiguration.DefaultMobiPDF.OldSubscriptionThresholdDays,
                promoUrl: mobiOfficePromoUrl ?? LoyaltyPromoConfiguration.DefaultMobiPDF.PromoUrl,
                discountPercentage: mobiOfficePromoDiscountPercentage ?? LoyaltyPromoConfiguration.DefaultMobiPDF.DiscountPercentage);
        }

        #endregion ILoyaltyPromoConfigProvider

        #region ITranslationConfigProvider

        public bool GetIsTranslationEnabled()
        {
            // True is passed as the fallback, so translation counts as enabled when the base
            // helper finds no value.
            return GetIsTranslationEnabledOrDefault(true);
        }

        public PDFTranslationConfiguration GetPDFTranslationConfiguration()
        {
            // Parsing and defaults for the translation settings are left to the base helper.
            return GetPDFTranslationConfigOrDefault(MsTagManager.Snapshot());
        }
        
        #endregion ITranslationConfigProvider
        
        #region IProofingOptionsConfigProvider

        public ProofingOptionsConfiguration GetProofingOptionsConfig()
        {
            // This returns a fixed default and reads no tag manager key.
            return ProofingOptionsConfiguration.Default;
        }

        #endregion IProofingOptionsConfigProvider

        #region IMsiMigrationCleanupConfigProvider

        public MsiMigrationCleanupConfig GetMigrationCleanupConfig()
        {
            // Migration cleanup, fallback offer and web paywall settings each hand a fresh
            // snapshot plus an app-specific fallback object to a base helper.
            return GetMigrationCleanupConfigOrDefault(MsTagManager.Snapshot(), MsiMigrationCleanupConfig.DefaultMobiPDF);
        }

        #endregion IMsiMigrationCleanupConfigProvider

        #region IEvrotrustConfigProvider

        public PDFCommon.Dialogs.Evrotrust.EvrotrustConfiguration GetEvrotrustConfiguration()
        {
            var tagManagerReader = MsTagManager.Snapshot();

            // These Evrotrust values are passed through with no fallbacks applied here.
            tagManagerReader.TryGetBool("EvrotrustIsEnabled", out var evrotrustIsEnabled);
            tagManagerReader.TryGetString("EvrotrustLearnMoreUrl", out var evrotrustLearnMoreUrl);
            tagManagerReader.TryGetString("EvrotrustContactSupportUrl", out var evrotrustContactSupportUrl);

            return new PDFCommon.Dialogs.Evrotrust.EvrotrustConfiguration(evrotrustIsEnabled, evrotrustLearnMoreUrl, evrotrustContactSupportUrl);
        }

        #endregion IEvrotrustConfigProvider

        #region IFallbackOfferConfigProvider

        public FallbackOfferConfiguration GetFallbackOfferConfiguration()
        {
            return GetFallbackOfferConfigurationOrDefault(MsTagManager.Snapshot(), FallbackOfferConfiguration.DefaultMobiPDF);
        }

        #endregion IFallbackOfferConfigProvider

        #region WelcomeDialog

        public WelcomeDialogConfiguration GetWelcomeDialogConfiguration()
        {
            // Welcome dialog and user research settings are resolved entirely by base helpers from
            // a fresh snapshot.
            return GetWelcomeDialogConfigurationOrDefault(MsTagManager.Snapshot());
        }

        #endregion

        #region IBetaChannelConfigProvider

        public bool GetEnforceBetaChannel()
        {
            // The beta channel is not enforced unless the base helper finds a value.
            return GetEnforceBetaChannelOrDefault(false);
        }

        #endregion

        #region IUserResearchConfigurationProvider

        public UserResearchConfiguration GetUserResearchConfig()
        {
            return GetUserResearchConfigOrDefault(MsTagManager.Snapshot());
        }

        #endregion

        #region ITempPathConfigProvider

        public bool UsePackageTemp()
        {
            // The choice and its default are made wholly by the base helper.
            return UsePackageTempOrDefault();
        }

        #endregion

        #region IWebPaywallConfigProvider

        public WebPaywallConfig GetWebPaywallConfig()
        {
            return GetWebPaywallConfigOrDefault(MsTagManager.Snapshot(), WebPaywallConfig.Default);
        }

        #endregion IWebPaywallConfigProvider

        #region ICelloReferralConfigProvider

        public bool GetIsCelloReferralEnabled()
        {
          // Cello referral stays off unless the base helper finds a value.
          return GetIsCelloReferralEnabledOrDefault(false);
        }

        #endregion ICelloReferralConfigProvider

        #region IUseOldMonetizationImages

        /// <summary>
        /// Constant false, regardless of tag manager data.
        /// </summary>
        public bool UseOldMonetizationImages => false;

        #endregion IUseOldMonetizationImages

        #region IWeeklyOfferConfigProvider
        /// <summary>
        /// The weekly-offer discount codes are empty and the offer is disabled regardless of tag
        /// manager data, unlike GetWeeklyOfferConfig, which reads useWeeklyOffer.
        /// </summary>
        public string LowOfferDiscountCode => string.Empty;
        public string HighOfferDiscountCode => string.Empty;
        public bool OfferEnabled => false;
        #endregion IWeeklyOfferConfigProvider

        #region IWinbackAdmission
        /// <summary>
        /// Fixed false, independent of the WinbackIsEnabled key that GetWinBackConfig reads.
        /// </summary>
        public bool IsWinbackEnabled => false;
        #endregion IWinbackAdmission

        #region ILongTermFreeUserPromoConfigProvider
        /// <summary>
        /// Fixed false; this does not consult the winbackState variable that the class writes.
        /// </summary>
        public bool IsInWinback => false;
        #endregion ILongTermFreeUserPromoConfigProvider
	}
}
