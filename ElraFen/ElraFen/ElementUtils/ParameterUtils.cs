using Autodesk.Revit.DB;

namespace ElraFen.ElementUtils
{
    public static class ParameterUtils
    {
        /// <summary>
        /// The element's parameter of that name, null where it has none.
        /// </summary>
        public static Parameter GetParameter(this Element element, string name)
        {
            return element.LookupParameter(name);
        }

        /// <summary>
        /// The element's built-in parameter, null where it has none.
        /// </summary>
        public static Parameter GetParameter(this Element element, BuiltInParameter parameter)
        {
            return element.get_Parameter(parameter);
        }
    }
}
