// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    /// <summary>Layout host kept as a plain panel: the child controls keep their own bounds; the items are inert.</summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        public LayoutControl()
        {
            OptionsCustomizationForm = new OptionsCustomizationForm();
        }

        public OptionsCustomizationForm OptionsCustomizationForm { get; private set; }

        public LayoutControlGroup Root { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>Base of the inert layout items.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public bool TextVisible { get; set; } = true;

        public Point Location { get; set; }

        public Size Size { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        /// <summary>
        /// Only stores the reference, so the control is neither added to the LayoutControl nor
        /// sized, whereas DevExpress parents the control assigned to an item and places it.
        /// </summary>
        public Control Control { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup()
        {
            Items = new LayoutItemCollection();
        }

        public LayoutItemCollection Items { get; private set; }

        public bool GroupBordersVisible { get; set; } = true;
    }

    public class LayoutItemCollection : Collection<BaseLayoutItem>
    {
        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem vrlItem in items)
                Add(vrlItem);
        }
    }
}
