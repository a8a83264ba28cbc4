/*
 * Program entry point that takes the value of a /SCSADVFLAGS= command-line argument, calls
 * CALLARELHelper.WriteUserCALLARELRegValues and then passes that value to EnableCALLARELOptions.
 * The process exit code reports the outcome: 0 when both calls return and 1001 when anything
 * throws.
 */
using System;
using System.Windows.Forms;

namespace AlleTix
{
    using System.Management;
    using System.Runtime.CompilerServices;
    static class Program
    {
        [STAThread]
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Main()
        {
            // Stays empty when the flag is absent or has no value, and the empty string is still
            // passed to EnableCALLARELOptions.
            string argValue = string.Empty;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                // Index 0 holds the program path, so Length > 1 means at least one real argument
                // was given.
                string[] args = Environment.GetCommandLineArgs();
                if (args.Length > 1)
                {                                        
                    for (int i = 0; i < args.Length; i++)
                    {
                        // The match ignores case, and when several arguments match, the last one
                        // wins.
                        if (args[i].ToUpper().Contains("/SCSADVFLAGS="))
                        {
                            // Only the text between the first and second '=' is kept; for
                            // /scsadvflags="ABC" arg[1] is "ABC" in quotes, and replacing the
                            // quotes with spaces and trimming gives ABC.
                            string[] arg = args[i].Split('=');
                            if (arg[1].Length >0)
                            {
                                argValue = arg[1].Replace('"', ' ').Trim();
                            }
                        }
                    }
                }

                // The user values are written before the options are enabled.
                CALLARELHelper.WriteUserCALLARELRegValues();
                CALLARELHelper.EnableCALLARELOptions(argValue);

                Environment.Exit(0);
            }
            catch (Exception)
            {
                Environment.Exit(1001);
            }
            Environment.Exit(0);
        }

        /// <summary>
        /// Compare string representations of version numbers
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int CompareVersions(string strA, string strB)
        {
            // Returns -1 when either string is empty, including when both are.
            if (string.Empty != strA && string.Empty != strB)
            {
                // Stripping the prefix turns AlleTix1.2 into 1.2, so comparing it with AlleTix1.10
                // gives -1 because the minor part 2 is less than 10.
                Version a = new Version(strA.Replace("AlleTix", ""));
                Version b = new Version(strB.Replace("AlleTix", ""));
                int cResult = a.CompareTo(b);
                return cResult;
            }
            else
            {
                return -1;
            }
        }
    }
}
