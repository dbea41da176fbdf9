// The host's stand-in for Grasshopper's kernel: not the real Grasshopper, which is not served here.
// Only what Human uses, doing plain work: a parameter runs its own solution, collecting every item
// of its sources (solved first) or, with none, its own data; its menu items act on the object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GH_IO.Serialization;
using Grasshopper.Kernel.Data;
using Grasshopper.Kernel.Types;
using Rhino;
using Rhino.DocObjects;
using Rhino.Geometry;

namespace Grasshopper
{
    public static class Utility
    {
        public static T TernaryIf<T>(bool condition, T whenTrue, T whenFalse)
        {
            return condition ? whenTrue : whenFalse;
        }
    }
}

namespace Grasshopper.Kernel
{
    public enum GH_Exposure
    {
        primary,
        hidden
    }

    public enum GH_ObjectResponse
    {
        Ignore,
        Handled
    }

    public enum GH_ParamWireDisplay
    {
        @default,
        faint,
        hidden
    }

    public enum GH_Conversion
    {
        Primary
    }

    public interface IGH_PreviewArgs
    {
    }

    public interface IGH_PreviewData
    {
        BoundingBox ClippingBox { get; }
    }

    public interface IGH_BakeAwareData
    {
        bool BakeGeometry(RhinoDoc doc, ObjectAttributes att, out Guid obj_guid);
    }

    public interface IGH_PreviewObject
    {
        bool Hidden { get; set; }
        bool IsPreviewCapable { get; }
        BoundingBox ClippingBox { get; }
        void DrawViewportMeshes(IGH_PreviewArgs args);
        void DrawViewportWires(IGH_PreviewArgs args);
    }

    public interface IGH_BakeAwareObject
    {
        bool IsBakeCapable { get; }
        void BakeGeometry(RhinoDoc doc, List<Guid> obj_ids);
        void BakeGeometry(RhinoDoc doc, ObjectAttributes att, List<Guid> obj_ids);
    }

    public interface IGH_StateAwareObject
    {
        void LoadState(string state);
        string SaveState();
    }

    public static class GH_Convert
    {
        public static bool ToInt32(string data, out int value, GH_Conversion conversion)
        {
            // The conversion level is ignored in this stub, whereas in Grasshopper it limits which
            // conversions are tried.
            return int.TryParse(data, out value);
        }
    }

    public class GH_InstanceDescription
    {
        public readonly string Name;
        public readonly string NickName;
        public readonly string Description;

        public GH_InstanceDescription(string name, string nickname, string description, string category, string subcategory)
        {
            this.Name = name;
            this.NickName = nickname;
            // Category and subcategory are dropped in this stub, whereas Grasshopper's description
            // keeps both.
            this.Description = description;
        }
    }

    public abstract class GH_DocumentObject
    {
        private readonly GH_InstanceDescription m_description;
        protected IGH_Attributes m_attributes;
        public readonly List<string> UndoEvents = new List<string>();

        /// <summary>Raised after each solution, so that the host shows it.</summary>
        public event EventHandler SolutionExpired;

        protected GH_DocumentObject(GH_InstanceDescription description)
        {
            this.m_description = description;
            this.NickName = description.NickName;
        }

        public string NickName { get; set; }

        public IGH_Attributes Attributes
        {
            get { return this.m_attributes; }
        }

        public virtual void CreateAttributes()
        {
        }

        public virtual bool AppendMenuItems(ToolStripDropDown menu)
        {
            this.AppendAdditionalMenuItems(menu);
            return true;
        }

        public virtual void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
        }

        public void RecordUndoEvent(string name)
        {
            // This stub only appends the name to a list, whereas Grasshopper records an undo
            // record in the document's undo history.
            this.UndoEvents.Add(name);
        }

        public void ExpireSolution(bool recompute)
        {
            if (recompute)
            {
                // This stub solves at once and then raises the event, whereas Grasshopper only
                // marks the object expired, passes that on to its recipients and leaves the new
                // solution to the document.
                this.ComputeData();
            }
            if (this.SolutionExpired != null)
            {
                this.SolutionExpired(this, EventArgs.Empty);
            }
        }

        protected abstract void ComputeData();

        protected void Menu_AppendObjectHelp(ToolStripDropDown menu)
        {
            Menu_AppendItem(menu, "Help...", delegate { MessageBox.Show(this.m_description.Description, this.m_description.Name); });
        }

