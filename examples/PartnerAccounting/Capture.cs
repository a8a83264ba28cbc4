namespace PartnerAccounting
{
    public static class Capture
    {
        public static int Run(string folder) { return 1; }
    }
}
