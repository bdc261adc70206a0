namespace ElraFen.Revit.UValue.KValue
{
    /// <summary>
    /// Depths in meters, compared against widths converted from API units.
    /// </summary>
    class Constants
    {
        /// <summary>
        /// when is wall bigger, calculate both sides of the wall. Other part of the wall outside of both sides is
        /// considered as massive (which it might be in some cases)
        /// </summary>
        public const double element_width_for_both_side_counting = 0.2;
        /// <summary>
        /// This value is searching max depth when calculating -ke- and -ki- of the wall. This approximates that
        /// ke and ki is max 100mm and for further depth of the wall it considers just massive part of wall (which mighn
        /// not be true in some cases).
        /// </summary>
        public const double element_max_width_to_search = 0.1;
    }
}
