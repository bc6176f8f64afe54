// Stand-in for DevExpress, written from this project's calls: editor buttons, styles and validation arguments.
using System;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo
    }

    public enum BorderStyles
    {
        Default,
        Flat
    }

    public enum TextEditStyles
    {
        Standard,
        HideTextEditor
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
            : this(kind, "", -1, true, true, false, ImageLocation.MiddleCenter, null, null, null, "", null, null, false)
        {
        }

        /// <summary>
        /// This stub keeps only visible and shortcut and drops the other arguments, which a
        /// DevExpress EditorButton keeps as its properties.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation,
            Image image, KeyShortcut shortcut, SerializableAppearanceObject appearance, string toolTip, object tag, object superTip, bool enableImageTransparency)
        {
            this.Visible = visible;
            this.Shortcut = shortcut;
        }

        public bool Visible { get; }

        public KeyShortcut Shortcut { get; }
    }

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            this.Value = value;
        }

        public object Value { get; set; }

        public bool Valid { get; set; } = true;

        public string ErrorText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}
