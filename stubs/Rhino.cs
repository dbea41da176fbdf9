// The host's stand-in for RhinoCommon: not the real Rhino. RhinoCommon is not served here and
// Rhino3dm's native library does not load on Debian 12, so only what Human and the Grasshopper
// stand-in use is here: points, boxes and a document that keeps what is baked into it.
using System;
using System.Collections.Generic;
using Rhino.DocObjects;

namespace Rhino.Geometry
{
    public struct Point3d
    {
        public double X;
        public double Y;
        public double Z;

        public Point3d(double x, double y, double z)
        {
            this.X = x;
            this.Y = y;
            this.Z = z;
        }

        public override string ToString()
        {
            return string.Format("{0},{1},{2}", this.X, this.Y, this.Z);
        }
    }

    public struct BoundingBox
    {
        public Point3d Min;
        public Point3d Max;
        private bool m_valid;

        public BoundingBox(Point3d min, Point3d max)
        {
            this.Min = min;
            this.Max = max;
            this.m_valid = true;
        }

        public static BoundingBox Empty
        {
            get { return new BoundingBox(); }
        }

        public bool IsValid
        {
            // In this stub the flag is set only by the two-point constructor, so a box whose Min
            // exceeds its Max still counts as valid, whereas RhinoCommon's IsValid checks that Min
            // does not exceed Max.
            get { return this.m_valid; }
        }

        public static BoundingBox Union(BoundingBox a, BoundingBox b)
        {
            if (!a.IsValid)
            {
                return b;
            }
            if (!b.IsValid)
            {
                return a;
            }
            Point3d min = new Point3d(Math.Min(a.Min.X, b.Min.X), Math.Min(a.Min.Y, b.Min.Y), Math.Min(a.Min.Z, b.Min.Z));
            Point3d max = new Point3d(Math.Max(a.Max.X, b.Max.X), Math.Max(a.Max.Y, b.Max.Y), Math.Max(a.Max.Z, b.Max.Z));
            return new BoundingBox(min, max);
        }
    }

    public class Curve
    {
    }

    public class Mesh
    {
    }
}

namespace Rhino.Display
{
    public class DisplayMaterial
    {
    }
}

namespace Rhino.DocObjects
{
    public class ObjectAttributes
    {
    }
}

namespace Rhino
{
    public class RhinoDoc
    {
        public static readonly RhinoDoc ActiveDoc = new RhinoDoc();
        public readonly Dictionary<Guid, Tuple<object, ObjectAttributes>> Objects = new Dictionary<Guid, Tuple<object, ObjectAttributes>>();

        public ObjectAttributes CreateDefaultAttributes()
        {
            return new ObjectAttributes();
        }

        public Guid AddObject(object geometry, ObjectAttributes attributes)
        {
            Guid id = Guid.NewGuid();
            this.Objects.Add(id, Tuple.Create(geometry, attributes));
            return id;
        }
    }
}
