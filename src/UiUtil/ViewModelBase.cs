using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalvador.Annotations;
using zalvador.Ui;

namespace zalvador.UiUtil
{
    public enum ExceptionOperationOption
    {
        None,
    }

    /// <summary>
    /// An exception raised by a model; the view answers it through Result.
    /// </summary>
    public class ExceptionArgs : EventArgs
    {
        public ExceptionOperationOption Option { get; }
        public Exception Error { get; }
        public DialogResult Result { get; set; } = DialogResult.None;

        public ExceptionArgs(ExceptionOperationOption option, Exception error)
        {
            Option = option;
            Error = error;
        }
    }

    public delegate void ExceptionEventHandler(ViewModelBase sender, ExceptionArgs e);

    /// <summary>
    /// Base of every view model: property change notification, start-up, disposal and exception
    /// hand-off to the view.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public event ExceptionEventHandler OnException;

        public virtual Task StartAsync() => Task.CompletedTask;

        public virtual void Dispose()
        {
            PropertyChanged = null;
            OnException = null;
        }

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Hands the exception to the view and returns its answer; None when no view listens.
        /// </summary>
        protected DialogResult HandleException(ExceptionOperationOption option, Exception ex)
        {
            var args = new ExceptionArgs(option, ex);
            OnException?.Invoke(this, args);
            return args.Result;
        }

        /// <summary>
        /// Shows every non-empty message together in one dialog; false when there was any.
        /// </summary>
        protected bool ValidateForm(Control parent, params string[] messages)
        {
            var errors = messages.Where(s => !string.IsNullOrEmpty(s)).ToArray();
            if (errors.Length == 0)
            {
                return true;
            }
            MessageDialogForm.ShowDialog(parent, string.Join("\n", errors), MessageBoxButtons.OK, nameof(ValidateForm));
            return false;
        }
    }
}
