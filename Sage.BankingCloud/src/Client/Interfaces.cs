namespace Sage.BankingCloud.Client.Interfaces
{
    /// <summary>
    /// Where the signing key is kept.
    /// </summary>
    public interface IKeyStorage
    {
        string ReadKey();

        void WriteKey(string key);
    }

    public interface ILogger
    {
        void Debug(string msg);

        void Info(string msg);

        void Warning(string msg);

        void Error(string msg);
    }
}
