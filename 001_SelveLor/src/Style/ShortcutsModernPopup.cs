/*
 * Shows a read-only list of keyboard shortcuts in a borderless popup. The static Shortcuts table
 * holds key, action and scope. The constructor keeps the rows that apply to the kind it is given
 * and adds them to a grid. Its only button works for both Enter and Escape.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Style
{
    /// <summary>
    /// The keys of the main window and of the screen shown (F1; kind: the screen's AccessibleDescription), as
    /// MainForm_KeyDown handles them: a list of key and action, closed with OK or Escape.
    /// </summary>
    public class ShortcutsModernPopup : Form
    {
        // Key, action, and the screens (kinds starting with it) where it works: "" every screen, null the main window.
        static readonly string[][] Shortcuts =
        {
            new[] { "F1", "مفاتيح الاختصار", null }, new[] { "Esc", "إغلاق الصفحة", null }, new[] { "Ctrl+Shift+W", "إغلاق جميع الصفحات", null },
            new[] { "Alt+Shift+A", "لوحة الإدارة", null }, new[] { "Ctrl+Shift+Q", "لوحة الإدارة المصغرة", null },
            new[] { "Ctrl+Shift+B", "قواعد البيانات", null }, new[] { "Ctrl+Shift+Z", "فتح قاعدة بيانات محفوظة", null },
            new[] { "Ctrl+Shift+P", "خيارات النظام", null }, new[] { "Ctrl+Shift+I", "استيراد قاعدة بيانات", null }, new[] { "Ctrl+R", "نموذج الترخيص", null },
            new[] { "Ctrl+Alt+Shift+Q", "خروج دون حفظ", null }, new[] { "Ctrl+Alt+Shift+R", "إعادة التشغيل دون حفظ", null },
            new[] { "Ctrl+S", "حفظ", "" }, new[] { "Ctrl+P", "طباعة", "" }, new[] { "Ctrl+N", "جديد", "" }, new[] { "Ctrl+F", "بحث", "" },
            new[] { "Ctrl+R", "قراءة الباركود", "" }, new[] { "F4", "إغلاق", "" }, new[] { "PageUp / PageDown", "السابق / التالي", "" },
            new[] { "F2", "فتح جديد", "InOut" }, new[] { "F3", "جديد بنفس الاسم", "InOut" }, new[] { "F8", "شيك", "InOut" },
            new[] { "Ctrl+L", "سجل الحركات", "InOut" }, new[] { "Ctrl+L", "سجل الحركات", "Order-Invoice" }, new[] { "Ctrl+L", "سجل الحركات", "NoteWeddings" },
            new[] { "F7", "الضريبة", "ByHand" }, new[] { "F6", "نسخ", "ByHand" }, new[] { "F5", "تحديث", "AccountsTree" }, new[] { "F5", "تحديث", "ItemsTree" },
            new[] { "F2", "فتح المختار", "FullSearch" }, new[] { "F3", "بحث", "FullSearch" },
            new[] { "F2 / F3", "فتح / تحويل المختار", "OrdersAll" }, new[] { "F11", "كشف مختصر", "Account_Money" }
        };

        public ShortcutsModernPopup(string kind)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            KeyPreview = true;
            RightToLeft = RightToLeft.Yes;
            Size = new Size(460, 520);
            BackColor = Color.White;
            Label title = new Label { Text = "مفاتيح الاختصار", Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White,
                BackColor = ControlsStyle.getColor(0), Font = ControlsStyle.coconFont[6] };
            DataGridView dgv = new DataGridView { Name = "dgv", Dock = DockStyle.Fill };
            ControlsStyle.FormatDgv(dgv, false, false, false, true);
            dgv.Columns.Add("Key", "المفتاح");
            dgv.Columns.Add("Action", "العمل");
            dgv.Columns[0].Width = 170;
            // Rows with a null scope are always shown. A "" scope matches any non-null kind,
            // because every string starts with "". Other scopes match by prefix, so a kind
            // starting with "InOut" gets the InOut rows. A null kind shows only the main-window
            // rows.
            foreach (string[] k in Shortcuts.Where(k => k[2] == null || (kind != null && kind.StartsWith(k[2]))))
                dgv.Rows.Add(k[0], k[1]);
            Button btn_Ok = new Button { Name = "btn_Ok", Text = "موافق", Dock = DockStyle.Bottom, Height = 40, FlatStyle = FlatStyle.Flat, ForeColor = Color.White,
                BackColor = ControlsStyle.getColor(6), Font = ControlsStyle.coconFont[4], DialogResult = DialogResult.OK };
            Controls.Add(dgv);
            Controls.Add(title);
            Controls.Add(btn_Ok);
            // The OK button is both accept and cancel button, so Enter and Escape both close the
            // popup.
            AcceptButton = CancelButton = btn_Ok;
        }
    }
}
