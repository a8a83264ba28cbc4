/*
 * Wraps the client's default key storage and raises ApiTokenChanged when a key is written through
 * WriteKey while events are enabled. WriteKeyNoEvent always stores without an event.
 * RaiseTokenEvent starts false, so nothing fires until ResumeEvents is called.
 */
using Sage.BankingCloud.Client.Defaults;
using Sage.BankingCloud.Client.Interfaces;

namespace Sage.Providers.AutoBankFeeds.DataAccess.Cloud
{
    public class CustomDefaultKeyStorage : IKeyStorage
    {
        DefaultKeyStorage _keyStorage = null;

        bool RaiseTokenEvent;

        public delegate void ApiTokenChange(string newToken);
        public event ApiTokenChange ApiTokenChanged;

        public CustomDefaultKeyStorage()
        {
            _keyStorage = new DefaultKeyStorage(new DefaultLogger());
        }

        public void SuspendEvents()
        {
            RaiseTokenEvent = false;
        }

        public void ResumeEvents()
        {
            RaiseTokenEvent = true;
        }

        public string ReadKey()
        {
            return _keyStorage.ReadKey();
        }

        public void WriteKeyNoEvent(string key)
        {
            _keyStorage.WriteKey(key);
        }

        public void WriteKey(string key)
        {
            _keyStorage.WriteKey(key);




            if (ApiTokenChanged != null && RaiseTokenEvent)
            {

                ApiTokenChanged(key);
            }
                
        }
    }
}
