/*
 * Value type that pairs a file name with a log-check flag.
 */
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.GZip;

namespace CollecterIII
{
    struct ImportPar
    {
        public string filename;
        public bool checkLog;
    }


}
