using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Orders
{
    /// <summary>
    /// The tabs of a screen: a strip of titles on top, and under it the panel of the chosen title
    /// (the panels are the control's own children, so a panel's Parent is the TabControl).
    /// </summary>
    public class TabControl : Panel
    {
        private readonly FlowLayoutPanel header = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        private readonly List<KeyValuePair<Label, Control>> tabs = new List<KeyValuePair<Label, Control>>();

        public TabControl()
        {
            Controls.Add(header);
        }

        public void AddItemToTab(Control item, string title, bool select = false)
        {
            Label label = new Label { Text = title, Size = new Size(110, 30), TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand,
                Font = Style.ControlsStyle.coconFont[4], ForeColor = Color.White, BackColor = Style.ControlsStyle.getColor(1, 0) };
            label.Click += (s, e) => Show(item);
            header.Controls.Add(label);
            item.Bounds = new Rectangle(0, header.Height, Width, Height - header.Height);
            item.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(item);
            tabs.Add(new KeyValuePair<Label, Control>(label, item));
            if (select || tabs.Count == 1) Show(item); else item.Visible = false;
        }

        /// <summary>
        /// As AddItemToTab(item, title, select), for the callers that also name a place, an image
        /// and whether the tab can be closed: the tabs stand in the order they are added and
        /// none closes, so place and closable change nothing; the image, when given, stands before
        /// the title.
        /// </summary>
        public void AddItemToTab(Control item, string title, bool select, int place, Image image, bool closable)
        {
            AddItemToTab(item, title, select);
            if (image != null)
            {
                Label label = tabs[tabs.Count - 1].Key;
                label.Image = image;
                label.ImageAlign = ContentAlignment.MiddleRight;
            }
        }

        public void SelectTab(string title)
        {
            var tab = tabs.FirstOrDefault(t => t.Key.Text == title);
            if (tab.Value != null) Show(tab.Value);
        }

        private void Show(Control item)
        {
            foreach (var tab in tabs)
            {
                tab.Value.Visible = tab.Value == item;
                tab.Key.BackColor = Style.ControlsStyle.getColor(1, tab.Value == item ? -30 : 0);
            }
        }
    }
}
