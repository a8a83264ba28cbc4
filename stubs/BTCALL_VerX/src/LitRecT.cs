// Stand-in for the BTCALL_VerX COM library: the language literal file, a text file of "key<TAB>literal"
// lines; ReadLits gives the literals of one key, in file order, as a 1-based array.
using System;
using System.IO;
using System.Linq;

namespace BTCALL_VerX
{
    public class LitRecT
    {
        private string[] _lines;
        public string FileName { get; set; } = "LITERALS.TXT";
        public bool IsOpen { get { return _lines != null; } }

        public int OPEN_()
        {
            _lines = File.Exists(FileName) ? File.ReadAllLines(FileName) : null;
            return IsOpen ? 0 : 12;
        }

        public short CLOSE_() { _lines = null; return 0; }

        public void ReadLits(string key, ref Array lits)
        {
            lits = new[] { (string)null }.Concat(_lines.Select(l => l.Split(new[] { '\t' }, 2)).Where(p => p.Length == 2 && p[0] == key).Select(p => p[1])).ToArray();
        }
    }
}
