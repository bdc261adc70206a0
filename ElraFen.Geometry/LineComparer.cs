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
                // The end points' hashes combine regardless of order, so a line and its reverse hash alike.
                return CurveUtils.GetEndPoint(obj, 0).ToString().GetHashCode() ^ CurveUtils.GetEndPoint(obj, 1).ToString().GetHashCode();
            }
            catch
            { }

            // Fallback when reading the end points throws.
            return obj.GetHashCode();
        }
    }
}
