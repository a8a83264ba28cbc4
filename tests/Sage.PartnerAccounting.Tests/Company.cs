using System;
using System.IO;
using System.Linq;
using BTCALL_VerX;
using Xunit;

namespace Sage.PartnerAccounting.Tests
{
    /// <summary>
    /// A company folder in the temp folder with an empty record file for every record class (also
    /// compiled into the tests of 012, whose company derives from it).
    /// </summary>
    public class Company : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pa-" + Guid.NewGuid().ToString("N"));

        public Company()
        {
            Directory.CreateDirectory(Path);
            foreach (Type t in typeof(BtRecord).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(BtRecord)) && !t.IsAbstract))
            {
                string name = ((BtRecord)Activator.CreateInstance(t)).FileName;
                if (name != "") File.WriteAllText(System.IO.Path.Combine(Path, name), "");
            }
        }

        /// <summary>Inserts one record: pairs of field (a *_Fields member or a field number) and value.</summary>
        public void Add<T>(params object[] fieldValues) where T : BtRecord, new()
        {
            T r = Open<T>();
            for (int i = 0; i < fieldValues.Length; i += 2)
            {
                if (fieldValues[i] is Enum) r.set_Field((Enum)fieldValues[i], fieldValues[i + 1]);
                else r.Set_FieldByIndex((int)fieldValues[i], fieldValues[i + 1]);
            }
            Assert.Equal(0, (int)r.INSERT());
            r.CLOSE_();
        }

        public T Open<T>() where T : BtRecord, new()
        {
            T r = new T();
            r.FileName = System.IO.Path.Combine(Path, r.FileName);
            r.OPEN_();
            return r;
        }

        public virtual void Dispose()
        {
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
