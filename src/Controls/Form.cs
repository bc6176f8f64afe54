namespace Torvoza.Controls
{
    /// <summary>The base of the screens: the form sees keys first, so that F11 and the like reach it.</summary>
    public class Form : System.Windows.Forms.Form
    {
        public Form()
        {
            this.KeyPreview = true;
        }
    }
}
