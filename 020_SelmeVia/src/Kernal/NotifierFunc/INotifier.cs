/*
 * Declares the COM-visible control of Notifier: its directories and enabled state, starting and
 * stopping it with a StartStatus result, startup registration per Notifier.AutoRunFor, a
 * running-instance test and a request to exit.
 */
using System;
using VistaDB.DDA;
using VistaDB.Provider;
using VistaDB;

namespace SelmeVia.Kernal.NotifierFunc
{
    /// <summary>
    /// The interface through which COM clients reach Notifier.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface INotifier
    {
        string CurrentDirectory { get; }
        string OldDataDirectory { get; }
        string DataDirectory { get; }
        string ProgramDirectory { get; }
        bool IsEnabled { get; }
        string UninstallProcesses { get; }
        string UninstallCommands { get; }
        Notifier.StartStatus NotifierStatus { get; }
        Notifier.StartStatus RunNotifier();
        Notifier.StartStatus StopNotifier();
        bool RegisterForStartUp(Notifier.AutoRunFor RegStart);
        bool UnRegisterFromStartUp();
        /// <summary>
        /// Takes the AutoRunFor to test, as RegisterForStartUp does, while UnRegisterFromStartUp
        /// takes none.
        /// </summary>
        bool IsStartUpShellRegistered(Notifier.AutoRunFor autor);
        bool IsRunningInstance();
        void SendMsgToExit();
    }
}
