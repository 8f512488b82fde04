// Stand-in for the maker's configuration package: the reader contract that ModuleProvider calls.
namespace Intuit.DORLEDEX.Accelerators.Configuration
{
    /// <summary>
    /// Reads configuration values by key.
    /// </summary>
    public interface IConfigurationReader
    {
        /// <summary>
        /// Gets the value stored under a key, or null when the key is not configured.
        /// </summary>
        string GetConfiguration(string key);
    }
}
