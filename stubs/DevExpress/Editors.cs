// Stand-in for DevExpress, written from this project's calls: the editors, on System.Windows.Forms.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        None,
        Horizontal,
        Vertical
    }

    public enum ImageLocation
    {
        MiddleCenter
    }

    public class LabelControl : Label
    {
        public SerializableAppearanceObject Appearance { get; } = new SerializableAppearanceObject();

        /// <summary>
        /// Vertical reads back as Horizontal here and only turns on WinForms AutoSize; in
        /// DevExpress, Vertical keeps the width and wraps the text so the height grows.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return this.AutoSize ? LabelAutoSizeMode.Horizontal : LabelAutoSizeMode.None; }
            set { this.AutoSize = value != LabelAutoSizeMode.None; }
        }

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.Default : BorderStyles.Flat; }
            set { base.BorderStyle = value == BorderStyles.Flat ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!this.Appearance.BackColor.IsEmpty)
            {
                this.BackColor = this.Appearance.BackColor;
            }
        }
    }

    public class TextEdit : TextBox
    {
        public RepositoryItem Properties { get; } = new RepositoryItem();

        public object EditValue
        {
            get { return this.Text; }
            set { this.Text = Convert.ToString(value); }
        }

        /// <summary>The value the editor held when it got the focus.</summary>
        public object OldEditValue { get; private set; }

        public bool EnterMoveNextControl { get; set; }

        protected override void OnEnter(EventArgs e)
        {
            this.OldEditValue = this.EditValue;
            base.OnEnter(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (this.EnterMoveNextControl && e.KeyCode == Keys.Enter && !e.Handled)
            {
                this.FindForm()?.SelectNextControl(this, true, true, true, true);
                e.Handled = true;
            }
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            this.Multiline = true;
            this.ScrollBars = ScrollBars.Vertical;
        }
    }

    public class ButtonEdit : TextEdit
    {
        public event EventHandler ButtonClick;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (EditorButton button in this.Properties.Buttons.FindAll(b => b.Visible))
            {
                var dropButton = new DropButton { Text = "▼", Dock = DockStyle.Right, Width = 18, Enabled = !this.ReadOnly, BackColor = SystemColors.Control, Font = new Font(this.Font.FontFamily, 6) };
                dropButton.Click += (sender, e) => this.OnButtonClick();
                this.Controls.Add(dropButton);
            }
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            foreach (Control button in this.Controls)
            {
                button.Enabled = !this.ReadOnly;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.Properties.Buttons.Exists(b => b.Shortcut != null && b.Shortcut.Key == e.KeyData))
            {
                this.OnButtonClick();
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        protected virtual void OnButtonClick()
        {
            if (!this.ReadOnly)
            {
                this.ButtonClick?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>A button that leaves the focus in the editor.</summary>
        private class DropButton : Button
        {
            public DropButton()
            {
                this.SetStyle(ControlStyles.Selectable, false);
            }
        }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            this.Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; }

        /// <summary>Clearing the text also clears the selection, so the same item can be picked again.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SelectedIndex = -1;
                }
                base.Text = value;
            }
        }
    }

    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            this.Format = DateTimePickerFormat.Custom;
            // The display format is fixed in this stub; a DevExpress DateEdit follows the current
            // culture's short date pattern unless a mask is set.
            this.CustomFormat = "yyyy-MM-dd";
        }

        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();

        /// <summary>The picker always holds a date, so null leaves it as it is.</summary>
        public object EditValue
        {
            get { return this.Value; }
            set
            {
                if (value != null)
                {
                    this.Value = Convert.ToDateTime(value);
                }
            }
        }

        public DateTime DateTime
        {
            get { return this.Value; }
            set { this.Value = value; }
        }

        /// <summary>
        /// ReadOnly disables the whole picker in this stub, whereas a read-only DevExpress editor
        /// stays enabled and focusable and only refuses edits.
        /// </summary>
        public bool ReadOnly
        {
            get { return !this.Enabled; }
            set { this.Enabled = !value; }
        }
    }

    public class SimpleButton : Button
    {
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// This stub shows the plain WinForms MessageBox rather than the skinned dialog that
        /// DevExpress draws.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
