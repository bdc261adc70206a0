using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ElraFen.ElementUtils
{
    public static class CollectorUtils
    {
        public static Element GetElement(Document document, ElementId id)
        {
            return document.GetElement(id);
        }

        /// <summary>
        /// Every element of the given class in the document, collected anew on each call.
        /// </summary>
        public static List<Element> GetElementsOfCategoryClass(Document document, Type type)
        {
            return new FilteredElementCollector(document).OfClass(type).ToList();
        }
    }
}