        public static void Menu_AppendSeparator(ToolStripDropDown menu)
        {
            menu.Items.Add(new ToolStripSeparator());
        }

        public static ToolStripMenuItem Menu_AppendItem(ToolStripDropDown menu, string text, EventHandler click)
        {
            return Menu_AppendItem(menu, text, click, true, false);
        }

        public static ToolStripMenuItem Menu_AppendItem(ToolStripDropDown menu, string text, EventHandler click, bool enabled, bool @checked)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, null, click);
            item.Enabled = enabled;
            item.Checked = @checked;
            menu.Items.Add(item);
            return item;
        }
    }

    public abstract class GH_Param<T> : GH_DocumentObject where T : class, IGH_Goo
    {
        protected GH_Structure<T> m_data = new GH_Structure<T>();
        public readonly List<GH_Param<T>> Sources = new List<GH_Param<T>>();

        protected GH_Param(GH_InstanceDescription description) : base(description)
        {
        }

        public GH_ParamWireDisplay WireDisplay { get; set; }

        /// <summary>A locked (disabled) parameter collects no data.</summary>
        public bool Locked { get; set; }

        public GH_Structure<T> VolatileData
        {
            get { return this.m_data; }
        }

        public virtual GH_Exposure Exposure
        {
            get { return GH_Exposure.primary; }
        }

        public virtual Guid ComponentGuid
        {
            // Empty unless overridden in this stub, whereas in Grasshopper every object must
            // supply its own identifier.
            get { return Guid.Empty; }
        }

        protected virtual Bitmap Icon
        {
            get { return null; }
        }

        protected virtual T InstantiateT()
        {
            return null;
        }

        public virtual bool Write(GH_IWriter writer)
        {
            // Writes nothing in this stub, whereas Grasshopper's parameter writes its own state
            // here, such as its names and its sources.
            return true;
        }

        public virtual bool Read(GH_IReader reader)
        {
            return true;
        }

        protected override void ComputeData()
        {
            this.m_data.Clear();
            if (this.Locked)
            {
                return;
            }
            if (this.Sources.Count > 0)
            {
                this.CollectVolatileData_FromSources();
            }
            else
            {
                this.CollectVolatileData_Custom();
            }
        }

        protected virtual void CollectVolatileData_FromSources()
        {
            foreach (GH_Param<T> source in this.Sources)
            {
                // This stub solves each source again for every collection, whereas in Grasshopper
                // the document solves sources first and their data is only read here.
                source.ComputeData();
                foreach (T item in source.m_data)
                {
                    // Every item lands in path {0} in this stub, so the sources' tree structure is
                    // flattened, whereas Grasshopper keeps each source's branches.
                    this.m_data.Append(item, new GH_Path(0));
                }
            }
        }

        protected virtual void CollectVolatileData_Custom()
        {
        }

        protected void Menu_AppendObjectName(ToolStripDropDown menu)
        {
            ToolStripTextBox box = new ToolStripTextBox();
            box.Text = this.NickName;
            box.TextChanged += delegate { this.NickName = box.Text; };
            menu.Items.Add(box);
        }

        protected void Menu_AppendWireDisplay(ToolStripDropDown menu)
        {
            ToolStripMenuItem wires = Menu_AppendItem(menu, "Wire Display", null);
            foreach (GH_ParamWireDisplay display in Enum.GetValues(typeof(GH_ParamWireDisplay)))
            {
                ToolStripMenuItem item = new ToolStripMenuItem(display.ToString(), null, delegate { this.WireDisplay = display; });
                item.Checked = this.WireDisplay == display;
                wires.DropDownItems.Add(item);
            }
        }

        protected void Menu_AppendDisconnectWires(ToolStripDropDown menu)
        {
            Menu_AppendItem(menu, "Disconnect", delegate { this.Sources.Clear(); this.ExpireSolution(true); }, this.Sources.Count > 0, false);
        }

        protected void Menu_AppendPreviewItem(ToolStripDropDown menu)
        {
            IGH_PreviewObject preview = this as IGH_PreviewObject;
            if (preview != null)
            {
                Menu_AppendItem(menu, "Preview", delegate { preview.Hidden = !preview.Hidden; }, preview.IsPreviewCapable, !preview.Hidden);
            }
        }

        protected void Menu_AppendEnableItem(ToolStripDropDown menu)
        {
            Menu_AppendItem(menu, "Enabled", delegate { this.Locked = !this.Locked; this.ExpireSolution(true); }, true, !this.Locked);
        }

        protected void Menu_AppendBakeItem(ToolStripDropDown menu)
        {
            IGH_BakeAwareObject bake = this as IGH_BakeAwareObject;
            if (bake != null)
            {
                Menu_AppendItem(menu, "Bake...", delegate { bake.BakeGeometry(RhinoDoc.ActiveDoc, new List<Guid>()); }, bake.IsBakeCapable, false);
            }
        }

        /// <summary>The stand-in keeps no runtime messages, so there are none to list.</summary>
        protected void Menu_AppendRuntimeMessages(ToolStripDropDown menu)
        {
        }

        /// <summary>Drawing in a Rhino viewport is the renderer's, which is not rebuilt.</summary>
        protected void Preview_DrawMeshes(IGH_PreviewArgs args)
        {
        }

        /// <summary>Drawing in a Rhino viewport is the renderer's, which is not rebuilt.</summary>
        protected void Preview_DrawWires(IGH_PreviewArgs args)
        {
        }

        protected BoundingBox Preview_ComputeClippingBox()
        {
            BoundingBox box = BoundingBox.Empty;
            foreach (T item in this.m_data)
            {
                IGH_PreviewData data = item as IGH_PreviewData;
                if (data != null)
                {
                    box = BoundingBox.Union(box, data.ClippingBox);
                }
            }
            return box;
        }
    }
}

