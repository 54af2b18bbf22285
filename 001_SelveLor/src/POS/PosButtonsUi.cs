/*
 * Fills a TableLayoutPanel with styled buttons placed by each POSButtons entry's grid position and
 * span, and sends both mouse clicks and keyboard hotkeys to one callback. Build clears the table,
 * sizes the grid to the furthest column and row any entry reaches, splits the space evenly, and
 * adds one Button per entry with that entry in its Tag. After layout it hooks a KeyDown handler on
 * the table's form. The handler and form are kept in static fields so the next Build can unhook
 * them first, which means only the hotkeys from the latest Build are live, across all tables.
 * HotkeyLabel formats a Keys value for the button caption.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using static SelveLor.Global.Enums;
using Color = System.Drawing.Color;

namespace SelveLor.POS
{
    public static class PosButtonsUi
    {
        private static readonly Color BtnBack = Color.FromArgb(45, 70, 110);
        private static readonly Color BtnHover = Color.FromArgb(80, 120, 200);
        private static readonly Color BtnDown = Color.FromArgb(55, 90, 160);
        private static readonly Color BtnBorder = Color.FromArgb(70, 110, 180);
        private static readonly Color BtnFore = Color.White;
        private static readonly Color TlpBack = Color.FromArgb(28, 28, 38);
        private static readonly Color HotkeyFore = Color.FromArgb(180, 210, 255);

        /// <summary>
        /// Shared by every Build call: the handler that is currently subscribed and the form it is
        /// subscribed on. AttachKeyHandler sets both together and DetachKeyHandler clears both
        /// together.
        /// </summary>
        static KeyEventHandler _keyHandler;
        static Form _keyForm;

        public static void Build(
            TableLayoutPanel tlp,
            List<POSButtons> buttons,
            Action<POSButtons> onClick)
        {
            // Null or empty input returns before anything changes, so the table and any hotkeys
            // attached earlier stay as they were.
            if (tlp == null || buttons == null || buttons.Count == 0) return;

            // Unhooking the previous hotkey map before rebuilding stops buttons from an old layout
            // firing and stops handlers piling up on the form.
            DetachKeyHandler();

            tlp.SuspendLayout();
            try
            {
                tlp.Controls.Clear();
                tlp.RowStyles.Clear();
                tlp.ColumnStyles.Clear();

                // The grid size is the largest end position. For example, an entry at Col 6 with
                // ColSpan 2 gives 8 columns. Math.Max keeps at least one column and one row.
                int maxCol = Math.Max(1, buttons.Max(b => b.Col + b.ColSpan));
                int maxRow = Math.Max(1, buttons.Max(b => b.Row + b.RowSpan));

                tlp.ColumnCount = maxCol;
                tlp.RowCount = maxRow;
                tlp.Dock = DockStyle.Fill;
                tlp.Padding = new Padding(4);
                tlp.BackColor = TlpBack;
                tlp.RightToLeft = RightToLeft.No;

                // Each track gets an equal percentage, so 8 columns get 12.5% each.
                for (int c = 0; c < maxCol; c++)
                    tlp.ColumnStyles.Add(
                        new ColumnStyle(SizeType.Percent, 100f / maxCol));
                for (int r = 0; r < maxRow; r++)
                    tlp.RowStyles.Add(
                        new RowStyle(SizeType.Percent, 100f / maxRow));

                foreach (var pb in buttons)
                {
                    string itemHint = pb.Action == ButtonAction.ItemsList &&
                                      !string.IsNullOrEmpty(pb.ItemId)
                        ? "\n#" + pb.ItemId // Show item ID for ItemsList buttons
                        : "";

                    string keyHint = pb.Hotkey != Keys.None
                        ? "\n[" +
                          HotkeyLabel(pb.Hotkey) + "]"
                        : "";

                    string displayText = pb.Text + itemHint + keyHint;

                    var btn = new Button
                    {
                        Text = displayText,
                        Dock = DockStyle.Fill,
                        Margin = new Padding(4),
                        Font = new Font("Segoe UI", 10.5f,
                            FontStyle.Bold),
                        Tag = pb,
                        Cursor = Cursors.Hand,
                        FlatStyle = FlatStyle.Flat,
                        BackColor = BtnBack,
                        ForeColor = BtnFore,
                        UseMnemonic = false,
                        TextAlign = ContentAlignment.MiddleCenter
                    };
                    btn.FlatAppearance.BorderColor = BtnBorder;
                    btn.FlatAppearance.BorderSize = 1;
                    btn.FlatAppearance.MouseOverBackColor = BtnHover;
                    btn.FlatAppearance.MouseDownBackColor = BtnDown;

                    // A per-iteration local, so each Click handler passes its own entry.
                    POSButtons captured = pb;
                    btn.Click += (_, __) => onClick(captured);

                    // Col and Row are zero-based cells. Spans of 1 or less keep the default single
                    // cell.
                    tlp.Controls.Add(btn, pb.Col, pb.Row);
                    if (pb.ColSpan > 1) tlp.SetColumnSpan(btn, pb.ColSpan);
                    if (pb.RowSpan > 1) tlp.SetRowSpan(btn, pb.RowSpan);
                }
            }
            finally
            {
                tlp.ResumeLayout(true);
            }

            // Runs after ResumeLayout. If the table is not on a form yet, FindForm gives null and
            // no hotkeys are attached.
            AttachKeyHandler(tlp, buttons, onClick);
        }

        static void AttachKeyHandler(
            Control tlp,
            List<POSButtons> buttons,
            Action<POSButtons> onClick)
        {
            Form form = tlp.FindForm();
            if (form == null) return;

            // KeyPreview lets the form see key presses before the focused control does, so hotkeys
            // work whatever has focus.
            form.KeyPreview = true;

            // When two entries share a hotkey, only the first in list order is kept. Grouping
            // first also keeps ToDictionary from throwing on a duplicate key.
            var map = buttons
                .Where(b => b.Hotkey != Keys.None)
                .GroupBy(b => b.Hotkey)
                .ToDictionary(g => g.Key, g => g.First());

            _keyHandler = delegate (object sender, KeyEventArgs e)
            {
                POSButtons pb;
                // KeyData includes modifiers, so F1 and Ctrl+F1 are different keys. A matched key
                // is marked handled and suppressed so the focused control does not also act on it.
                if (map.TryGetValue(e.KeyData, out pb))
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    onClick(pb);
                }
            };
            _keyForm = form;
            _keyForm.KeyDown += _keyHandler;
        }

        static void DetachKeyHandler()
        {
            if (_keyForm != null && _keyHandler != null)
            {
                _keyForm.KeyDown -= _keyHandler;
                _keyForm = null;
                _keyHandler = null;
            }
        }
        
        /// <summary>
        /// Example: Control | Shift | F5 gives "Ctrl+Shift+F5". Modifiers always come in Ctrl, Alt,
        /// Shift order, and the key name comes from Keys.ToString.
        /// </summary>
        public static string HotkeyLabel(Keys k)
        {
            if (k == Keys.None) return "";
            Keys mods = k & Keys.Modifiers;
            Keys key = k & Keys.KeyCode;
            string mod = "";
            if ((mods & Keys.Control) != 0) mod += "Ctrl+";
            if ((mods & Keys.Alt) != 0) mod += "Alt+";
            if ((mods & Keys.Shift) != 0) mod += "Shift+";
            return mod + key;
        }
    }
}
