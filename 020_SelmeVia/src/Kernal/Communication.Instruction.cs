namespace SelmeVia.Kernal
{
    public partial class Communication
    {
        /// <summary>
        /// The instructions that a bank account or credit check request carries to the service.
        /// </summary>
        public static class Instruction
        {
            public const string Status = "Status";
            public const string VerifyBank = "VerifyBank";
            public const string VerifyCredit = "VerifyCredit";
        }
    }
}
