using System.Drawing;

namespace yeti.schoolmaster.login_com.Properties
{
    internal static class Resources
    {
        /// <summary>The bullet beside the grade, subject and class boxes (embedded dia_pink.png).</summary>
        internal static Bitmap dia_pink
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("dia_pink.png")); }
        }
    }
}
