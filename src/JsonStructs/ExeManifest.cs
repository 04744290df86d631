using System.Collections.Generic;
using System.IO;
using zalvador.Util;

namespace zalvador.JsonStructs
{
    /// <summary>
    /// The files of one version (or of the launcher) as a folder tree; Name is the exe.
    /// </summary>
    public class ExeManifest
    {
        public string Name { get; set; }
        public int FileCount { get; set; }
        public ExeFolder Contents { get; set; } = new ExeFolder();

        public override string ToString() => $"{Name} ({FileCount} files)";
    }

    public class ExeFolder
    {
        public string Name { get; set; } = "";
        public List<ExeFile> Files { get; set; } = new List<ExeFile>();
        public List<ExeFolder> Folders { get; set; } = new List<ExeFolder>();

        /// <summary>
        /// Every file of this folder and below, with its folder path relative to this one.
        /// </summary>
        public IEnumerable<WalkFile> WalkFiles() => WalkFiles("");

        private IEnumerable<WalkFile> WalkFiles(string folder)
        {
            foreach (var file in Files)
            {
                yield return new WalkFile(folder, file);
            }
            foreach (var sub in Folders)
            {
                foreach (var wf in sub.WalkFiles(m.NetCombine(folder, sub.Name)))
                {
                    yield return wf;
                }
            }
        }
    }

    public class ExeFile
    {
        public string Name { get; set; }
        public long Size { get; set; }
        public long Crc { get; set; }

        public override string ToString() => Name;
    }

    public class WalkFile
    {
        /// <summary>
        /// Folder relative to the manifest's root, "" for the root.
        /// </summary>
        public string Folder { get; }
        public ExeFile File { get; }
        public string PathFileName => string.IsNullOrEmpty(Folder) ? File.Name : Folder + "/" + File.Name;

        public WalkFile(string folder, ExeFile file)
        {
            Folder = folder;
            File = file;
        }

        public FileInfo ToFileInfo(DirectoryInfo baseDirectory) => m.FileCombine(baseDirectory, PathFileName);

        public override string ToString() => PathFileName;
    }
}
