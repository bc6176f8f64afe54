// Stand-in for DevExpress, written from this project's calls: the editors' Properties objects.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        /// <summary>As a grid column's editor: the items live in a combo box of their own.</summary>
        public RepositoryItemComboBox()
            : this(new ComboBox())
        {
        }

        /// <summary>As a ComboBoxEdit's Properties: the items are the edit's own.</summary>
        public RepositoryItemComboBox(ComboBox owner)
        {
            this.Items = owner.Items;
        }

        public ComboBox.ObjectCollection Items { get; }

        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemDateEdit : RepositoryItem
    {
        public DefaultBoolean AllowNullInput { get; set; }

        public RepositoryItem CalendarTimeProperties { get; } = new RepositoryItem();
    }
}
