/*
 * Starts the launcher. An update command line is handled first and exits at once. Otherwise a
 * single-instance guard either raises the running copy or loads global values and runs MainForm.
 * Exit codes pass through Environment.ExitCode, which Exit sets and Main returns.
 */
using System;
using System.Windows.Forms;
using zalvador.Ui;
using zalvador.Util;

namespace zalvador
{
    /// <summary>
    /// These values are the process exit codes that Main returns as int.
    /// </summary>
    public enum ReturnCodes
    {
        Ok = 0,
        Exception = 1,
        SelfUpdateCancel = 2,
        AlreadyRunning = 3,
    }

    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // update mode: zalvador.exe update <exe> <manifest> <dir>
            if (args.Length > 0 && SelfUpdateTool.ExecuteCommandLine(args))
            {
                return Environment.ExitCode;
            }

            using (var spi = new SingleProgramInstance(m.SPI_KEY))
            {
                if (!spi.IsSingleInstance)
                {
                    spi.RaiseOtherProcess();
                    return (int)ReturnCodes.AlreadyRunning;
                }
                // Blocks until global values load, so MainForm never starts without them.
                // GetAwaiter().GetResult() rethrows the original exception rather than an
                // AggregateException.
                GlobalValues.LoadGlobalValues().GetAwaiter().GetResult();
                Application.Run(new MainForm());
            }
            return Environment.ExitCode;
        }

        /// <summary>
        /// Sets the exit code and closes the windows; the calling handler runs on to its end.
        /// </summary>
        public static void Exit(ReturnCodes code)
        {
            Environment.ExitCode = (int)code;
            Application.Exit();
        }

        public static ReturnCodes MakeErrCode(ReturnCodes code, string message)
        {
            // Writes, for example, "AlreadyRunning: text" to standard error and hands the same
            // code back.
            Console.Error.WriteLine($"{code}: {message}");
            return code;
        }
    }
}
