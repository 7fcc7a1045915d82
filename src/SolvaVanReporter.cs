using System;
using System.Collections.Generic;

namespace PDS.Geo.Core
{
    /// <summary>
    /// Collects the warnings found while parsing a PDS label
    /// </summary>
    public class SolvaVanReporter
    {
        private List<string> objWarnings = new List<string>();
        /// <summary>
        /// Keys already logged, kept apart from the warning text, so each key warns only once.
        /// </summary>
        private HashSet<string> objUniqueKeys = new HashSet<string>();

        /// <summary>
        /// Creates an empty reporter
        /// </summary>
        public SolvaVanReporter()
        {
        }

        /// <summary>
        /// Gets the warnings logged, in the order they were logged
        /// </summary>
        public IReadOnlyList<string> Warnings
        {
            // A read-only view over the list, so callers cannot add to it but still see warnings
            // logged later.
            get { return objWarnings.AsReadOnly(); }
        }

        /// <summary>
        /// Logs the warning unless one with the same unique key was already logged; a null reporter logs nothing
        /// </summary>
        /// <param name="inReporter"></param>
        /// <param name="inWarning"></param>
        /// <param name="inUniqueKey"></param>
        public static void LogWarningUnique(SolvaVanReporter inReporter, string inWarning, string inUniqueKey)
        {
            // Add returns false for a key already seen, so only the first warning for a key is
            // kept.
            if (inReporter != null && inReporter.objUniqueKeys.Add(inUniqueKey))
                inReporter.objWarnings.Add(inWarning);
        }
    }
}
