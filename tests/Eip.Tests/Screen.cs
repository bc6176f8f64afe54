/*
 * Drives the receipt form the way an operator would: it reaches the form's private fields and
 * protected event methods through reflection and answers its modal dialogs from a timer. The
 * constructor reloads the sample database and then shows the form, and Ready, Pick, Scan, Press
 * and Click fire the events that the form handles. Replies must be queued before the call that
 * raises their dialog. Answer then consumes them in order and records what each dialog showed into
 * Messages and Lists.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Torvoza.Common;
using Torvoza.Controls;
using Torvoza.Eip;
using Torvoza.Fgs.Agent;

namespace Eip.Tests
{
    /// <summary>The receipt screen as Program opens it, on the sample database loaded afresh; it answers the screen's
    /// dialogs with the queued replies and keeps what they showed.</summary>
    public sealed class Screen : IDisposable
    {
        /// <summary>
        /// Includes Static so the same flags find both the cache's static field and the form's
        /// instance fields.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread's message loop. A modal dialog keeps that
        /// loop running, so Answer can fire while ShowDialog is blocking.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };

        public Screen(string sql = null)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up the folders from the test output until it finds db/eip.sql.
            while (!File.Exists(Path.Combine(root, "db", "eip.sql")))
            {
                root = Path.GetDirectoryName(root);
            }
            // The script and the optional extra SQL run as one batch, so a test can change the
            // sample data before the form loads.
            Generic.Query(File.ReadAllText(Path.Combine(root, "db", "eip.sql")) + (sql ?? ""));
            // Nulls the static options cache so option values are read afresh from the reloaded
            // database.
            typeof(CacheManager).GetField("options", Private).SetValue(null, null);
            GlobalObject.UserID = ConfigurationManager.AppSettings["UserID"];
            this.Form = new LabelWareReceiveByLabelBatchForm();
            this.timer.Tick += this.Answer;
            // The timer is started before Show, so any dialog the form opens while loading is
            // answered.
            this.timer.Start();
            this.Form.Show();
        }

        public LabelWareReceiveByLabelBatchForm Form { get; }

        /// <summary>Replies for the dialogs to come: a DialogResult for a message box, a file name for the file dialog
        /// (null cancels it). A message box without one gets OK.</summary>
        public Queue<object> Replies { get; } = new Queue<object>();

        /// <summary>The texts of the message boxes and the titles of the lists shown, in order.</summary>
        public List<string> Messages { get; } = new List<string>();

        /// <summary>The tables that the BandGridForm dialogs listed.</summary>
        public List<DataTable> Lists { get; } = new List<DataTable>();

        /// <summary>
        /// The grid's DataSource table, which holds the scanned rows.
        /// </summary>
        public DataTable Rows => (DataTable)this.Get<DevGridControl>("dgGoods").DataSource;

        /// <summary>
        /// Reads a private field of the form by name. The cast throws if the field's value is not
        /// of type T.
        /// </summary>
        public T Get<T>(string field)
        {
            return (T)this.Form.GetType().GetField(field, Private).GetValue(this.Form);
        }

        /// <summary>Picks the warehouse, the receipt mode and, when given, the supplier, as the operator does before scanning.</summary>
        public Screen Ready(string warehouse, string supplier = null)
        {
            this.Pick("selWarehouse_No", warehouse);
            this.Get<ComboBox>("cboReceiptMode").Text = "正常收货";
            if (supplier != null)
            {
                this.Pick("bteSelectSupply", supplier);
            }
            return this;
        }

        public void Pick(string selectControl, string code)
        {
            var control = this.Get<SelectControl>(selectControl);
            control.Text = code;
            // Calls OnValidating directly, as if focus had left the control, so the form's
            // validating handler looks up the typed code.
            Invoke(control, "OnValidating", new System.ComponentModel.CancelEventArgs());
        }

        public void Scan(string code, int quantity = 1, params object[] replies)
        {
            foreach (object reply in replies)
            {
                this.Replies.Enqueue(reply);
            }
            BarcodeScan scan = this.Get<GoodsIntegrateInputer>("goodsIntegrateInputer1").barcodeScan1;
            // The quantity is set before the code, because pressing Enter on the code box triggers
            // the scan.
            scan.Controls["txtQuantity"].Text = quantity.ToString();
            scan.Controls["txtBarcode"].Text = code;
            Invoke(scan.Controls["txtBarcode"], "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        public void Press(Control control, Keys key)
        {
            Invoke(control, "OnKeyDown", new KeyEventArgs(key));
        }

        public void Click(string button, params object[] replies)
        {
            foreach (object reply in replies)
            {
                this.Replies.Enqueue(reply);
            }
            this.Get<Button>(button).PerformClick();
        }

        public void Dispose()
        {
            // The timer is stopped first so that no tick runs against a disposed form.
            this.timer.Dispose();
            this.Form.Dispose();
        }

        private static void Invoke(object target, string method, EventArgs e)
        {
            // Looks the method up on Control, where these protected methods are declared, and
            // invoking it still runs the target's overrides.
            typeof(Control).GetMethod(method, Private).Invoke(target, new object[] { e });
        }

        private void Answer(object sender, EventArgs e)
        {
            // The list is copied first because closing a dialog changes Application.OpenForms
            // while it is being enumerated.
            foreach (System.Windows.Forms.Form open in Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList())
            {
                if (open is BandGridForm list)
                {
                    this.Messages.Add(list.Text);
                    this.Lists.Add((DataTable)list.bandGridControl1.DataSource);
                    list.Close();
                }
                else if (open.GetType().Name == "MessageBoxForm")
                {
                    this.Messages.Add((string)open.GetType().GetField("msgbox_text", Private).GetValue(open));
                    // Only a DialogResult at the head of the queue is consumed, so a queued file
                    // name is kept for its own dialog. Setting DialogResult closes the modal box.
                    open.DialogResult = this.Replies.Count > 0 && this.Replies.Peek() is DialogResult ? (DialogResult)this.Replies.Dequeue() : DialogResult.OK;
                }
                else
                {
                    // Any other modal form is treated as a file dialog. The file-name box is the
                    // plain ComboBox with DropDown style, and Open or Cancel is clicked depending
                    // on whether the reply is null.
                    string file = (string)this.Replies.Dequeue();
                    List<Control> controls = open.Controls.Cast<Control>().ToList();
                    controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                    controls.OfType<Button>().First(b => b.Text == (file == null ? "Cancel" : "Open")).PerformClick();
                }
            }
        }
    }
}
