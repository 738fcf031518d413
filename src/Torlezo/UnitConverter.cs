namespace Torlezo
{
    /// <summary>
    /// Converts the host's internal units, feet and square feet, to metres and square metres.
    /// </summary>
    public static class UnitConverter
    {
        public static double InternalToMeter(this double value)
        {
            return value * 0.3048;
        }

        public static double InternalToSqMeter(this double value)
        {
            return value * 0.09290304;
        }
    }
}
