using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>Starts the company database stand-in (stubs/PastelCompanyDb/start.sh) once in each test
/// process; compiled into each test project that uses the company database.</summary>
internal static class CompanyDatabaseStandIn
{
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
    private static bool _started;

    public static void Start()
    {
        if (_started)
            return;
        var start = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(Root, "stubs", "PastelCompanyDb", "start.sh") + "\"") { UseShellExecute = false });
        start.WaitForExit();
        Assert.Equal(0, start.ExitCode);
        _started = true;
    }
}
