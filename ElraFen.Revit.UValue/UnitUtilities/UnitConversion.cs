namespace ElraFen.Revit.UnitUtilities
{
    /// <summary>
    /// Converts values from the units the host keeps (feet) to metric ones.
    /// </summary>
    public static class UnitConversion
    {
        private const double MetersPerFoot = 0.3048;

        public static double DUT_METERS_FromApi(this double feet)
        {
            return feet * MetersPerFoot;
        }

        /// <summary>
        /// kg per cubic foot to kg per cubic metre.
        /// </summary>
        public static double DUT_KILOGRAMS_PER_CUBIC_METER_FromApi(this double kilogramsPerCubicFoot)
        {
            return kilogramsPerCubicFoot / (MetersPerFoot * MetersPerFoot * MetersPerFoot);
        }
    }
}
