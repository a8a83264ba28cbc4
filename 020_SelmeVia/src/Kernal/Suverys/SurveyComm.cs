using VistaDB.Provider;
using System.Management;
using System.Net.Mail;
using System.Web;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.Suverys
{
    /*
     * Class SurveyComm
     * 
     * This class is in charge of inserting, deleting, updating and database access for Surveys 
     */
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class SurveyComm : ISurveyComm
    {
        /*
         * Function SurveyComm()
         * 
         * Input : nothing
         * 
         */
        public SurveyComm()
        {
           
        }
        /*
         * Function AddApplicationSurvey(key : string , survey : Survey)
         * 
         */
        public void AddApplicationSurvey(string key,Survey survey)
        {
            
        }
        /*
         * Function AddSalarySurvey(key : string , survey : Survey)
         * 
         */
        public void AddSalarySurvey(string key, Survey survey)
        {
            
        }

        public void AddAppStats(string key, Survey survey)
        {
            
        }
        
        /*
         * Function SendApplicationSurvey(ServerPath : string, survey : Survey)
         * 
         */
        public void SendApplicationSurvey(string ServerPath, Survey survey)
        {
            
        }

        /*
         * Function SendSalarySurvey(ServerPath : string, survey : Survey)
         * 
         */
        public void SendSalarySurvey(string ServerPath, Survey survey)
        {
            
        }

        public void SendAppStats(string ServerPath, Survey survey)
        { 
            
        }
        
        /*
         * Function GetSurveys() : Survey
         * 
         */
        public Survey GetSurveys()
        {
            return null;
        }
        /*
         * Function DeleteApplicationSurveys(dt : Survey.ApplicationSurveyDataTable)
         * 
         * Input :
         * dt : datatable of application surveys to delete
         */
        public void DeleteApplicationSurveys(Survey.ApplicationSurveyDataTable dt)
        {
            
        }
        /*
         * Function DeleteSalarySurveys(dt : Survey.SalarySurveyDataTable)
         * 
         * Input :
         * dt : datatable of salary surveys to delete
         */
        public void DeleteSalarySurveys(Survey.SalarySurveyDataTable dt)
        {
            
        }
        public void DeleteAppStats(Survey.AppStatsDataTable dt)
        {
            
        }

        internal static void SendApplicationRequest(Survey survey)
        {
        }

        internal static void SendSalaryRequest(Survey survey)
        {
        }

        internal static void SendAppStatsRequest(Survey survey)
        {
        }
    }
}
