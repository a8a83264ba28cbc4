using System.Xml.Serialization;
using System.IO;
using SelmeVia.Kernal.DataLayer;
using SelmeVia.Kernal.DataLayer.NotifierFunc;
using SelmeVia.Kernal.Data;

namespace SelmeVia.Kernal.NotifierFunc
{
    public class SettingsConf
    {
       /// <summary>
       /// Always null as written; callers must check for null before reading settings.
       /// </summary>
       public static SettingsDefinition CurrentSettings
        {
             get {

                 return null;
             }
        }
        
       /// <summary>
       /// Always 0 as written.
       /// </summary>
       public static int SendErrCount
        {
            get {
                
                return 0;
            }
        }

        /// <summary>
        /// The value is discarded; SendErrCount stays at 0.
        /// </summary>
        public static void UpdateSendErrCount(int value)
        {
           
        }

        /// <summary>
        /// The getter always returns null and the setter discards what it is given.
        /// </summary>
        public static MemoryStream RemindersLayout
        {
            get { 
                
                return null;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Same as RemindersLayout: reads return null and writes are dropped.
        /// </summary>
        public static MemoryStream RssLayout
        {
            get { 
                
                return null;
            }
            set
            {
                
            }
        }

        
    }
}
