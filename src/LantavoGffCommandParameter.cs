namespace De.Lantavo.GraphicsEngine
{
    using System;
    using System.Globalization;
    using System.Runtime.Remoting.Lifetime;

    using De.Lantavo.Common;

    /// <summary>
    /// Parameter that are used to run a graphics engine method.
    /// </summary>
    public class LantavoGffCommandParameter : MarshalByRefObject
    {
        /// <summary>
        /// Gets the Custom identification property.
        /// </summary>
        public object Tag { get; private set; }

        /// <summary>
        /// Gets the Gff execution command type.
        /// </summary>
        public LantavoGffCommandType CommandType { get; private set; }

        /// <summary>
        /// Gets the Gff execution priority.        
        /// </summary>
        public LantavoGffCommandPriority CommandPriority { get; private set; }

        /// <summary>
        /// Gets or sets the job rank used for detailled commmand scheduling
        /// </summary>
        public double JobRank { get; set; }

        /// <summary>
        /// Gets or sets the file to log to
        /// </summary>
        public string LogFile { get; set; }

        /// <summary>
        /// Gets the progress event handler.
        /// </summary>
        public EventHandler<LantavoExecutingCommandProgressEventArgs> ProgressEventHandler { get; private set; }
        
        /// <summary>
        /// Gets or sets the original file name, of the input files (GffDesktopPageDetector have temporary files)
        /// </summary>
        public string OriginalFileName { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGffCommandParameter"/> class.
        /// </summary>
        /// <param name="commandType">
        /// Type of the execution Command.
        /// </param>
        /// <param name="commandPriority">
        /// Execution priority.
        /// </param>
        /// <param name="tag">
        /// Custom object that can be used to identify the command.
        /// </param>
        /// <param name="progressEventHandler">
        /// Event handler that should be informed about progress.
        /// </param>
        [LantavoTraceEntryExitAttribute]
        public LantavoGffCommandParameter(
            LantavoGffCommandType commandType,
            LantavoGffCommandPriority commandPriority,
            object tag,
            EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
        {            
            // The command type and priority are fixed at construction. JobRank and LogFile stay
            // mutable so that the scheduler can adjust them later.
            this.CommandPriority = commandPriority;
            this.CommandType = commandType;
            this.Tag = tag;
            this.ProgressEventHandler = progressEventHandler;
        }

        /// <summary>
        /// Obtains a lifetime service object to control the lifetime policy for this instance.
        /// </summary>        
        /// <returns>
        /// An object of type <see cref="T:System.Runtime.Remoting.Lifetime.ILease"/> used to control the lifetime policy for this instance. This is the current lifetime service object for this instance if one exists; otherwise, a new lifetime service object initialized to the value of the LifetimeServices.LeaseManagerPollTime property.
        /// </returns>
        [LantavoTraceEntryExitAttribute]
        public override object InitializeLifetimeService()
        {
            // Passes remoting proxies across AppDomains or processes. Without a custom lease, the
            // default lifetime could collect the object while a long engine call still holds a
            // proxy.
            ILease lease = (ILease)base.InitializeLifetimeService();
            // Five minutes of initial life, extended to at least five minutes on each remote call.
            // Sponsors get two minutes to answer before the lease expires.
            lease.InitialLeaseTime = TimeSpan.FromMinutes(5);
            lease.RenewOnCallTime = TimeSpan.FromMinutes(5);
            lease.SponsorshipTimeout = TimeSpan.FromMinutes(2);
            return lease;
        }

        /// <summary>
        /// Generate current state as string.
        /// </summary>
        /// <returns>
        /// The state as string.
        /// </returns>
        public override string ToString()
        {
            // Uses the invariant culture so that log output looks the same on every locale.
            return string.Format(CultureInfo.InvariantCulture, "(CommandType={0}, CommandPriority={1})", this.CommandType, this.CommandPriority);
        }
    }
}
