/*
 * Reads UserID from the application settings into GlobalObject, then runs
 * LabelWareReceiveByLabelBatchForm until it closes.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using Torvoza.Common;

namespace Torvoza.Eip
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            GlobalObject.UserID = ConfigurationManager.AppSettings["UserID"];
            Application.Run(new LabelWareReceiveByLabelBatchForm());
        }
    }
}
