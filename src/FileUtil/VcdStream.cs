using System.IO;
using System.Threading;
using System.Threading.Tasks;
using zalvador.Util;

namespace zalvador.FileUtil
{
    /// <summary>
    /// An in-memory stream for patching: the old file and the patch are read in whole, and the
    /// result is written out once decoding has finished.
    /// </summary>
    public class VcdStream : MemoryStream
    {
        public VcdStream(int capacity) : base(capacity)
        {
        }

        public static async Task<VcdStream> CreateAsync(FileInfo fi, CancellationToken ct)
        {
            var vs = new VcdStream((int)fi.Length);
            using (var fs = m.OpenRead(fi))
            {
                await fs.CopyToAsync(vs, 81920, ct);
            }
            vs.Position = 0;
            return vs;
        }

        public async Task WriteToAsync(FileInfo fi, CancellationToken ct)
        {
            Position = 0;
            using (var fs = m.OpenWrite(fi))
            {
                await CopyToAsync(fs, 81920, ct);
            }
            fi.Refresh();
        }
    }
}
