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
       /// The current settings of the local database, the same definition as Settings.CurrentSettings.
       /// </summary>
       public static SettingsDefinition CurrentSettings
        {
             get {

                 return Settings.CurrentSettings;
             }
        }
        
       /// <summary>
       /// How many survey sends have failed in a row.
       /// </summary>
       public static int SendErrCount
        {
            get {
                
                return CurrentSettings.SendErrCount;
            }
        }

        /// <summary>
        /// Saves the count of failed sends with the settings.
        /// </summary>
        public static void UpdateSendErrCount(int value)
        {
            CurrentSettings.SendErrCount = value;
            Settings.UpdateSettings(CurrentSettings);
        }

        /// <summary>
        /// The reminders window's saved layout, null while none is saved; setting it saves it.
        /// </summary>
        public static MemoryStream RemindersLayout
        {
            get { 
                
                return CurrentSettings.RemindersLayout == null ? null : new MemoryStream(CurrentSettings.RemindersLayout);
            }
            set
            {
                CurrentSettings.RemindersLayout = value == null ? null : value.ToArray();
                Settings.UpdateSettings(CurrentSettings);
            }
        }

        /// <summary>
        /// Same as RemindersLayout, for the feeds window.
        /// </summary>
        public static MemoryStream RssLayout
        {
            get { 
                
                return CurrentSettings.RssLayout == null ? null : new MemoryStream(CurrentSettings.RssLayout);
            }
            set
            {
                CurrentSettings.RssLayout = value == null ? null : value.ToArray();
                Settings.UpdateSettings(CurrentSettings);
            }
        }

        
    }
}
