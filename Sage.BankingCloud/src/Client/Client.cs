using Sage.BankingCloud.Client.Defaults;
using Sage.BankingCloud.Client.Interfaces;

namespace Sage.BankingCloud.Client
{
    /// <summary>
    /// The process-wide client: its Api, the key storage the signing key is kept in, and the logger.
    /// </summary>
    public sealed class Client
    {
        private static readonly Client instance = new Client();

        private Client()
        {
            Logger = new DefaultLogger();
            KeyStorage = new DefaultKeyStorage(Logger);
            Api = new Api(this);
        }

        public static Client Instance
        {
            get { return instance; }
        }

        public Api Api { get; private set; }

        internal IKeyStorage KeyStorage { get; private set; }

        internal ILogger Logger { get; private set; }

        public void SetKeyStorage(IKeyStorage keyStorage)
        {
            KeyStorage = keyStorage;
        }

        public void SetLogger(ILogger logger)
        {
            Logger = logger;
        }
    }
}
