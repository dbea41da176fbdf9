/*
 * Each read builds a new Bitmap from the embedded item_selector PNG resource.
 */
using System.Drawing;

namespace Human.Properties
{
    internal static class Resources
    {
        internal static Bitmap item_selector
        {
            get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Human.Properties.item_selector.png")); }
        }
    }
}
