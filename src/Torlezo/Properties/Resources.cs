using System.Drawing;

namespace Torlezo.Properties
{
    internal class Resources
    {
        /// <summary>
        /// The loading picture: a blank placeholder embedded in the assembly.
        /// </summary>
        internal static Bitmap Final_1 =>
            new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Torlezo.Properties.Final_1.png"));
    }
}
