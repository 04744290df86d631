/*
 * Keeps bindable state for one installation's maintenance panel and keeps its cached file
 * information current. The constructor stores the manager and installation, points the log entry
 * at mlog.txt inside the install folder, and starts the watchers before calling SetUi. One watcher
 * filters on the log file's name inside its folder. The other filters on the install folder's name
 * inside its parent folder, so it reports the install folder itself being created, renamed,
 * changed or deleted. Every watcher event refreshes the cached FileInfo and DirectoryInfo objects
 * and raises no notification. Dispose stops both watchers.
 */
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using zalvador.Properties;
using zalvador.UiUtil;
using zalvador.Util;
using zalvador.Annotations;

namespace zalvador.Ui
{
    /// <summary>
    /// View data for one installation's maintenance panel. Title and IsBusy raise PropertyChanged
    /// only when the new value differs from the stored one. Dispose stops its file watchers.
    /// </summary>
    public class GameMaintCtlData : INotifyPropertyChanged, System.IDisposable
    {
        private GameManager _mgr = null;
        private Installation _install;
        private FileInfo _exeFi = null;
        private FileInfo _logFile = null;
        private FileSystemWatcher _logFileWatcher = null;
        private FileSystemWatcher _exeFileWatcher = null;

        private string _title;
        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                if (value == this._title)
                {
                    return;
                }
                this._title = value;
                OnPropertyChanged();
            }
        }

        private bool _isBusy;
        public bool IsBusy
        {
            get
            {
                return this._isBusy;
            }
            private set
            {
                if (value == this._isBusy)
                {
                    return;
                }
                this._isBusy = value;
                OnPropertyChanged();
            }
        }

        public GameMaintCtlData(GameManager mgr, Installation install)
        {
            this._mgr = mgr;
            this._install = install;
            this._logFile = zalvador.Util.m.FileCombine(install.InstallDir, "mlog.txt");
            // Watchers are created only after _logFile is assigned, because SetupFileWatchers
            // reads its Directory and Name. A folder that does not exist yet gets no watcher.
            SetupFileWatchers();
            SetUi();
        }

        public void SetUi()
        {
        }

        public void UpdateVersion()
        {
        }

        public void OpenLog()
        {
        }

        public void Uninstall()
        {
        }

        public void Dispose()
        {
            this._logFileWatcher?.Dispose();
            this._exeFileWatcher?.Dispose();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills propertyName with the name of the calling property, so Title's
        /// setter raises PropertyChanged for "Title" without passing the name.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void SetupFileWatchers()
        {
            // Builds a watcher on one directory whose filter is a single name. The same handler is
            // wired to Created, Changed and Deleted, and the rename handler is wired to Renamed.
            FileSystemWatcher CreateWatcher(string dir, string name, FileSystemEventHandler handler, RenamedEventHandler rhandler)
            {
                var w = new FileSystemWatcher(dir)
                {
                    Filter = name,
                };
                w.Created += handler;
                w.Renamed += rhandler;
                w.Changed += handler;
                w.Deleted += handler;
                w.EnableRaisingEvents = true;
                w.IncludeSubdirectories = false;
                return w;
            }
            // The null check keeps a second call from making a duplicate watcher. The Exists check
            // is needed because the FileSystemWatcher constructor throws for a directory that does
            // not exist.
            if (this._logFileWatcher == null && this._logFile.Directory != null && this._logFile.Directory.Exists)
            {
                this._logFileWatcher = CreateWatcher(this._logFile.Directory.FullName, this._logFile.Name, FileWatcherOnEvent, FileWatcherOnEvent);
            }

            // Watching the parent folder with the install folder's name as the filter reports
            // changes to the install folder itself. An install at a drive root has a null Parent
            // and gets no watcher.
            if (this._exeFileWatcher == null && this._install.InstallDir.Parent != null && this._install.InstallDir.Parent.Exists)
            {
                this._exeFileWatcher = CreateWatcher(this._install.InstallDir.Parent.FullName, this._install.InstallDir.Name, FileWatcherOnEvent, FileWatcherOnEvent);
            }
        }

        /// <summary>
        /// Refresh makes each cached info object reread the disk, so later reads of Exists or
        /// Length see the change. With no SynchronizingObject set, this runs on a thread-pool
        /// thread rather than the UI thread.
        /// </summary>
        private void FileWatcherOnEvent(object sender, FileSystemEventArgs e)
        {
            this._install.InstallDir.Refresh();
            this._logFile.Refresh();
            this._exeFi?.Refresh();
        }
    }
}
