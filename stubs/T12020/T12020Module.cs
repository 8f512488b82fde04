// Stand-in for the T1 2020 tax module plug-in that ModuleProvider loads from T12020.dll.
using Intuit.Tax.Global.Module;

namespace TaxModules
{
    /// <summary>
    /// T1 tax module for 2020.
    /// </summary>
    public class T12020Module : GlobalModule
    {
    }
}
