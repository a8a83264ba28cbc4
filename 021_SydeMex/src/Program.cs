/*
 * Starts the application, using ShadowRunner to pick among three paths: copy the program and run
 * the copy, launch a shadowed domain, or run directly. On the direct path, MainWorker opens the
 * SQLite storage named by the command line and routes trace output to a log writer on that
 * storage. It then hands the arguments and storage to the main form and shows unhandled exceptions
 * in an error dialog.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using TalvaLio;
using TalvaLio.Engine;
using TalvaLio.Model;
using TalvaLio.Utilities;

namespace SydeMex
{
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
            Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			ShadowRunner runner = new ShadowRunner(args, true);
			if (runner.ShouldCopyAndRun)
			{
				runner.CopyAndRun(args);
				// The copied program does the actual work, so this process exits with code 0
				// straight away.
				return 0;
			}
			else if (runner.ShouldLaunchShadowedDomain)
			{
				return runner.ShadowAndRun(args);
			}
			else
			{
				runner.SetupAssemblyResolver();
				return MainWorker(args);
			}
		}

		public static int MainWorker(string[] args)
		{
			EngineCommandLineArgs processedArgs = new EngineCommandLineArgs(args);
			// Storage is opened before logging is set up, because the log writer writes into the
			// same storage.
			SQLiteStorage storage = GetStorage(processedArgs);
			SetupLogging(processedArgs, storage);

			MainForm form = new MainForm();
			// This must come before Application.Run, since the form's OnLoad builds its engine
			// from this storage.
			form.Initialize(processedArgs, storage);
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
			Application.ThreadException += Application_ThreadException;
			Application.Run(form);
			return 0;
		}

        private static SQLiteStorage GetStorage(EngineCommandLineArgs processedArgs)
        {
            return SQLiteStorage.GetNewInstance(processedArgs.DatabasePath);
        }

		static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// Non-Exception objects become null through the cast before they are passed to the
			// dialog.
			using (ErrorForm errorForm = new ErrorForm(e.ExceptionObject as Exception))
			{
				errorForm.ShowDialog();
			}
		}

		static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			using (ErrorForm errorForm = new ErrorForm(e.Exception))
			{
				errorForm.ShowDialog();
			}
		}

		private static void SetupLogging(EngineCommandLineArgs args, SQLiteStorage storage)
		{
			DbLogWriter writer = new DbLogWriter(null, storage);
			TraceListener listener = new LogTraceListener(writer);
			LogManager.SetupLogging(listener);
		}
	}
}
