using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Style;

namespace SelveLor.Register
{
    /// <summary>
    /// The tabs of MainForm_New: a button a tab in the strip (tabs), and the tab's panel filling the
    /// main panel (main) while it is the selected one.
    /// </summary>
    public class MainTabControl
    {
        readonly Panel main, tabs;
        readonly List<Panel> pages = new List<Panel>();
        readonly List<Button> titles = new List<Button>();

        public int SelectedIndex { get; private set; } = -1;

        public MainTabControl(Panel main, Panel tabs)
        {
            this.main = main;
            this.tabs = tabs;
        }

        public int getTabCount() => pages.Count;

        public Panel GetSelectedPanel() => SelectedIndex < 0 ? null : pages[SelectedIndex];

        public void AddTab(Panel page, string title)
        {
            page.Dock = DockStyle.Fill;
            page.Visible = false;
            Button button = new Button { Text = title, FlatStyle = FlatStyle.Flat, ForeColor = Color.White, Font = ControlsStyle.coconFont[3], Dock = DockStyle.Right, Width = 150 };
            button.Click += (s, e) => SelectTab(titles.IndexOf(button));
            pages.Add(page);
            titles.Add(button);
            main.Controls.Add(page);
            tabs.Controls.Add(button);
            if (SelectedIndex < 0) SelectTab(0);
        }

        public void SelectTab(int index)
        {
            for (int i = 0; i < pages.Count; i++)
            {
                pages[i].Visible = i == index;
                titles[i].BackColor = i == index ? ControlsStyle.getColor(6) : Color.Transparent;
            }
            SelectedIndex = index;
        }

        public void SetCurrentTitle(string title) => titles[SelectedIndex].Text = title;

        /// <summary>Empties the panel of the tab.</summary>
        public void ClearTabControl(int index) => pages[index].Controls.Clear();

        /// <summary>Closes the tabs after index; select puts the selection on that tab.</summary>
        public void ClearAllTabsAfter(int index, bool select)
        {
            for (int i = pages.Count - 1; i > index; i--)
            {
                main.Controls.Remove(pages[i]);
                tabs.Controls.Remove(titles[i]);
                pages.RemoveAt(i);
                titles.RemoveAt(i);
            }
            if (select || SelectedIndex > index) SelectTab(index);
        }

        /// <summary>Keeps the selected page's screen (its first control) centred in the main panel.</summary>
        public void OnResize()
        {
            Panel page = GetSelectedPanel();
            if (page == null || page.Controls.Count == 0) return;
            Control screen = page.Controls[0];
            screen.Left = (page.Width - screen.Width) / 2;
            screen.Top = (page.Height - screen.Height) / 2;
        }
    }
}
