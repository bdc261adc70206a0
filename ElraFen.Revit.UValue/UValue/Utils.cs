using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;

namespace ElraFen.Revit.UValue.UValue
{
    public static class Utils
    {
        /// <summary>
        /// The categories whose types have layers to calculate: walls, floors, roofs, ceilings and
        /// foundations.
        /// </summary>
        public static readonly BuiltInCategory[] HostCategories =
        {
            BuiltInCategory.OST_Walls, BuiltInCategory.OST_Floors, BuiltInCategory.OST_Roofs,
            BuiltInCategory.OST_Ceilings, BuiltInCategory.OST_StructuralFoundation
        };

        /// <summary>
        /// The number as text for the calculation trace.
        /// </summary>
        public static string debugDouble(double value)
        {
            return value.ToString("0.####", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The host objects of the host categories among the elements.
        /// </summary>
        public static List<Element> FilterElements(List<Element> elements)
        {
            return elements.Where(e => e is HostObject && e.Category != null
                && HostCategories.Any(c => (int)c == e.Category.Id.IntegerValue)).ToList();
        }

        /// <summary>
        /// Each element's type, once each.
        /// </summary>
        public static List<Element> GetDistinctObjectTypes(List<Element> elements)
        {
            return elements.Select(e => e.Document.GetElement(e.GetTypeId())).Where(t => t != null).Distinct().ToList();
        }
    }
}
