/*
 * Defines plain data carriers for screen-oriented preview drawing of curves, meshes, points and
 * text, plus enums for tag drawing options.
 */
using System.Drawing;
using Rhino.Display;
using Rhino.Geometry;
using Grasshopper.Kernel;

namespace Human
{
    /// <summary>
    /// A curve to draw, with a location, colour, integer line weight and a scale factor.
    /// </summary>
    internal struct GH_CurveToScreenObj
    {
        internal Curve m_curve;
        internal Point3d m_loc;
        internal Color m_col;
        internal int m_lineweight;
        internal double m_scFac;
    }

    /// <summary>
    /// Unlike the Human.Deprecated struct of the same name, this one has a double line weight and
    /// an added absolute flag.
    /// </summary>
    internal struct GH_CustomPreviewItem
    {
        internal Color m_col;
        internal DisplayMaterial m_mat;
        internal IGH_PreviewData m_obj;
        internal double lineWeight;
        internal bool absolute;
    }

    internal struct GH_MeshToScreenObj
    {
        internal Mesh m_mesh;
        internal Point3d m_loc;
        internal bool m_hasColor;
        internal Color m_col;
        internal double m_scFac;
        internal string m_texture;
    }

    internal struct GH_PointToScreenObj
    {
        internal Point3d m_pt;
        internal Point3d m_loc;
        internal Color m_col;
        internal int m_radius;
        internal double m_scFac;
    }

    /// <summary>
    /// Alignments are kept as plain integers instead of enum values.
    /// </summary>
    internal struct GH_TextToScreenObj
    {
        internal string m_text;
        internal Point3d m_loc;
        internal Color m_col;
        internal double m_size;
        internal string m_font;
        internal int m_horizAlign;
        internal int m_vertAlign;
    }

    /// <summary>
    /// Values are assigned explicitly, so integers that are stored or passed around keep their
    /// meaning even if the members are reordered.
    /// </summary>
    public enum TagDrawMode
    {
        Polyline = 0,
        Curve = 1,
        Bezier = 2
    }

    public enum TagGlyph
    {
        None = 0,
        Arrow = 1,
        Circle = 2
    }

    public enum TagJustification
    {
        Left = 0,
        Right = 1,
        Top = 2,
        Bottom = 3
    }
}
