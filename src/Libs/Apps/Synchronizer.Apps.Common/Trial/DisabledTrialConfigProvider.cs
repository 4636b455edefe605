/*
 * Reports trial as always disabled. The Changed event ignores subscriptions because nothing here
 * ever changes, and GetTrialConfig returns one shared instance.
 */
using OfficeSuite.TagManager.Trial;

namespace MiraLor.Controls.Dialogs.Trial.TrialConfigProvider;

public sealed class DisabledTrialConfigProvider : ITrialConfigurationProvider
{
    public event EventHandler? Changed { add { } remove { } }
    private static readonly TrialConfiguration Config = new(false, 0);
    
    
    public bool IsTrialEnabled => false;

    public TrialConfiguration GetTrialConfig() => Config;
}
