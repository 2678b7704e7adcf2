using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using De.Lantavo.Common;

namespace De.Lantavo.GraphicsEngine
{
    /// <summary>
    /// Graphics engine command that holds its parameters and defines the execution order.
    /// </summary>
    public class LantavoGffCommand : IComparable
    {
        #region Properties

        /// <summary>
        /// Gets the Gff execution command type.
        /// </summary>
        public LantavoGffCommandType CommandType
        {
            get
            {
                // Delegates to the parameter, which the constructor guarantees is non-null, so
                // this getter never throws.
                return this.CommandParameter.CommandType;
            }
        }

        /// <summary>
        /// Gets the parameter that are used to run the graphics engine method.
        /// </summary>
        public LantavoGffCommandParameter CommandParameter { get; private set; }

        /// <summary>
        /// Gets or sets the time needed to execute the engine call.
        /// </summary>
        public TimeSpan ExecutionTime { get; set; }

        /// <summary>
        /// Gets the reference identifier that is used to assign executions result like
        /// processed graphics data to this command parameter object.
        /// </summary>
        public long ReferenceId { get; private set; }

        /// <summary>
        /// Gets the file to log to
        /// </summary>
        public string LogFile
        {
            get
            {
                // Normalises null to empty so that log consumers never need a null check.
                return (this.CommandParameter.LogFile ?? string.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGffCommand"/> class.
        /// </summary>
        /// <param name="commandParameter">
        /// Parameters that are used to run the graphics engine method.
        /// </param>
        /// <param name="referenceId">
        /// The reference identifier that is used to assign executions result like
        /// processed graphics data to this command parameter object.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "commandParameter is checked in the ctor.")]
        public LantavoGffCommand(LantavoGffCommandParameter commandParameter, long referenceId)
        {
            // ReSharper disable once ExceptionNotDocumentedOptional
            if (commandParameter == null)
            {
                // Every other member dereferences CommandParameter without checking, so null is
                // rejected here.
                throw new ArgumentNullException("commandParameter");
            }

            this.CommandParameter = commandParameter;
            // Nothing here enforces uniqueness. Two commands with the same id would get mixed up
            // when results are assigned back.
            this.ReferenceId = referenceId;
        }

        /// <summary>
        /// Checks if the command is a scanner command of the specified type.
        /// </summary>
        /// <param name="scannerCommand">
        /// The scanner command.
        /// </param>
        /// <returns>
        /// <c>true</c> if the command is  a scanner command of the specified type, <c>false</c> otherwise.
        /// </returns>
        public bool IsScannerCommand(LantavoScannerCommand scannerCommand)
        {
            var scannerParameter = this.CommandParameter as LantavoGffCommandParameterScanner;
            // A non-scanner parameter gives null, and null never equals an enum value, so the
            // result is false rather than an exception.
            return scannerParameter?.ScannerCommand == scannerCommand;
        }

        /// <summary>
        /// Generate current state as string.
        /// </summary>
        /// <returns>
        /// The state as string.
        /// </returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "(CommandType={0}, ReferenceId={1}, CommandParameter={2})", this.CommandType, this.ReferenceId, this.CommandParameter);
        }
        
        /// <summary>
        /// Compare with another object
        /// </summary>
        /// <param name="obj">
        /// The comparison object.
        /// </param>
        /// <returns>
        /// Result of the comparison.
        /// </returns>
        public int CompareTo(object obj)
        {
            // Reference equality comes first, so comparing an instance with itself costs nothing.
            if (this == obj)
            {
                return 0;
            }

            var otherCommand = obj as LantavoGffCommand;
            if (otherCommand == null)
            {
                // Non-commands and null sort before every command, because this instance reports
                // itself as greater.
                return 1;
            }

            // The priority decides first, with higher priorities sorting first.
            var result = otherCommand.CommandParameter.CommandPriority.CompareTo(this.CommandParameter.CommandPriority);

            // if command priorities are identical compare job rank
            if (result == 0)
            {
                // The sign is inverted so that a higher JobRank sorts first among equal
                // priorities. For example, ranks 2.0 and 1.0 give -(1) = -1, so the 2.0 command
                // comes first. If either rank is NaN, double.CompareTo treats NaN as the smallest
                // value.
                result = -this.CommandParameter.JobRank.CompareTo(otherCommand.CommandParameter.JobRank);
            }

            return result;
        }
    }
}
