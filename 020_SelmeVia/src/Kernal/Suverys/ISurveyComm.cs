/*
 * Declares three add methods, each taking a key and a whole Survey, one for each survey table kind
 * sent.
 */
using SelmeVia.Kernal.Suverys;

namespace SelmeVia.Kernal.Suverys
{
    public interface ISurveyComm
    {
        void AddApplicationSurvey(string key, Survey survey);
        void AddSalarySurvey(string key, Survey survey);
        void AddAppStats(string key, Survey survey);
    }
}
