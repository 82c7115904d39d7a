// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.Utils
{
    /// <summary>Tooltip made of text items; bar items show its text as their tooltip.</summary>
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        /// <summary>The text of all items, one per line.</summary>
        public override string ToString()
        {
            return string.Join("\n", Items.Select(i => i.Text));
        }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipItemCollection : Collection<ToolTipItem> { }
}
