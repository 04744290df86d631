using System;
using System.Diagnostics;
using System.Threading;

namespace zalvador.Util {
    /// <summary>
    /// Global named semaphore locking with waittime.
    /// Wait timeout can be a race to see who should give up for a second instance being started, 
    /// either new process or old process which is shutting down.
    /// </summary>
    public class SingleProgramInstance : IDisposable {
        Semaphore _processSync;
        readonly string _name;

        /// <summary>
        /// True while this instance holds the semaphore
        /// </summary>
        public bool IsOwned { get; private set; }

        /// <summary>
        /// Identifier is blank here=exe mutex, or add program name for a more specific mutex.
        /// </summary>
        public SingleProgramInstance() : this("") { }

        /// <summary>
        /// Exactly one owner per identifier string
        /// </summary>
        public SingleProgramInstance(string identifier) {
            // The name is per entry assembly, so different executables do not block each other.
            _name = m.EntryAssemblyName.Name + identifier;
            TryAndLock(100);
        }

        /// <summary>
        /// Just release the mutex.
        /// </summary>
        ~SingleProgramInstance() => Release();

        /// <summary>
        /// Play mutex race for an open instance by id.
        /// If it's not open then lock it to this program.
        /// </summary>
        public bool TryAndLock(int millisecondTimeout) {
            if (IsOwned) return true;

            // An existing semaphore means another instance created it; it starts at zero count, so
            // WaitOne succeeds only after the owner calls Release.
            if (Semaphore.TryOpenExisting(_name, out _processSync)) {
                IsOwned = _processSync.WaitOne(millisecondTimeout);
                return IsOwned;
            }
            // Initial count 0 keeps the semaphore taken by this creator until Release. When
            // another instance created it first, this one waits for it as above.
            _processSync = new Semaphore(0, 1, _name, out bool createdNew);
            return IsOwned = createdNew || _processSync.WaitOne(millisecondTimeout);
        }

        public bool IsSingleInstance => IsOwned;

        public void RaiseOtherProcess() {
            //get the current process
            var tThisRunning = Process.GetCurrentProcess();

            //search all processes in OS
            foreach (var tOther in Process.GetProcessesByName(m.EntryAssemblyName.Name)) {
                //pass over current process
                if (tThisRunning.Id == tOther.Id)
                    continue;

                // A process without a visible main window yields a zero handle and the calls below
                // then do nothing useful.
                var hWnd = tOther.MainWindowHandle;

                //check if IsIconic
                if (WinApi.IsIconic(hWnd))
                    WinApi.ShowWindowAsync(hWnd, 9); // SW_RESTORE = 9

                // set window to foregroud
                WinApi.SetForegroundWindow(hWnd);
                // Only the first other instance found is raised.
                break;
            }
        }

        public void Release() {
            if (!IsOwned) return;
            // Releasing raises the count so a waiting second instance can take ownership.
            _processSync.Release();
            IsOwned = false;
        }

        public void Dispose() {
            Release();
            _processSync?.Dispose();
            GC.SuppressFinalize(this);
        }
    }
}
