using Ac.Products.Licence;

namespace ElraFen.Revit.UValue
{
    /// <summary>
    /// This add-in as a component of its package; it holds no parameters, so E-Help and Update use
    /// their built-in addresses.
    /// </summary>
    public static class CurrentComponent
    {
        public static readonly Component Component = new Component(CurrentComponentId.Id);
    }
}
