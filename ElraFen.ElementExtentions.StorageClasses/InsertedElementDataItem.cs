using Autodesk.Revit.DB;

namespace ElraFen.ElementExtentions.StorageClasses
{
    /// <summary>
    /// One placed element and the element it was placed for.
    /// </summary>
    public class InsertedElementDataItem
    {
        public Element RelatedElement;
        public Element InsertedElement;
    }
}
