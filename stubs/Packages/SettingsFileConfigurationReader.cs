// Stand-in for the maker's configuration package: a reader over a settings file of key=value lines.
using System.IO;

namespace Intuit.DORLEDEX.Accelerators.Configuration
{
    /// <summary>
    /// Reads configuration values from a settings file of "key=value" lines.
    /// </summary>
    public sealed class SettingsFileConfigurationReader : IConfigurationReader
    {
        private readonly string _path;

        public SettingsFileConfigurationReader(string path)
        {
            _path = path;
        }

        /// <inheritdoc />
        public string GetConfiguration(string key)
        {
            foreach (var line in File.ReadAllLines(_path))
            {
                var parts = line.Split('=', 2);
                if (parts.Length == 2 && parts[0] == key)
                {
                    return parts[1];
                }
            }

            return null;
        }
    }
}
