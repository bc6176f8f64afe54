// Stand-in for DevExpress, written from this project's calls: the shared option types.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key)
        {
            this.Key = key;
        }

        public Keys Key { get; }
    }

    public class SerializableAppearanceObject
    {
        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }
    }
}

namespace DevExpress.Data
{
    /// <summary>
    /// Only None and Sum; DevExpress also has Min, Max, Count, Average, Custom.
    /// </summary>
    public enum SummaryItemType
    {
        None,
        Sum
    }
}
