using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace TalvaLio.Utilities
{
    /// <summary>
    /// ShadowRunner provides the ability to copy a running executable to the user's local application data directory and run
    /// the executable from that path.
    /// ShadowRunner can be configured to create a copy of itself (with a .ShadowCopy suffix) or to activate an AppDomain with
    /// shadow copying enabled. The main usage scenario for ShadowRunner is to ensure that any DLLs that are loaded by the executable
    /// are not locked. 
    /// The suppress and run shadowed arguments are mutually exclusive.
    /// </summary>
    [Serializable]
    class ShadowRunner
    {
        public const string ShadowCopySuffix = ".ShadowCopy";
        public const string SuppressShadowArgument = "/suppressShadowCopy:true";
        public const string ShadowArgument = "/createShadowCopy:true";
        private const string ShadowBaseStub = @"Sage/ShadowCopies/TalvaLio";

        public string[] Args { get; private set; }
        public string CurrentExecutablePath { get; private set; }
        public string CurrentExecutableName { get; private set; }
        public string WorkingDirectory { get; private set; }

        public string ShadowExecutableDirectory { get; private set; }
        public string CopyExecutablePath { get; private set; }  // qualified executable path to the copied executable.
        public string CopyExecutableName { get; private set; }  // name of the copied executable.
        public bool DoShadow { get; private set; }

        //-------------------------------------------------------------------   
        // ctor
        //-------------------------------------------------------------------   
        /// <summary>
        /// Constructor.  This will attempt to copy the currently executing program to a location under the user's local application data folder.
        /// </summary>
        /// <param name="args">Command line arguments.</param>
        /// <param name="shadowByDefault">Set to true for this executable will shadow itself by default, and false to be enabled by command line arguments.</param>
        public ShadowRunner(string[] args, bool shadowByDefault)
        {
            Args = args;

            if (shadowByDefault)
            {
                // With shadowing on by default, only the suppress argument turns it off; a null
                // argument list leaves it on.
                DoShadow = args == null || !args.Any(a => a.Equals(ShadowRunner.SuppressShadowArgument, StringComparison.InvariantCultureIgnoreCase));
            }
            else
            {
                // With shadowing off by default, only the create argument turns it on; a null
                // argument list leaves it off.
                DoShadow = args != null && args.Any(a => a.Equals(ShadowRunner.ShadowArgument, StringComparison.InvariantCultureIgnoreCase));
            }

            // The entry assembly is what gets copied and relaunched, so this constructor assumes
            // it runs inside the launched executable.
            CurrentExecutablePath = Assembly.GetEntryAssembly().Location;
            CurrentExecutableName = Path.GetFileName(CurrentExecutablePath);
            WorkingDirectory = Directory.GetCurrentDirectory();
        }
        /// <summary>
        /// Constructor.  This will attempt to copy the executable pointed to by exePath to a location under the user's local application data folder.
        /// </summary>
        /// <param name="exePath">The path to the executable to shadow.</param>
        /// <param name="workingDirectory">The path that will be used to create the shadow copy directory.</param>
        public ShadowRunner(string exePath, string workingDirectory)
        {
            // This overload shadows an arbitrary executable and always enables shadowing, ignoring
            // any command-line switches.
            CurrentExecutablePath = exePath;
            CurrentExecutableName = Path.GetFileName(CurrentExecutablePath);
            WorkingDirectory = workingDirectory;
            DoShadow = true;
        }

        //-------------------------------------------------------------------   
        // Method : ShouldCopyAndRun
        //-------------------------------------------------------------------   
        public bool ShouldCopyAndRun
        {
            get
            {
                // If we're already a shadow copy, then don't do it again.  Continue execution directly.
                if( CurrentExecutableName.Contains(ShadowRunner.ShadowCopySuffix) )
                {
                    return false;
                }

                return DoShadow;
            }
        }

        //-------------------------------------------------------------------   
        // Method : ShouldLaunchShadowedDomain
        //-------------------------------------------------------------------   
        public bool ShouldLaunchShadowedDomain
        {
            get
            {
                // Don't launch domain shadowing if we already have it on.
                if (AppDomain.CurrentDomain.SetupInformation.ShadowCopyFiles == "true")
                {
                    return false;
                }

                return true;
            }
        }
        //-------------------------------------------------------------------   
        // Method : CopyAndRun
        //
        //-------------------------------------------------------------------   
        public void CopyAndRun( string[] args )
        {
            // Copy must finish first because it is what sets CopyExecutablePath.
            Copy();

            // Arguments are rebuilt as a single string because ProcessStartInfo takes one command
            // line, not an array.
            ProcessStartInfo info = new ProcessStartInfo(CopyExecutablePath, GetArgumentString(args))
            {
                WorkingDirectory = WorkingDirectory,
                UseShellExecute = false,
            };

            // The started process is not awaited; the caller returns right away and the copy runs
            // on its own.
            Process.Start(info);
        }

        //-------------------------------------------------------------------   
        // Method : Copy
        //
        //-------------------------------------------------------------------   
        public void Copy()
        {
            // Do a quick sanity check before doing any real work.
            if (!ShouldCopyAndRun)
            {
                // Calling Copy from a process that is already a shadow copy, or with shadowing
                // disabled, is treated as a caller error.
                throw new InvalidOperationException();
            }
            ShadowExecutableDirectory = GetShadowExecutableDirectory();

            // Create shadow copy directory as necessary
            if (!Directory.Exists(ShadowExecutableDirectory))
            {
                Directory.CreateDirectory(ShadowExecutableDirectory);
            }

            // Generate the name of the copy
            CopyExecutableName = Path.GetFileNameWithoutExtension(CurrentExecutableName) + ShadowRunner.ShadowCopySuffix + ".exe";
            CopyExecutablePath = Path.Combine(ShadowExecutableDirectory, CopyExecutableName);

            CreateCopyOfFile(CurrentExecutablePath, CopyExecutablePath);


            // handle the config since we constructed the path manually
            string currentConfigFilename = CurrentExecutablePath + ".config";
            string destConfigFilename = CopyExecutablePath + ".config";
            if (File.Exists(currentConfigFilename))
            {
                CreateCopyOfFile(currentConfigFilename, destConfigFilename);
            }
            else
            {
                // With no source config, a stale config left from an earlier copy is deleted so
                // the copy does not run with old settings.
                if (File.Exists(destConfigFilename))
                {
                    File.Delete(destConfigFilename);
                }
            }
        }

        //-------------------------------------------------------------------   
        // Method : ShadowAndRun
        // 
        // Returns:  the exit code of the assembly run in the shadowed domain.
        //-------------------------------------------------------------------   
        public int ShadowAndRun( string[] args )
        {
            if (!ShouldLaunchShadowedDomain)
            {
                throw new InvalidOperationException();
            }

            // The parent domain's evidence and config file are reused so that the child domain
            // runs with the same security and settings.
            AppDomain parentDomain = AppDomain.CurrentDomain;

            // Copy our our config stuff from our current domain.
            AppDomainSetup setup1 = parentDomain.SetupInformation;

            // Setup a new domain with shadow copying enabled
            AppDomainSetup setup = new AppDomainSetup()
            {
                ApplicationName = setup1.ApplicationName + ShadowRunner.ShadowCopySuffix,
                ShadowCopyFiles = "true",
                ConfigurationFile = setup1.ConfigurationFile
            };
            // Because the new domain's application name also carries the suffix, it is distinct
            // from the parent.
            AppDomain monitorDomain = AppDomain.CreateDomain(
                setup.ApplicationName,
                parentDomain.Evidence,  // this is "needed" to ensure that our security requirements are setup correctly.      
                setup);

            // Execute this assembly in the new domain.
            int retVal = monitorDomain.ExecuteAssembly(CurrentExecutablePath, args);
            // The child domain is unloaded only after ExecuteAssembly returns; if that call
            // throws, the domain is never unloaded.
            AppDomain.Unload(monitorDomain);
            return retVal;
        }

        //-------------------------------------------------------------------   
        // Method : SetupAssemblyResolver
        // 
        //-------------------------------------------------------------------   
        static string[] _directories;
        public void SetupAssemblyResolver(string[] directories)
        {
            _directories = directories;
            SetupAssemblyResolver();
        }


        //-------------------------------------------------------------------   
        // Method : SetupAssemblyResolver
        // 
        //-------------------------------------------------------------------   
        public void SetupAssemblyResolver()
        {
            // Each call adds another handler, so calling this twice resolves each request twice.
            AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(Domain_AssemblyResolve);
        }

        //-------------------------------------------------------------------   
        // Method : CreateCopyOfFile
        //
        //-------------------------------------------------------------------   
        void CreateCopyOfFile(string source, string target)
        {
            // If the target exists and is newer, then nothing needs to be done.
            if (File.Exists(target) && !IsNewer(source, target))
            {
                return;
            }

            try
            {
                // Now make the copy, overwriting if it already exists.
                File.Copy(source, target, true);
            }
            catch (Exception copyException)
            {
                // Failures are only traced, so the caller still starts whatever copy already
                // exists at the target path.
                Trace.TraceError("Failed to create a shadow copy '" + target + "': " + copyException.Message);
                // we still want to try to run the exe ... already running copy may still work
            }
        }

        //-------------------------------------------------------------------   
        // Method : IsNewer
        //
        //-------------------------------------------------------------------   
        bool IsNewer(string x, string y)
        {
            FileInfo fx = new FileInfo(x);
            FileInfo fy = new FileInfo(y);

            // Refresh ensures the timestamps are read from disk at the time of the comparison.
            fx.Refresh();
            fy.Refresh();

            return fx.LastWriteTimeUtc > fy.LastWriteTimeUtc;
        }


        //-------------------------------------------------------------------   
        // Method : GetArgumentString
        //
        //-------------------------------------------------------------------   
        string GetArgumentString(string[] args)
        {
            if (args == null)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < args.Length; ++i)
            {
                if (i > 0)
                {
                    sb.Append(' ');
                }

                string arg = args[i];
                // Only arguments containing spaces are quoted; embedded quotes are passed through
                // unchanged. For example, [a, "b c"] gives: a "b c".
                bool hasSpaces = arg.Contains(" ");

                if (hasSpaces)
                {
                    sb.Append('"');
                }
                sb.Append(arg);
                if (hasSpaces)
                {
                    sb.Append('"');
                }
            }

            return sb.ToString();
        }

        //-------------------------------------------------------------------   
        // Method : GetShadowExecutableDirectory
        //
        //-------------------------------------------------------------------   
        string GetShadowExecutableDirectory()
        {
            // This takes the name of the working directory's parent. For example, C:\Apps\Foo\bin
            // gives "Foo", so different install locations get separate shadow folders.
            string fragment = Path.GetFileName(Path.GetDirectoryName(WorkingDirectory));
            string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            localAppData = Path.Combine(localAppData, ShadowBaseStub);          // craft a common base directory
            localAppData = Path.Combine(localAppData, fragment);                // craft a distinguished endpoint
            return localAppData;
        }

        public static Assembly Domain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // With no directories configured, lookup falls back to the current directory at the
            // time the first resolve happens.
            if (_directories == null || _directories.Length == 0)
            {
                _directories = new[] { Directory.GetCurrentDirectory() };
            }
            foreach (string directory in _directories)
            {
                // The assembly name is parsed once per directory; the result is the same on every
                // iteration.
                AssemblyName assemblyName = new AssemblyName(args.Name);

                // The probe order per directory is name.dll, name.exe, culture\name.dll, then
                // parent-culture\name.dll. The first existing file wins.
                string fullAssemblyPath = directory + @"/" + assemblyName.Name + ".dll";
                if (File.Exists(fullAssemblyPath))
                {
                    return Assembly.LoadFrom(fullAssemblyPath);
                }

                fullAssemblyPath = directory + @"/" + assemblyName.Name + ".exe";
                if (File.Exists(fullAssemblyPath))
                {
                    return Assembly.LoadFrom(fullAssemblyPath);
                }

                if (assemblyName.CultureInfo != null)
                {
                    fullAssemblyPath = directory + @"/" + assemblyName.CultureInfo.Name + @"/" + assemblyName.Name + ".dll";
                    if (File.Exists(fullAssemblyPath))
                    {
                        return Assembly.LoadFrom(fullAssemblyPath);
                    }

                    if (assemblyName.CultureInfo.Parent != null)
                    {
                        fullAssemblyPath = directory + @"/" + assemblyName.CultureInfo.Parent.Name + @"/" + assemblyName.Name + ".dll";
                        if (File.Exists(fullAssemblyPath))
                        {
                            return Assembly.LoadFrom(fullAssemblyPath);
                        }
                    }
                }
            }

            // assembly not found => return null
            Console.WriteLine("==> Can't find : " + args.Name);
            // Returning null lets the runtime raise its normal load failure.
            return null;
        }
    }
}
