using System.Collections.Generic;
using Autodesk.Revit.DB;
using ElraFen.Geometry.Extensions;


namespace ElraFen.Geometry
{
    public class LineComparer : IEqualityComparer<Line>
    {
        public bool Equals(Line x, Line y)
            => LineUtils.AreLinesEqual(x, y);

        public int GetHashCode(Line obj)
        {
            try
            {
                // Hash is the two end point strings joined in order, so a line and its reverse may
                // hash differently.
                return (CurveUtils.GetEndPoint(obj, 0).ToString() + CurveUtils.GetEndPoint(obj, 1).ToString()).GetHashCode();
            }
            catch
            { }

            // Fallback when reading the end points throws.
            return obj.GetHashCode();
        }
    }
}
