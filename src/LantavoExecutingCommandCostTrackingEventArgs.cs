namespace De.Lantavo.GraphicsEngine
{
    using JetBrains.Annotations;
    using De.Lantavo.Common.Model;

    /// <summary>
    /// Cost tracking data event args.
    /// </summary>
    public class LantavoExecutingCommandCostTrackingEventArgs : LantavoExecutingCommandBaseEventArgs
    {
        /// <summary>
        /// Gets the cost tracking data.
        /// </summary>
        public LantavoCostTrackingData CostTrackingData { get; private set; }

        /// <summary>
        /// Gets the print object id.
        /// </summary>
        public long PrintObjectId { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoExecutingCommandCostTrackingEventArgs"/> class.
        /// </summary>
        /// <param name="costTrackingData">
        /// The cost tracking data.
        /// </param>
        /// <param name="command">
        /// The command.
        /// </param>
        /// <param name="printObjectId">
        /// The print object id.
        /// </param>
        public LantavoExecutingCommandCostTrackingEventArgs([NotNull] LantavoGffCommand command, LantavoCostTrackingData costTrackingData, long printObjectId)
            : base(command)
        {
            // Both values are stored unchecked. The id links the data back to the print entry's
            // PrintObjectId.
            this.CostTrackingData = costTrackingData;
            this.PrintObjectId = printObjectId;
        }
    }
}
