// Stand-in for the MTM tag manager (the MTM client and its server, outside code): a small working replacement
// that serves the values of a container file and watches the file for changes.
// The file is JSON: { "containerVersion": 7, "variables": { "key": "value" }, "dataLayer": { "name": "value" } }.
// A value may hold {{name}}, replaced by the current value of that data-layer variable when it is read.
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text.Json;
using System.Text.RegularExpressions;
using OfficeSuite.TagManager.MsTagManager.Types;
using QuareFen.Core.Contracts;

namespace Stubs
{
    public sealed partial class ContainerTagManager : ITagManagerProxy, IDisposable
    {
        private readonly string path;
        private readonly FileSystemWatcher watcher;
        private readonly Dictionary<string, string> writes = new(StringComparer.Ordinal);
        private readonly object gate = new();
        private Container container;

        public ContainerTagManager(string path)
        {
            this.path = Path.GetFullPath(path);
            container = Container.Load(this.path);
            watcher = new FileSystemWatcher(Path.GetDirectoryName(this.path)!, Path.GetFileName(this.path));
            watcher.Changed += File_Changed;
            watcher.Created += File_Changed;
            watcher.Renamed += File_Changed;
            watcher.EnableRaisingEvents = true;
        }

        public event EventHandler? Changed;

        /// <summary>
        /// Creates the tag manager the way an app's factory hands it to a provider: disposing the owner stops it.
        /// </summary>
        public static Owned<ITagManagerProxy> Create(string path)
        {
            var tagManager = new ContainerTagManager(path);
            return new Owned<ITagManagerProxy>(tagManager, tagManager);
        }

        public ITagManagerReader Snapshot()
        {
            lock (gate)
            {
                return new Reader(container.Variables, GetDataLayer());
            }
        }

        public ITagManagerReader Snapshot(string variableName, string variableValue)
        {
            lock (gate)
            {
                var dataLayer = GetDataLayer();
                dataLayer[variableName] = variableValue;
                return new Reader(container.Variables, dataLayer);
            }
        }

        public IEnumerable<KeyValuePair<string, string>> GetDataLayerVariables()
        {
            lock (gate)
            {
                return GetDataLayer();
            }
        }

        public void UpdateDataLayerVariable(string variableName, string value)
        {
            lock (gate)
            {
                writes[variableName] = value;
            }
        }

        public bool TryGetContainerVersion(out long version)
        {
            lock (gate)
            {
                version = container.Version ?? 0;
                return container.Version.HasValue;
            }
        }

        public bool TryGetString(string key, [MaybeNullWhen(false)] out string value) => Snapshot().TryGetString(key, out value);

        public bool TryGetBool(string key, out bool value) => Snapshot().TryGetBool(key, out value);

        public bool TryGetInt(string key, out int value) => Snapshot().TryGetInt(key, out value);

        public bool TryGetUInt(string key, out uint value) => Snapshot().TryGetUInt(key, out value);

        public bool TryGetVersion(string key, [NotNullWhen(true)] out Version? value) => Snapshot().TryGetVersion(key, out value);

        public void Dispose()
        {
            watcher.EnableRaisingEvents = false;
            watcher.Dispose();
        }

        private Dictionary<string, string> GetDataLayer()
        {
            var dataLayer = new Dictionary<string, string>(container.DataLayer, StringComparer.Ordinal);
            foreach (var write in writes)
                dataLayer[write.Key] = write.Value;

            return dataLayer;
        }

        private void File_Changed(object sender, FileSystemEventArgs e)
        {
            // The writer may still hold the file: try again for a while, and keep the old values if it never reads.
            for (int attempt = 0; attempt < 10; attempt++)
            {
                try
                {
                    var loaded = Container.Load(path);
                    lock (gate)
                    {
                        container = loaded;
                    }

                    Changed?.Invoke(this, EventArgs.Empty);
                    return;
                }
                catch (Exception error) when (error is IOException or JsonException)
                {
                    Thread.Sleep(50);
                }
            }
        }

        private sealed record Container(long? Version, IReadOnlyDictionary<string, string> Variables, IReadOnlyDictionary<string, string> DataLayer)
        {
            public static Container Load(string path)
            {
                using var document = JsonDocument.Parse(File.ReadAllText(path));
                var root = document.RootElement;
                long? version = root.TryGetProperty("containerVersion", out var versionElement) ? versionElement.GetInt64() : null;
                return new Container(version, ReadValues(root, "variables"), ReadValues(root, "dataLayer"));
            }

            private static Dictionary<string, string> ReadValues(JsonElement root, string name)
            {
                var values = new Dictionary<string, string>(StringComparer.Ordinal);
                if (!root.TryGetProperty(name, out var element))
                    return values;

                foreach (var property in element.EnumerateObject())
                {
                    switch (property.Value.ValueKind)
                    {
                        case JsonValueKind.String:
                            values[property.Name] = property.Value.GetString()!;
                            break;
                        case JsonValueKind.True:
                        case JsonValueKind.False:
                            values[property.Name] = property.Value.GetBoolean() ? "true" : "false";
                            break;
                        case JsonValueKind.Number:
                            values[property.Name] = property.Value.GetRawText();
                            break;
                    }
                }

                return values;
            }
        }

        private sealed partial class Reader(IReadOnlyDictionary<string, string> values, IReadOnlyDictionary<string, string> dataLayer) : ITagManagerReader
        {
            public bool TryGetString(string key, [MaybeNullWhen(false)] out string value)
            {
                if (!values.TryGetValue(key, out var raw))
                {
                    value = null;
                    return false;
                }

                value = Placeholder().Replace(raw, match => dataLayer.TryGetValue(match.Groups[1].Value, out var variable) ? variable : string.Empty);
                return true;
            }

            public bool TryGetBool(string key, out bool value)
            {
                value = false;
                return TryGetString(key, out var raw) && bool.TryParse(raw.Trim(), out value);
            }

            public bool TryGetInt(string key, out int value)
            {
                value = 0;
                return TryGetString(key, out var raw) && int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            }

            public bool TryGetUInt(string key, out uint value)
            {
                value = 0;
                return TryGetString(key, out var raw) && uint.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            }

            public bool TryGetVersion(string key, [NotNullWhen(true)] out Version? value)
            {
                value = null;
                return TryGetString(key, out var raw) && Version.TryParse(raw, out value);
            }

            [GeneratedRegex(@"\{\{(.+?)\}\}")]
            private static partial Regex Placeholder();
        }
    }
}
