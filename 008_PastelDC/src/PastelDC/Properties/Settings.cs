/*
 * Adds an empty public constructor to the generated application settings class.
 */
namespace PastelDC.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
        }
    }
}
