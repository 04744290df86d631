using System;
using System.Drawing;
using System.Windows.Forms;
using zalvador.Util;

namespace zalvador.Ui
{
    /// <summary>
    /// The launcher's message box: a message and up to three buttons, Button3 on the right. With
    /// the log flag an "open log" button is added that answers Ignore (RetryCancel) or Cancel.
    /// </summary>
    internal class MessageDialogForm : Form
    {
        private readonly Label lblMessage;
        private readonly Button[] _buttons;
        private readonly DialogResult[] _results = new DialogResult[3];

        public string Message { get => lblMessage.Text; set => lblMessage.Text = value; }

        public string Button1Text { get => _buttons[0].Text; set => _buttons[0].Text = value; }
        public string Button2Text { get => _buttons[1].Text; set => _buttons[1].Text = value; }
        public string Button3Text { get => _buttons[2].Text; set => _buttons[2].Text = value; }

        public DialogResult Button1Result { get => _results[0]; set => _results[0] = value; }
        public DialogResult Button2Result { get => _results[1]; set => _results[1] = value; }
        public DialogResult Button3Result { get => _results[2]; set => _results[2] = value; }

        public MessageDialogForm()
        {
            lblMessage = new Label
            {
                Location = new Point(20, 20),
                Size = new Size(440, 130),
                ForeColor = SystemColors.ControlLight,
                BackColor = Color.Transparent,
                Font = new Font("游ゴシック", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 128),
                Name = "lblMessage",
            };
            Controls.Add(lblMessage);
            _buttons = new Button[3];
            for (int i = 0; i < 3; i++)
            {
                int index = i;
                var btn = new Button
                {
                    Name = $"button{i + 1}",
                    Location = new Point(30 + i * 145, 160),
                    Size = new Size(131, 41),
                    BackColor = Color.Transparent,
                    BackgroundImage = Properties.Resources.btn,
                    ForeColor = SystemColors.ControlLight,
                    Font = new Font("游ゴシック", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 128),
                    UseVisualStyleBackColor = false,
                };
                btn.Click += (s, e) =>
                {
                    DialogResult = _results[index];
                    Close();
                };
                _buttons[i] = btn;
                Controls.Add(btn);
            }
            BackColor = Color.FromArgb(35, 35, 35);
            ClientSize = new Size(480, 220);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Name = "MessageDialogForm";
            Text = GlobalValues.GetWindowTitle();
            Load += (s, e) =>
            {
                // A button without a caption is not shown.
                foreach (var btn in _buttons)
                {
                    btn.Visible = !string.IsNullOrEmpty(btn.Text);
                }
            };
        }

        /// <summary>
        /// Fills the buttons for a MessageBoxButtons value, the last one on the right, and with
        /// withLog the open-log button in the first free place.
        /// </summary>
        public void SetButtons(MessageBoxButtons buttons, bool withLog)
        {
            (string, DialogResult)[] list;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    list = new[] { (m.CANCEL_TEXT, DialogResult.Cancel), (m.OK_TEXT, DialogResult.OK) };
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    list = new[] { (m.CLOSE_TEXT, DialogResult.Abort), (m.IGNORE_TEXT, DialogResult.Ignore), (m.RETRY_TEXT, DialogResult.Retry) };
                    break;
                case MessageBoxButtons.YesNoCancel:
                    list = new[] { (m.CANCEL_TEXT, DialogResult.Cancel), (m.IIE_TEXT, DialogResult.No), (m.HAI_TEXT, DialogResult.Yes) };
                    break;
                case MessageBoxButtons.YesNo:
                    list = new[] { (m.IIE_TEXT, DialogResult.No), (m.HAI_TEXT, DialogResult.Yes) };
                    break;
                case MessageBoxButtons.RetryCancel:
                    list = new[] { (m.CANCEL_TEXT, DialogResult.Cancel), (m.RETRY_TEXT, DialogResult.Retry) };
                    break;
                default:
                    list = new[] { (m.OK_TEXT, DialogResult.OK) };
                    break;
            }
            int first = 3 - list.Length;
            for (int i = 0; i < 3; i++)
            {
                var (text, result) = i >= first ? list[i - first] : ("", DialogResult.None);
                _buttons[i].Text = text;
                _results[i] = result;
            }
            if (withLog && first > 0)
            {
                _buttons[first - 1].Text = m.OPEN_LOG_TEXT;
                _results[first - 1] = buttons == MessageBoxButtons.RetryCancel ? DialogResult.Ignore : DialogResult.Cancel;
            }
        }

        public static DialogResult ShowDialog(IWin32Window owner, string message, MessageBoxButtons buttons, string caller = null, string title = null, bool withLog = false)
        {
            using (var form = new MessageDialogForm())
            {
                form.Message = message;
                form.Tag = caller;
                if (!string.IsNullOrEmpty(title))
                {
                    form.Text = title;
                }
                form.SetButtons(buttons, withLog);
                return owner == null ? form.ShowDialog() : form.ShowDialog(owner);
            }
        }

        public static DialogResult ShowDialog(IWin32Window owner, Exception exception, MessageBoxButtons buttons, string caller = null, string title = null, bool withLog = false) =>
            ShowDialog(owner, $"{exception.Message}\n[{exception.GetType().Name}]", buttons, caller, title, withLog);
    }
}