namespace Grasshopper.Kernel.Types
{
    public interface IGH_Goo
    {
    }

    public class GH_ObjectWrapper : IGH_Goo
    {
        public object Value;

        public GH_ObjectWrapper()
        {
        }

        public GH_ObjectWrapper(object value)
        {
            this.Value = value;
        }

        public override string ToString()
        {
            return Convert.ToString(this.Value);
        }
    }

    public class GH_Point : IGH_Goo, IGH_BakeAwareData, IGH_PreviewData
    {
        public Point3d Value;

        public GH_Point(Point3d value)
        {
            this.Value = value;
        }

        public BoundingBox ClippingBox
        {
            get { return new BoundingBox(this.Value, this.Value); }
        }

        public bool BakeGeometry(RhinoDoc doc, ObjectAttributes att, out Guid obj_guid)
        {
            obj_guid = doc.AddObject(this.Value, att);
            return true;
        }

        public override string ToString()
        {
            return this.Value.ToString();
        }
    }
}

namespace Grasshopper.Kernel.Data
{
    /// <summary>Paths are not kept: the stand-in's structure is one branch.</summary>
    public class GH_Path
    {
        public GH_Path(int index)
        {
        }
    }

    /// <summary>The items of one branch, in order.</summary>
    public class GH_Structure<T> : IEnumerable<T>
    {
        private readonly List<T> m_items = new List<T>();

        public bool IsEmpty
        {
            get { return this.m_items.Count == 0; }
        }

        public void Clear()
        {
            this.m_items.Clear();
        }

        public void Append(T item, GH_Path path)
        {
            this.m_items.Add(item);
        }

        public GH_Structure<T> Duplicate()
        {
            // The copy shares its items in this stub, whereas Grasshopper's Duplicate copies the
            // items too, and only its ShallowDuplicate shares them.
            GH_Structure<T> copy = new GH_Structure<T>();
            copy.m_items.AddRange(this.m_items);
            return copy;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}

namespace Grasshopper.Kernel.Special
{
    public enum GH_ValueListMode
    {
        CheckList,
        DropDown,
        Sequence,
        Cycle
    }
}

namespace Grasshopper.Kernel.Parameters
{
    /// <summary>The generic source parameter: its own items are its output.</summary>
    public class Param_GenericObject : GH_Param<IGH_Goo>
    {
        public readonly List<IGH_Goo> PersistentData = new List<IGH_Goo>();

        public Param_GenericObject() : base(new GH_InstanceDescription("Data", "Data", "Contains a list of data", "Params", "Primitive"))
        {
        }

        protected override void CollectVolatileData_Custom()
        {
            foreach (IGH_Goo item in this.PersistentData)
            {
                this.m_data.Append(item, new GH_Path(0));
            }
        }
    }
}
