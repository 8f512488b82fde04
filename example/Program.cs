// Runs the library's four jobs: dotnet run --project example -- <settings file> <feature> <type> <year>
using System;
using Intuit.DORLEDEX.Accelerators.Configuration;
using Intuit.DORLEDEX.Accelerators.Logging;
using Intuit.DORLEDEX.Profile.TaxModuleProvider;
using Intuit.DORLEDEX.Profile.TaxModuleProvider.Model;
using Intuit.Tax.Global.Module;

// Arguments are read by position, so all four must be given; the first one names the settings file
// the reader opens.
var provider = new ModuleProvider(new StandardErrorLog<ModuleProvider>(), new SettingsFileConfigurationReader(args[0]));
// Enum.Parse matches names case-sensitively by default, so "Hub" parses but "hub" throws.
var feature = Enum.Parse<FeatureType>(args[1]);
var type = Enum.Parse<TaxModuleType>(args[2]);
var year = int.Parse(args[3]);

foreach (var module in provider.GetTaxModules<GlobalModule>(feature, type))
{
    Console.WriteLine($"{module.Key}: {module.Value.GetType().Name}");
}

Console.WriteLine($"year: {Name(provider.GetTaxModule<GlobalModule>(feature, type, year))}");
Console.WriteLine($"latest: {Name(provider.GetLatestTaxModule<GlobalModule>(feature, type))}");
Console.WriteLine($"earliest: {Name(provider.GetEarliestTaxModule<GlobalModule>(feature, type))}");

// Prints "none" when the provider returns null, which it does for a year or key that is not
// configured.
static string Name(GlobalModule module) => module?.GetType().Name ?? "none";
