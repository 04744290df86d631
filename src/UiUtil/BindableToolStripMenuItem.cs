/*
 * A ToolStripMenuItem that takes data bindings through IBindableComponent.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace zalvador.UiUtil
{
    /// <summary>
    /// A menu item that takes data bindings like a control.
    /// </summary>
    public class BindableToolStripMenuItem : ToolStripMenuItem, IBindableComponent
    {
        private BindingContext _bindingContext;
        private ControlBindingsCollection _dataBindings;

        [Browsable(false)]
        public BindingContext BindingContext
        {
            // Created on first read unless a context was assigned, which lets the item share its
            // owner's context.
            get => _bindingContext ?? (_bindingContext = new BindingContext());
            set => _bindingContext = value;
        }

        /// <summary>
        /// Content visibility makes the designer serialize the bindings inside the collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ControlBindingsCollection DataBindings =>
            _dataBindings ?? (_dataBindings = new ControlBindingsCollection(this));
    }
}
