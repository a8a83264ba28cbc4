namespace TalvaLio.Sdi
{
    /// <summary>
    /// Represents the key of a file to be uploaded.
    /// </summary>
    internal class SdiFileKey
    {
        /// <summary>
        /// Creates a new file key instance from the specified domain, scope and integration id.
        /// </summary>
        public SdiFileKey(string domain, string scope, string integrationId)
        {
            Domain = domain;
            Scope = scope;
            IntegrationId = integrationId;
        }

        /// <summary>
        /// Gets the domain of the file to be uploaded.
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Gets the scope of the file to be uploaded.
        /// </summary>
        public string Scope { get; set; }

        /// <summary>
        /// Gets the integration id of the file to be uploaded.
        /// </summary>
        public string IntegrationId { get; set; }


        public override bool Equals(object obj)
        {
            // All three parts compare ordinally; null only matches null.
            return obj is SdiFileKey other &&
                   Scope == other.Scope &&
                   Domain == other.Domain &&
                   IntegrationId == other.IntegrationId;
        }

        public override string ToString()
        {
            // Scope comes first here, unlike the constructor order. Equal keys give equal strings,
            // so the hash below stays consistent with Equals.
            return $"{Scope}.{Domain}.{IntegrationId}";
        }

        public override int GetHashCode()
        {
            // Different keys can share a string, such as scope "a.b" with domain "c" and scope "a"
            // with domain "b.c". That only causes a hash collision, because Equals still compares
            // each part.
            return ToString().GetHashCode();
        }
    }
}
