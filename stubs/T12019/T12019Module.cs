// Stand-in for the T1 2019 tax module plug-in that ModuleProvider loads from T12019.dll.
using Intuit.Tax.Global.Module;

namespace TaxModules
{
    /// <summary>
    /// T1 tax module for 2019.
    /// </summary>
    public class T12019Module : GlobalModule
    {
    }
}
