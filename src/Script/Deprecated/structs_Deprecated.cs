/*
 * Holds one preview entry for the deprecated code: colour, display material, preview object,
 * integer line weight.
 */
using System.Drawing;
using Rhino.Display;
using Rhino.Geometry;
using Grasshopper.Kernel;

namespace Human.Deprecated
{
    internal struct GH_CustomPreviewItem
    {
        internal Color m_col;

        internal DisplayMaterial m_mat;

        internal IGH_PreviewData m_obj;

        internal int lineWeight;
    }
}
