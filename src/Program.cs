/*
 * Runs the host process: it takes a data file path and the caller's process ID, and shows the vial
 * selection form on the STA main thread. It shuts itself down once the caller process disappears.
 * A background worker polls the caller about every five seconds and forces a garbage collection
 * about every minute. When the caller is gone or the loop throws, the worker calls
 * Application.Exit, which ends Application.Run in Main.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace ThermoFisher.Xcalibur.ExternalAutoSamplerHost32
{
    internal static class Program
    {
        private static int _masterProcessId;
        private static VialSelectionLauncher FormInstance { get; set; }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // Argument 0 is the data file handed to the form and argument 1 is the caller's
            // process ID; a non-numeric ID makes Main return without showing anything.
            if (args.Length != 2) 
            {
                throw new ArgumentException("Usage: ExternalAutoSamplerHost32 \"full file name\" caller-procecss-id");
            }
            try
            {
                if (!Int32.TryParse(args[1], out _masterProcessId))
                {
                    return;
                }
                // Start the background thread to checkc of Xcalibur is still alive
                var backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork += CheckProcessLoop;
                backgroundWorker.RunWorkerAsync();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                FormInstance = new VialSelectionLauncher(args[0]);
                Application.Run(FormInstance);
            }
            catch (Exception ex)
            {
                throw new Exception("ExternalAutoSamplerHost32 : " + ex.Message); // Helps the ExceptionFilter to identify the exception caused by this process
            }
        }
 
        private static void CheckProcessLoop(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            try
            {
                int garbageCollectCountdown = 0;
                int processCheckCountdown = 0;
                bool isRunning = true;
                do
                {
                    garbageCollectCountdown++;
                    processCheckCountdown++;

                    // With the one-second sleep this runs on every fifth pass, at roughly 5, 10
                    // and 15 seconds, and only this check can end the loop.
                    if (processCheckCountdown >= 5)
                    {
                        isRunning = IsMasterProcessStillAlive();
                        processCheckCountdown = 0;
                    }

                    if (garbageCollectCountdown >= 60)
                    {
                        GC.Collect();
                        garbageCollectCountdown = 0;
                    }
                    Thread.Sleep(1000);
                } while (isRunning);
            }
            finally
            {
                // Runs both on normal loop exit and on an exception, so a failure in the monitor
                // also closes the form.
                Application.Exit();
            }
        }

        private static bool IsMasterProcessStillAlive()
        {
            bool isMasterAlive = false;
            Process process = null;
            try
            {
                // GetProcessById throws ArgumentException when no process has that ID, which
                // leaves isMasterAlive false; any other exception is handled the same way.
                process = Process.GetProcessById(_masterProcessId);
                isMasterAlive = true;
            }
            catch (ArgumentException ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
            finally
            {
                if (process != null)
                {
                    process.Dispose();
                    GC.Collect();
                }
            }
            return isMasterAlive;
        }
    }
}
