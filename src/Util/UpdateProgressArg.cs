/*
 * Carries progress for one update phase, identified by Set, to a callback fixed at construction;
 * each SetFile or ProgressChanged call recomputes ProgressPercentage and invokes it. The
 * constructor taking an Exception only records the error and never calls back.
 */
using System;
using System.IO;
using System.Net;

namespace zalvador.Util
{
    public class UpdateProgressArg
    {
        private readonly Action<UpdateProgressArg>? _callback;

        public byte Set { get; }
        public long TotalSize { get; }
        public FileUpdate? File { get; private set; }
        public byte ProgressPercentage { get; private set; }
        public long TotalProcessed { get; private set; }

        public Exception? Error { get; }

        public UpdateProgressArg(byte set, long totalSize, Action<UpdateProgressArg>? callback)
        {
            Set = set;
            TotalSize = totalSize;
            _callback = callback;
            SendUpdate(0);
        }

        public UpdateProgressArg(byte set, long totalSize, Exception error)
        {
            Set = set;
            TotalSize = totalSize;
            Error = error;
        }

        public void SetFile(FileUpdate? file, long totalProcessed)
        {
            File = file;
            TotalProcessed = totalProcessed;
            // Example: 250 of 1000 gives 25; a zero total reports 0 instead of dividing.
            SendUpdate((byte)(TotalSize == 0 ? 0 : totalProcessed * 100.0f / TotalSize));
        }

        public void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Adds the current file's share: with 400 of 1000 done and a 200-byte file at 50%, it
            // reports (400 + 100) / 1000 = 50%. File must already be set.
            SendUpdate((byte)(TotalSize == 0 ? 0 : (TotalProcessed + File!.DownloadSize * e.ProgressPercentage / 100.0f) / TotalSize * 100.0f));
        }

        private void SendUpdate(byte pct)
        {
            ProgressPercentage = pct;
            _callback?.Invoke(this);
        }
    }
}
