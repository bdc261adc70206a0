/*
 * Pairs a Revit family symbol with a power and a length, and renders them as one text line that
 * identifies the symbol by its element id.
 */
using Autodesk.Revit.DB;

namespace ElraFen.Revit.Extentions.Calculate.Heating
{
    public class RadiatorSymbolInfo
    {
        public FamilySymbol symbol;
        public double Power;
        public double Length;
        public RadiatorSymbolInfo(FamilySymbol symbol, double Power, double Length)
        {
            this.symbol = symbol;
            this.Power = Power;
            this.Length = Length;
        }
        public override string ToString()
        {
            // Prints only the symbol's id and not its name, giving text such as
            // symbolId=123;Power=500;Length=1.2.
            return $"symbolId={symbol.Id};Power={Power};Length={Length}";
        }
    }
}
