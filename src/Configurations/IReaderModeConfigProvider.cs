/*
 * Declares the reader-mode provider contract: callers push the reader flag through UpdateIsReader,
 * and a default method reads the ForcedReaderMode bool through TryGetBool.
 */
using MiraLor.TagManager.Providers;

namespace PDFEditorApp.TagManager.Configurations
{
    public interface IReaderModeConfigProvider : MiraLor.TagManager.Providers.ITagManagerBoolProvider, MiraLor.TagManager.Providers.IChangeable
    {
        void UpdateIsReader(bool isReader);

        bool TryGetForcedReaderMode(out bool forcedReaderMode)
        {
            return TryGetBool("ForcedReaderMode", out forcedReaderMode);
        }
    }
}
