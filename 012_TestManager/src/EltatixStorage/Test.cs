using System;
using Evlevex;

namespace EltatixStorage {

    /// <summary>
    /// A reference to a test
    /// </summary>
    public interface Test : IComparable {

        /// <summary>
        /// The setup
        /// </summary>
        NamedFieldIndex Setup { get; }

        /// <summary>
        /// The battery
        /// </summary>
        NamedFieldIndex Battery { get; }

        /// <summary>
        /// The Results
        /// </summary>
        NamedFieldIndex Results { get; }

        /// <summary>
        /// The start of the test
        /// </summary>
        DateTime Start { get; }

        /// <summary>
        /// The duration of the test
        /// </summary>
        TimeSpan Duration { get; }

        /// <summary>
        /// Additional test infomation
        /// </summary>
        Object Testspace { get; }

        /// <summary>
        /// Name of the test
        /// </summary>
        String Name { get; }
    }
} // EltatixStorage
