using System.Windows.Forms;
using SelmeVia.Kernal.Data;
using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.NotifierFunc
{
    [ComVisible(true),ClassInterface(ClassInterfaceType.None)]
    public class Feeds:IFeeds
    {
        internal const string FeedsTable = "tblFeeds";

        /// <summary>
        /// The news items of the products, kept as the feed poll brings them; IsNew until the feeds
        /// window has shown them.
        /// </summary>
        internal const string CreateFeedsTableSql = "CREATE TABLE [tblFeeds] ([FeedID] nvarchar(50) NOT NULL PRIMARY KEY, [ProductName] nvarchar(100) NULL, [Title] nvarchar(255) NULL, "
            + "[Description] ntext NULL, [Link] nvarchar(255) NULL, [PubDate] datetime NULL, [IsNew] bit NOT NULL)";

        /// <summary>
        /// The condition of the feeds of the products named in the filter (names parted by commas);
        /// every product's when it is empty.
        /// </summary>
        static string ProductCondition(string ProductNameFilter, OrderedTable values)
        {
            if (string.IsNullOrEmpty(ProductNameFilter)) return "1 = 1";
            string[] names = ProductNameFilter.Split(',');
            for (int i = 0; i < names.Length; i++) values.Add("Product" + i, names[i].Trim());
            return "[ProductName] IN (@Product" + string.Join(", @Product", System.Linq.Enumerable.Range(0, names.Length)) + ")";
        }

        /// <summary>
        /// The new feeds of the products of the settings' RSS filter.
        /// </summary>
        public int NewFeedsCount
        {
            get
            {
                return GetNewFeedsCount(SettingsConf.CurrentSettings.RssRowFilter);
            }
        }

        public int GetNewFeedsCount(string ProductNameFilter)
        {
            OrderedTable values = new OrderedTable();
            string sql = "SELECT COUNT(*) FROM [" + FeedsTable + "] WHERE [IsNew] = 1 AND " + ProductCondition(ProductNameFilter, values);
            return LocalTables.Use(FeedsTable, CreateFeedsTableSql, conn => System.Convert.ToInt32(SQLUtility.ExecuteCommandScaler(conn, sql, LocalTables.Parameters(values), false)));
        }

        /// <summary>
        /// The feeds of the settings' RSS filter, newest first; those shown are no longer new.
        /// </summary>
        public void ShowFeedsWindow()
        {
            OrderedTable values = new OrderedTable();
            string condition = ProductCondition(SettingsConf.CurrentSettings.RssRowFilter, values);
            System.Data.DataTable feeds = LocalTables.Use(FeedsTable, CreateFeedsTableSql, conn => SQLUtility.ExecuteCommandDA(conn,
                "SELECT [IsNew], [PubDate], [ProductName], [Title], [Description], [Link] FROM [" + FeedsTable + "] WHERE " + condition + " ORDER BY [PubDate] DESC", LocalTables.Parameters(values), false));
            LocalTables.Use(FeedsTable, CreateFeedsTableSql, conn => SQLUtility.ExecuteCommand(conn, "UPDATE [" + FeedsTable + "] SET [IsNew] = 0 WHERE " + condition, LocalTables.Parameters(values), false));
            new GridWindow("Feeds", feeds).ShowDialog();
        }

        /// <summary>
        /// The settings' EnableFeedsUpdate, as DBUtil.FeedsUpdateEnabled.
        /// </summary>
        public bool FeedsUpdateEnabled
        {
            get
            {
                return DBUtil.FeedsUpdateEnabled;
            }
        }
    }
}
