// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The text an editor is about to show for Value; a handler may replace DisplayText.</summary>
    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; }
        public string DisplayText { get; set; }
    }
}
