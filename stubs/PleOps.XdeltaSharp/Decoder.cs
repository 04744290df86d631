// Stand-in for PleOps.XdeltaSharp (not served by any registry here). It has no VCDIFF decoder:
// Run always throws NotSupportedException, so ExeManifestManager falls back to downloading the
// whole file.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace PleOps.XdeltaSharp.Decoder
{
    public class Decoder
    {
        public Decoder(Stream input, Stream patch, Stream output)
        {
        }

        public Task Run(CancellationToken ct) =>
            throw new NotSupportedException("no VCDIFF decoder");
    }
}
