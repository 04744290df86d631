/*
 * Gives view models change notification, an overridable StartAsync, a Dispose that drops
 * subscribers, and a way to ask the view about exceptions. Views subscribe to OnException, and
 * HandleException raises it and returns whatever Result the handler set. ICustomTypeDescriptor
 * adds a <Property>Changed event for each property, and each one forwards from PropertyChanged
 * through a wrapper kept in a dictionary so it can be removed again. ValidateForm gathers field
 * messages into one dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using zalvador.Annotations;
using zalvador.Ui;

namespace zalvador.UiUtil
{
    /// <summary>
    /// Passed to HandleException; None is its only value.
    /// </summary>
    public enum ExceptionOperationOption
    {
        None,
    }

    /// <summary>
    /// An exception raised by a model; the view answers it through Result.
    /// </summary>
    public class ExceptionArgs : EventArgs
    {
        public Exception Error { get; }
        /// <summary>
        /// None until a handler answers, and it stays None when nobody does.
        /// </summary>
        public DialogResult Result { get; set; } = DialogResult.None;

        public ExceptionArgs(Exception error)
        {
            Error = error;
        }
    }

    public delegate void ExceptionEventHandler(ViewModelBase sender, ExceptionArgs e);

    /// <summary>
    /// Base of every view model: property change notification, start-up, disposal and exception
    /// hand-off to the view.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable, ICustomTypeDescriptor
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Maps each binding handler to the PropertyChanged wrapper made for it, so
        /// RemoveEventHandler can unsubscribe that exact wrapper.
        /// </summary>
        private readonly Dictionary<Delegate, PropertyChangedEventHandler> _changedHandlers = new Dictionary<Delegate, PropertyChangedEventHandler>();

        public event ExceptionEventHandler OnException;

        /// <summary>
        /// The default start-up does nothing and completes at once.
        /// </summary>
        public virtual Task StartAsync() => Task.CompletedTask;

        public virtual void Dispose()
        {
            // Clearing both events drops every view subscriber, binding wrappers included; the
            // wrapper dictionary itself is kept.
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
            // Equals(object, object) treats two nulls as equal and compares value types by value,
            // so setting 5 over 5 returns false and raises nothing.
            if (Equals(field, value))
            {
                return false;
            }
            // The field is assigned before the event so handlers read the new value.
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #region ICustomTypeDescriptor

        // Mono's data binding listens only to "<Property>Changed" events, so each property gets
        // one that PropertyChanged raises.
        private sealed class ChangedEventDescriptor : EventDescriptor
        {
            private readonly string _property;

            public ChangedEventDescriptor(string property) : base(property + "Changed", null)
            {
                _property = property;
            }

            public override Type ComponentType => typeof(ViewModelBase);
            public override Type EventType => typeof(EventHandler);
            public override bool IsMulticast => true;

            public override void AddEventHandler(object component, Delegate value)
            {
                var model = (ViewModelBase)component;
                // The wrapper ignores other properties, so a change to Title fires only
                // TitleChanged handlers.
                PropertyChangedEventHandler handler = (s, e) =>
                {
                    if (e.PropertyName == _property)
                    {
                        ((EventHandler)value)(s, EventArgs.Empty);
                    }
                };
                // The indexer replaces any earlier entry for the same delegate.
                model._changedHandlers[value] = handler;
                model.PropertyChanged += handler;
            }

            public override void RemoveEventHandler(object component, Delegate value)
            {
                var model = (ViewModelBase)component;
                if (model._changedHandlers.TryGetValue(value, out var handler))
                {
                    model.PropertyChanged -= handler;
                    model._changedHandlers.Remove(value);
                }
            }
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents() => ((ICustomTypeDescriptor)this).GetEvents(null);

        /// <summary>
        /// Passing true to TypeDescriptor skips this custom descriptor, which would otherwise call
        /// itself again. The real events are then joined by one Changed event per property, so
        /// Title gives TitleChanged.
        /// </summary>
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) =>
            new EventDescriptorCollection(TypeDescriptor.GetEvents(this, attributes, true).Cast<EventDescriptor>()
                .Concat(TypeDescriptor.GetProperties(this, true).Cast<PropertyDescriptor>().Select(p => new ChangedEventDescriptor(p.Name)))
                .ToArray());

        AttributeCollection ICustomTypeDescriptor.GetAttributes() => TypeDescriptor.GetAttributes(this, true);
        string ICustomTypeDescriptor.GetClassName() => TypeDescriptor.GetClassName(this, true);
        string ICustomTypeDescriptor.GetComponentName() => TypeDescriptor.GetComponentName(this, true);
        TypeConverter ICustomTypeDescriptor.GetConverter() => TypeDescriptor.GetConverter(this, true);
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() => TypeDescriptor.GetDefaultEvent(this, true);
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() => TypeDescriptor.GetDefaultProperty(this, true);
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType) => TypeDescriptor.GetEditor(this, editorBaseType, true);
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() => TypeDescriptor.GetProperties(this, true);
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) => TypeDescriptor.GetProperties(this, attributes, true);
        /// <summary>
        /// Every descriptor acts on the model itself.
        /// </summary>
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) => this;

        #endregion

        /// <summary>
        /// Hands the exception to the view and returns its answer; None when no view listens.
        /// </summary>
        protected DialogResult HandleException(ExceptionOperationOption option, Exception ex)
        {
            var args = new ExceptionArgs(ex);
            // Handlers run synchronously, so the Result returned is the one left by the last
            // handler.
            OnException?.Invoke(this, args);
            return args.Result;
        }

        /// <summary>
        /// Shows every non-empty message together in one dialog; false when there was any.
        /// </summary>
        protected bool ValidateForm(Control parent, params string[] messages)
        {
            // Null and empty strings are dropped, so ("", "A", null, "B") shows "A\nB" and returns
            // false.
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
