// Stand-in for DevExpress written for this project: only the members the elmeTia libraries call.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>A button shown at the side of a ButtonEdit.</summary>
    public class EditorButton
    {
        private bool vrcVisible = true;
        private bool vrcEnabled = true;
        private string vrcCaption;

        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image)
        {
            Kind = kind;
            vrcCaption = caption;
            Width = width;
            vrcEnabled = enabled;
            vrcVisible = visible;
            IsLeft = isLeft;
            // The imageLocation argument is dropped here, since this stub has no property for it,
            // whereas DevExpress keeps it and places the button image by it.
            Image = image;
        }

        public ButtonPredefines Kind { get; set; }
        public int Width { get; set; } = -1;
        public bool IsLeft { get; set; }
        public Image Image { get; set; }

        public string Caption
        {
            get { return vrcCaption; }
            set { vrcCaption = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return vrcVisible; }
            set { vrcVisible = value; OnChanged(); }
        }

        public bool Enabled
        {
            get { return vrcEnabled; }
            set { vrcEnabled = value; OnChanged(); }
        }

        /// <summary>Raised when a shown property changes, so the editor redraws its buttons.</summary>
        internal event EventHandler Changed;

        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        /// <summary>Raised on any change of the list or of a button in it.</summary>
        internal event EventHandler CollectionChanged;

        public new int Add(EditorButton button)
        {
            base.Add(button);
            return Count - 1;
        }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton vrlButton in buttons)
            {
                base.Add(vrlButton);
            }
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            item.Changed += OnButtonChanged;
            OnButtonChanged(this, EventArgs.Empty);
        }

        protected override void SetItem(int index, EditorButton item)
        {
            this[index].Changed -= OnButtonChanged;
            base.SetItem(index, item);
            item.Changed += OnButtonChanged;
            OnButtonChanged(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Changed -= OnButtonChanged;
            base.RemoveItem(index);
            OnButtonChanged(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            foreach (EditorButton vrlButton in this)
            {
                vrlButton.Changed -= OnButtonChanged;
            }
            base.ClearItems();
            OnButtonChanged(this, EventArgs.Empty);
        }

        private void OnButtonChanged(object sender, EventArgs e) { CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
