namespace Quanefen.Pastel.Common.Logging
{
    /// <summary>
    /// The logger the providers hold; they write nothing to it.
    /// </summary>
    public interface ILogger
    {
    }

    public sealed class Logger : ILogger
    {
        private Logger()
        {
        }

        public static ILogger Create()
        {
            return new Logger();
        }
    }
}
