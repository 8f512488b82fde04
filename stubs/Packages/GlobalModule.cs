// Stand-in for the maker's tax module package: the base class of every tax module.
namespace Intuit.Tax.Global.Module
{
    /// <summary>
    /// Base class of every tax module.
    /// </summary>
    public abstract class GlobalModule
    {
    }
}
