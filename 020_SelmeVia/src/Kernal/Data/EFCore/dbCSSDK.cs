using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using SelmeVia.Kernal.Data.EFCore.SQLite;

namespace SelmeVia.Kernal.Data.EFCore
{
    /// <summary>
    /// The local SQLite database of the SDK (the XID store) at the given path.
    /// </summary>
    [ComVisible(false)]
    public class dbCSSDK : SqliteDbContext
    {
        public dbCSSDK(string path) : base(path)
        {
        }
    }

    /// <summary>
    /// The store's calls on a table: each saves at once.
    /// </summary>
    [ComVisible(false)]
    public static class Repository
    {
        static DbContext ContextOf<T>(DbSet<T> set) where T : class
        {
            return set.GetService<ICurrentDbContext>().Context;
        }

        /// <summary>
        /// Adds the row; an invalid one (isValid false) is not stored.
        /// </summary>
        public static void AddData<T>(this DbSet<T> set, T entity, bool isValid) where T : class
        {
            if (!isValid) return;
            set.Add(entity);
            ContextOf(set).SaveChanges();
        }

        /// <summary>
        /// Replaces the row of the same key; an invalid one (isValid false) is not stored.
        /// </summary>
        public static void UpdateData<T>(this DbSet<T> set, T entity, bool isValid) where T : class
        {
            if (!isValid) return;
            set.Update(entity);
            ContextOf(set).SaveChanges();
        }

        /// <summary>
        /// Removes the row of the key. A missing row is refused, unless ignoreMissing (as for rows
        /// that a send already removed); deleted, when given, is told of the removed row.
        /// </summary>
        public static void DeleteData<T>(this DbSet<T> set, object key, bool ignoreMissing, System.Action<T> deleted) where T : class
        {
            T entity = set.Find(key);
            if (entity == null)
            {
                if (ignoreMissing) return;
                throw new KeyNotFoundException("No row of " + typeof(T).Name + " has the key " + key + ".");
            }
            set.Remove(entity);
            ContextOf(set).SaveChanges();
            if (deleted != null) deleted(entity);
        }
    }
}
