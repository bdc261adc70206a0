/*
 * Holds the identifier from which the licence component is built.
 */
namespace ElraFen.Revit.UValue
{
    public static class CurrentComponentId
    {
        public const string Id = "ElraFen.Revit.UValue";
    }
}
