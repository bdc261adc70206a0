/*
 * Reports whether a Revit family instance is an elbow, meaning its MEP model is a mechanical
 * fitting with part type Elbow.
 */
using System;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;


using ElraFen.Geometry;

using AMath = System.Math;

namespace ElraFen.MepUtils
{
    public class ElbowUtils
    {
        //------------------------------------------------------------------   IsElbow(FamilyInstance fi)
        public static bool IsElbow(FamilyInstance fi)
        {
            // Any exception while reading the model or part type is swallowed, so callers get
            // false rather than an error.
            try
            {
                if (fi != null)
                {
                    if (fi.MEPModel is MechanicalFitting mf)
                    {
                        if (mf.PartType == PartType.Elbow)
                        {
                              return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached for null input, other models, other part types or a caught exception.
            return false;
        }
    }
}
