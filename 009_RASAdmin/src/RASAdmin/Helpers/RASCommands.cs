/*
 * Static facade for COM callers. Initialize starts the process engine once, guarded by a flag, and
 * Execute wraps a command name and JSON parameter text in a RASRequest for the shared entry point.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.InteropServices;

namespace RASAdmin.Helpers
{
    [ComVisible(true)]
    public static class RASCommands
    {
        private static readonly RASCommandsEntryPoint RASEntryPoint = new RASCommandsEntryPoint();

        private static bool IsInitialized = false;

        public static void Initialize()
        {
            if (!IsInitialized)
            {
                RASCommandsEntryPoint.Initialize();
                IsInitialized = true;
            }
        }

        /// <summary>
        /// Throws until Initialize has run; JSON that is invalid or not an object makes
        /// JObject.Parse throw before any process runs.
        /// </summary>
        public static object Execute(string command, string parameters) 
        {
            if (!IsInitialized)
            {
                throw new Exception("RAS Commands is not initalized.");
            }

            var request = new RASRequest
            {
                ProcessName = command,
                Parameters = JObject.Parse(parameters)
            };

            return RASEntryPoint.ExecuteProcess(request);
        }
    }
}
