namespace SelmeVia.Kernal.AutoRun
{
    internal class AutoRunHelper
    {
        private static readonly string autoRunEntry;
        internal static bool IsAutoRunAllowed(SelmeVia.Kernal.NotifierFunc.Notifier.AutoRunFor target)
        {
            return true;
        }

        internal static void Initialize()
        {
                
        }

        internal static void SetAutoRun(string path, SelmeVia.Kernal.NotifierFunc.Notifier.AutoRunFor target)
        {
            
        }
    }
}
