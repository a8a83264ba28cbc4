// Stand-in for the BTCALL_VerX COM library: the user file. A user who is logged in holds the lock of
// his user slot; the locks of all handles live in the lock file next to the user file (<name>.loc, one
// "slot<TAB>holder" per line), so every handle and process sees them.
using System;
using System.IO;
using System.Linq;

namespace BTCALL_VerX
{
    public class UserT : BtRecord
    {
        private readonly string _holder = Guid.NewGuid().ToString("N");

        public UserT() : base("UserT") { }

        private string LockFile { get { return Path.ChangeExtension(FileName, ".loc"); } }

        private string[][] Locks()
        {
            return File.Exists(LockFile) ? File.ReadAllLines(LockFile).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToArray() : new string[0][];
        }

        /// <summary>True when another handle holds the slot of this user.</summary>
        public bool IsLocked(int userId)
        {
            return Locks().Any(p => p[0] == userId.ToString() && p[1] != _holder);
        }

        /// <summary>Takes every free user slot (0 to 99), so no one else can log in.</summary>
        public void LockAll()
        {
            string[][] held = Locks();
            File.AppendAllLines(LockFile, Enumerable.Range(0, 100).Where(i => !held.Any(p => p[0] == i.ToString())).Select(i => i + "\t" + _holder));
        }

        public void UnlockAll()
        {
            File.WriteAllLines(LockFile, Locks().Where(p => p[1] != _holder).Select(p => p[0] + "\t" + p[1]));
        }
    }
}
