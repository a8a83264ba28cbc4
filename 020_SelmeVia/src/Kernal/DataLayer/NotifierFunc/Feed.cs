using System;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.DataLayer.NotifierFunc
{
    /// <summary>
    /// A news item of a product, kept as the feed poll brings it; IsNew until the feeds window has
    /// shown it.
    /// </summary>
    [ComVisible(false)]
    public class Feed
    {
        public bool IsNew { get; set; }
        public DateTime? PubDate { get; set; }
        public string ProductName { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Link { get; set; }
        public string FeedID { get; set; }
    }
}
