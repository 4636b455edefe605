using System.Diagnostics.CodeAnalysis;

namespace OfficeSuite.TagManager.MsTagManager.Types
{
    /// <summary>
    /// Reads typed values of the tag manager's keys; a missing key gives false.
    /// </summary>
    public interface ITagManagerReader
    {
        bool TryGetString(string key, [MaybeNullWhen(false)] out string value);

        bool TryGetBool(string key, out bool value);

        bool TryGetInt(string key, out int value);

        bool TryGetUInt(string key, out uint value);

        bool TryGetVersion(string key, [NotNullWhen(true)] out Version? value);
    }
}
