/*
 * Pairs a call's return value with a flag saying whether the call was processed.
 */
namespace Sage.Providers.AutoBankFeeds.Models.DTO.Cloud
{
    public class CallAPIResult<T>
    {
        public T FuncResult { get; set; }

        /// <summary>
        /// Only code in this assembly can set the flag.
        /// </summary>
        public bool Processed { get; internal set; }
    }
}
