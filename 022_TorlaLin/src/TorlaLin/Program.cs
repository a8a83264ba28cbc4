/*
 * Launches the engine from the command line. Main rejects an empty argument list and then lets
 * ShadowRunner relaunch the program. A run not started from the copy and not given
 * /suppressShadowCopy:true copies the executable and starts the copy without waiting. A run not
 * yet in a shadow-copying AppDomain re-executes itself inside one, and only a run past both checks
 * reaches MainWorker. RealMain strips the /appAdapterArgs and /engineCommandArgs values, builds
 * engine arguments, storage and logging, then either configures and schedules one adapter or runs
 * one engine command. Exit code 0 means success and 1 means failure, and any exception inside
 * RealMain is reported on both error and output streams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TalvaLio;
using Newtonsoft.Json;
using TalvaLio.Engine;
using TalvaLio.Model;
using TalvaLio.Utilities;

namespace TorlaLin
{
    static class Program
    {
        /// <summary>
        /// Switch names whose values RealMain collects; matching ignores case, so /APPADAPTERARGS:x
        /// also counts.
        /// </summary>
        private const string AddapterParams = "appAdapterArgs";
        private const string EngineCommands = "engineCommandArgs";

        /// <summary>
        /// The main entry point for the launcher.
        /// </summary>
        [System.STAThread]
        static int Main( string[] args )
        {
            // No arguments means nothing to do, reported as failure before any shadow copy is
            // made.
            if (args == null || args.Length == 0)
            {
                return 1;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ShadowRunner shadowRunner = new ShadowRunner(args, true);

            // The parent process returns 0 as soon as the copy is started; the copy's own exit
            // code is neither waited for nor passed on.
            if (shadowRunner.ShouldCopyAndRun)
            {
                shadowRunner.CopyAndRun(args);
                return 0;
            }

            // In the copy, or when shadowing is suppressed, the program re-runs itself in a
            // shadow-copying domain and returns that run's exit code. Inside that domain this
            // check is false, so control falls through.
            if (shadowRunner.ShouldLaunchShadowedDomain)
            {
                return shadowRunner.ShadowAndRun(args);
            }

            // Do the same thing as normal ...
            shadowRunner.SetupAssemblyResolver();
            // Assemblies the loader cannot find are now looked up by the resolver hooked just
            // above, in the current directory by default.
            return MainWorker(args);
        }

        static int MainWorker(string[] args)
        {
            // Registering the handler first means exceptions escaping RealMain's own catch are
            // still printed.
            Initialize();
            return RealMain(args);
        }

        static void Initialize()
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        private static int RealMain(string[] args)
        {
            try
            {
                // 1 for failure, 0 for success
                int retCode = 0;

                // Each call removes its switches from args, so after both calls args holds only
                // the remaining engine arguments. For example, /engineCommandArgs:SyncNow
                // /engineCommandArgs:A1 /engineCommandArgs:C1 gives engineCommands [SyncNow, A1,
                // C1].
                var appAdapterCommands = GetAndRemoveArgs(ref args, AddapterParams);
                var engineCommands = GetAndRemoveArgs(ref args, EngineCommands);

                // With nothing left at all, the run succeeds without opening storage.
                if (args == null || args.Length == 0)
                {
                    if (appAdapterCommands == null || appAdapterCommands.Length == 0)
                    {
                        if (engineCommands == null || engineCommands.Length == 0)
                        {
                            return 0;
                        }
                    }
                }

                // Storage is opened before logging so the database log writer can be given it.
                EngineCommandLineArgs processedArgs = new EngineCommandLineArgs(args);
                SQLiteStorage storage = GetStorage(processedArgs);

                SetupLogging(processedArgs, storage);

                using (AdapterManager manager = new AdapterManager(processedArgs, storage))
                {
                    // An id that matches no app adapter is then tried as a connectivity adapter.
                    // If neither matches, it is an error.
                    if (processedArgs.AppAdapter != null)
                    {

                        // This is an App Adapter command.
                        var appAdapter = manager.Adapters.FirstOrDefault(x => x.Id.ToUpper() == processedArgs.AppAdapter.ToUpper());
                        if (appAdapter != null)
                        {
                            // appAdapterCommands is never null here, so an empty array sends
                            // ConfigureAdapter to the default provider. A failed configuration
                            // skips scheduling and sets exit code 1.
                            if (!manager.ConfigureAdapter(appAdapter, appAdapterCommands))
                            {
                                retCode = 1;
                            }
                            else
                            {
                                manager.ScheduleTasks(appAdapter);
                            }
                        }
                        else
                        {
                            // this is a con adapter command
                            var conAdapter =
                                manager.Connectivity.FirstOrDefault(
                                    x => x.Id.ToUpper() == processedArgs.AppAdapter.ToUpper());

                            if (conAdapter != null)
                            {
                                if (!manager.ConfigureAdapter(conAdapter, appAdapterCommands))
                                {
                                    retCode = 1;
                                }
                                else
                                {
                                    manager.ScheduleTasks(conAdapter);
                                }
                            }
                            else
                            {
                                throw new ArgumentException(string.Format("There is no app adapter '{0}'.", processedArgs.AppAdapter));
                            }
                        }
                    }
                    else if (engineCommands != null && engineCommands.Length > 0)
                    {
                        // This is a engine command.
                        switch (engineCommands[0].ToUpper())
                        {
                            // Commands match case-insensitively. An unknown command or a wrong
                            // argument count breaks out with exit code 0, having done nothing.
                            case "SHOWLOG":
                                manager.ShowLog();
                                break;

                            case "SYNCNOW":
                                // SyncNow needs three entries: the command, the app adapter id and
                                // the connectivity adapter id, as in [SyncNow, A1, C1].
                                if (engineCommands.Length != 3) // adapter name and conadapter path
                                {
                                    break;
                                }
                                manager.RunSyncNow(engineCommands[1], engineCommands[2]);
                                break;

                            case "GETAPPADAPTERCONFIG":
                                if (engineCommands.Length != 2) // adapter name 
                                {
                                    break;
                                }
                                // The JSON configuration is written to standard output for the
                                // calling program to read.
                                Console.Out.WriteLine(manager.GetAppAdapterConfig(engineCommands[1]));
                                break;

                            case "GETCONADAPTERCONFIG":
                                if (engineCommands.Length != 2) // adapter name 
                                {
                                    break;
                                }
                                Console.Out.WriteLine(manager.GetConAdapterConfig(engineCommands[1]));
                                break;


                            case "RESET":
                                if (engineCommands.Length != 3) // adapter name and conadapter path
                                {
                                    break;
                                }
                                manager.ResetDataSync(engineCommands[1], engineCommands[2]);
                                break;

                            case "HARDRESET":
                                if (engineCommands.Length != 3) // adapter name and conadapter path
                                {
                                    break;
                                }
                                manager.HardReset(engineCommands[1], engineCommands[2]);
                                break;

                            case "STATE":
                                if (engineCommands.Length != 2)
                                {
                                    break;
                                }
                                // A null status, like a status with no failed job, leaves the exit
                                // code at 0.
                                AdapterStatus status = manager.GetAppAdapterState(engineCommands[1]);
                                // Any job whose last run failed fails; a null result, meaning it
                                // never ran, does not.
                                var job = status?.JobStatuses.FirstOrDefault(x => x.JobState.LastRunSucceeded == false);
                                if (job?.JobState.LastRunSucceeded == false)
                                {
                                    retCode = 1;
                                }
                                break;

                            case "DOWNLOAD":
                                // Download needs five entries: the command, the app adapter id,
                                // the connectivity adapter id, the source path and the destination
                                // path.
                                if (engineCommands.Length != 5)
                                {
                                    break;
                                }
                                // The download is waited for, so its error is reported below.
                                manager.Download(engineCommands[1], engineCommands[2], engineCommands[3], engineCommands[4]).Wait();
                                break;
                        }
                    }

                    // The engine is released before the using block ends; the Dispose that follows
                    // then finds it already cleared.
                    manager.DisposeEngine();
                }

                return retCode;
            }
            catch (Exception ex)
            {
                // The full exception, stack included, goes to the error stream, while standard
                // output gets only the JSON form for a calling program to parse.
                Console.Error.WriteLine(ex.ToString());
                Console.Error.WriteLine();

                // print out error to command line in json
                Console.Out.WriteLine(JsonSerializerHelper.Serialize(new EngineError(ex)));
                return 1;
            }
        }

        private static string[] GetAndRemoveArgs(ref string[] args, string typeOfArgs)
        {
            List<string> argsToProcess = new List<string>();
            List<string> argsToKeep = new List<string>();

            // A switch is a slash, a name up to the first colon, and an optional value after it.
            // For example, /engineCommandArgs:SyncNow gives the name enginecommandargs and the
            // value SyncNow, and a switch with no colon gives an empty value.
            Regex paramDetector = new Regex(@"^/(?<argName>[^:]+)(:(?<argValue>.*))?");
            foreach (var arg in args)
            {
                Match isParam = paramDetector.Match(arg);

                if (isParam.Success)
                {
                    string argName = isParam.Groups["argName"].Value.ToLower();
                    string argValue = isParam.Groups["argValue"].Value;

                    // Each matching occurrence adds one value, in argument order, and is dropped
                    // from args.
                    if (argName.ToUpper() == typeOfArgs.ToUpper())
                    {
                        argsToProcess.Add(argValue);
                        continue;
                    }
                }
                // Non-switch arguments and other switches are kept in their original order.
                argsToKeep.Add(arg);
            }

            // args is replaced through ref, so the caller sees the reduced array.
            args = argsToKeep.ToArray();

            return argsToProcess.ToArray();
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex;
            // A thrown object that is not an Exception is ignored.
            if ((ex = e.ExceptionObject as Exception) != null)
            {
                Console.Error.WriteLine($"==> Error : {ex}");
            }
        }

        private static SQLiteStorage GetStorage(EngineCommandLineArgs processedArgs)
        {
            return SQLiteStorage.GetNewInstance(processedArgs.DatabasePath);
        }

        private static void SetupLogging(EngineCommandLineArgs processedArgs, SQLiteStorage storage)
        {
            LogManager.SetupLogging(processedArgs.Logs);
            // The configured log outputs are set up first. The database listener is added
            // afterwards unless any log type is nodb, ignoring case.
            if (processedArgs.Logs.Any(logType => string.Equals("nodb", logType, StringComparison.InvariantCultureIgnoreCase)))
            {
                return;
            }

            LogManager.SetupLogging(new LogTraceListener(new TalvaLio.Engine.DbLogWriter(null, storage)));
        }

        
    }
}
