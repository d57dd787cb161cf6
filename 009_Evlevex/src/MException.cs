using System;
using System.Linq;

namespace Evlevex
{
    /// <summary>
    /// Exception type used where encapsulation of the InnerException 
    /// to a specific exception type is desired.
    /// </summary>
    public class MException : Exception 
    {
        /// <summary>
        /// Additional information to include about the exception. Context sensitive!
        /// Should NOT include any patient data or other sensitive data that could be used 
        /// to invade patient privacy or exploit other vulnerabilities.
        /// </summary>
        public string Info { get; private set; }

        /// <summary>
        /// Additional details of the Info field.
        /// </summary>
        public string Details { get; private set; }

        /// <summary>
        /// Holds the same exception as InnerException, and stays null for constructors given no
        /// inner exception.
        /// </summary>
        public Exception Inner { get; private set; }

        /// <summary>
        /// Constructor to be used when no inner exception exists.
        /// </summary>
        /// <param name="info">Exception info</param>
        public MException(string info) : base(info) { Info = info; }

        /// <summary>
        /// Constructor to be used when there is an inner exception.
        /// </summary>
        /// <param name="info">Exception info</param>
        /// <param name="e">Inner exception</param>
        public MException(string info, Exception e) : base(info, e) { Info = info; Inner = e; }

        /// <summary>
        /// Additional details of the Info field
        /// </summary>
        /// <param name="info">Exception info (separated from the details with a dash (-) in the message)</param>
        /// <param name="details">Additional exception details</param>
        public MException(string info, string details) : base(info + " - " + details) { Info = info; Details = details; }

        /// <summary>
        /// Additional details of the Info field
        /// </summary>
        /// <param name="info">Exception info (separated from the details with a dash (-) in the message)</param>
        /// <param name="details">Additional exception details</param>
        /// <param name="e">Inner exception</param>
        public MException(string info, string details, Exception e) : base(info + " - " + details, e) { Info = info; Details = details; Inner = e; }
        
    }
} 
