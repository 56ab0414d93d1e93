using System;

namespace NortaLix.Uplpad.Service
{
    public static class RDUCommon
    {
        /// <summary>
        /// A zip file name that starts with the consultation id and differs on every call.
        /// </summary>
        public static string GenerateFileName(string huizhenId)
        {
            return huizhenId + "_" + Guid.NewGuid().ToString("N") + ".zip";
        }
    }
}
