/*
 * Holds one CNC command entry (the command, its code text, a dimension from start or end, a length
 * and a tolerance) as an object that bindings can watch. Each property setter stores the value and
 * then raises PropertyChanged with that property's name, while the constructors raise no event.
 */
using ElraFen.ElementExtentions.StorageClasses.CNC;
using ElraFen.ElementExtentions.StorageClasses.CNC.DataClasses;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ElraFen.ElementExtentions.StorageClasses.CNC.DataClasses
{
    public class CncCommandInfo: INotifyPropertyChanged
    {
        /// <summary>
        /// Leaves CommandCode empty and the numeric values at zero, for callers that fill the
        /// properties afterwards.
        /// </summary>
        public CncCommandInfo()
        {
            
        }

        /// <summary>
        /// Assigns the backing fields rather than the properties, so building an object never
        /// raises PropertyChanged; length comes before tolerance in the parameter order.
        /// </summary>
        public CncCommandInfo(CncCommand command, string commandCode, double dimensionFromStartEnd, double commandLength, double commandTolerance)
        {
            this.command = command;
            this.commandCode = commandCode;
            this.dimensionFromStartEnd = dimensionFromStartEnd;
            this.commandLength = commandLength;
            this.commandTolerance = commandTolerance;
        }

        private CncCommand command;
        public CncCommand Command
        {
            get { return command; }
            // The event is raised on every set, even when the new value equals the old one.
            set { command = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Command))); }
        }

        private string commandCode = "";
        public string CommandCode
        {
            get { return commandCode; }
            set { commandCode = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandCode))); }
        }

        private double dimensionFromStartEnd;
        public double DimensionFromStartEnd
        {
            get { return dimensionFromStartEnd; }
            set { dimensionFromStartEnd = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DimensionFromStartEnd))); }
        }

        private double commandTolerance;
        public double CommandTolerance
        {
            get { return commandTolerance; }
            set { commandTolerance = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandTolerance))); }
        }

        private double commandLength;
        public double CommandLength
        {
            get { return commandLength; }
            set { commandLength = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandLength))); }
        }

        /// <summary>
        /// Setters use ?.Invoke, so setting a property with no handler attached does nothing beyond
        /// storing the value.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
