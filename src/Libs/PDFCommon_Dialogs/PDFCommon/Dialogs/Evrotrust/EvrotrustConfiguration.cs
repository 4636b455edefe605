/*
 * Holds an on/off flag with learn-more and support URLs. A null URL is replaced by a built-in one,
 * while an empty string is kept.
 */
namespace PDFCommon.Dialogs.Evrotrust;

public class EvrotrustConfiguration
{
    public EvrotrustConfiguration(bool isEnabled, string learnMoreUrl, string contactSupportUrl)
    {
        IsEnabled = isEnabled;
        LearnMoreUrl = learnMoreUrl ?? "https://evrotrust.com/solutions/electronic-signature/";
        ContactSupportUrl = contactSupportUrl ?? "https://accounts.vendor.example?redirect=https%3A%2F%2Fsupport.vendor.example%2Fhc%2Frequests%2Fnew%3Fplatform%3Dwindows%26product%3Dmobipdf";
    }
    

    public bool IsEnabled { get; }

    public string LearnMoreUrl { get; }

    public string ContactSupportUrl { get; }
}
