/*
 * Launcher error codes, numbered from 1, and an exception that carries a launcher error message.
 */
using System;

namespace zalvador.Util
{
    public enum LauncherErrorCode
    {
        MissingToDir = 1,
        MissingManifest,
        MissingFromDir,
        InvalidManifest,
    }

    public class LauncherException : Exception
    {
        public LauncherException(LauncherErrorCode code, string message) : base(message)
        {
        }
    }
}
