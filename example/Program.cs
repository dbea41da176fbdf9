// Does the host's part, and no more: as Grasshopper would, it creates the Item Selector, wires a
// source holding the command line's values into it, places it on a canvas in a window and solves it.
using System;
using System.Drawing;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Human.Deprecated;

namespace Human.Example
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Param_GenericObject source = new Param_GenericObject();
            foreach (string value in args)
            {
                source.PersistentData.Add(new GH_ObjectWrapper(value));
            }
            GH_ValueList_old selector = new GH_ValueList_old();
            selector.Sources.Add(source);
            selector.CreateAttributes();
            ((ValueListAttributes)selector.Attributes).Pivot = new PointF(40f, 40f);
            selector.SolutionExpired += delegate { Console.WriteLine("Output: " + string.Join(", ", selector.VolatileData)); };

            GH_Canvas canvas = new GH_Canvas();
            canvas.Dock = DockStyle.Fill;
            canvas.AddObject(selector);
            Form window = new Form();
            window.Text = "Item Selector";
            window.Controls.Add(canvas);
            selector.ExpireSolution(true);
            Application.Run(window);
        }
    }
}
