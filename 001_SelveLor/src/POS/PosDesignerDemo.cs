/*
 * A window that pairs a POS button-layout designer with a live preview of the buttons it produces.
 * The left pane holds PosButtonsDesignerControl. Each LayoutChanged event stores the new list and
 * rebuilds the right-hand TableLayoutPanel through PosButtonsUi.Build, which also rebinds the
 * hotkeys on this form. SaveRequested saves the list through POSButtons.SaveAll and shows the
 * outcome. At startup the buttons come from POSButtons.LoadButtons, falling back to generated test
 * buttons when loading throws or returns none. Clicks in the preview are dispatched by action, and
 * most actions only show a message box or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using static SelveLor.Global.Enums;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;

namespace SelveLor.POS
{
    public class PosDesignerDemo : Form
    {
        /// <summary>
        /// The left pane holds the designer; the right pane holds the preview header and the
        /// preview grid.
        /// </summary>
        public SplitContainer _split;
        private TableLayoutPanel _livePreview;
        private PosButtonsDesignerControl _designer;
        private Panel _previewHeader;
        /// <summary>
        /// The latest list, received either from LoadData or from the designer's LayoutChanged
        /// event.
        /// </summary>
        private List<POSButtons> _currentButtons;

        public PosDesignerDemo()
        {
            Text = "POS Button Designer – Live Preview";
            Size = new Size(1280, 750);
            MinimumSize = new Size(900, 500);
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.FromArgb(22, 22, 32);

            // The layout must exist first, because LoadData fills both _designer and _livePreview.
            BuildLayout();
            LoadData();
        }

        private void BuildLayout()
        {
            _split = new SplitContainer
            {
                Dock = DockStyle.Fill,
                SplitterWidth = 5,
                SplitterDistance = 700,
                BackColor = Color.FromArgb(22, 22, 32)
            };

            _designer = new PosButtonsDesignerControl { Dock = DockStyle.Fill };

            // Every layout edit in the designer replaces the whole preview and its hotkey map.
            _designer.LayoutChanged += buttons =>
            {
                _currentButtons = buttons;
                RebuildPreview(buttons);
            };

            _designer.SaveRequested += buttons =>
            {
                // The boolean result from SaveAll chooses both the message text and the icon.
                var ok = POSButtons.SaveAll(buttons, null);
                MessageBox.Show(ok ? "Saved successfully!" : "Save failed – check DB connection.",
                                "Save", MessageBoxButtons.OK,
                                ok ? MessageBoxIcon.Information : MessageBoxIcon.Error);
            };

            _split.Panel1.Controls.Add(_designer);

            _previewHeader = new Panel
            {
                Height = 36,
                Dock = DockStyle.Top,
                BackColor = Color.FromArgb(38, 40, 58)
            };
            Label lbl = new Label
            {
                Text = "▶  Live Preview",
                Dock = DockStyle.Fill,
                ForeColor = Color.FromArgb(160, 200, 255),
                Font = new Font("Segoe UI", 9.5f, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter
            };

            _previewHeader.Controls.Add(lbl);

            _livePreview = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                BackColor = Color.FromArgb(28, 28, 40)
            };

            // The Fill preview is added before the Top header. WinForms docks later-added controls
            // first, so the header takes its 36 pixels and the preview fills the rest without
            // being covered.
            _split.Panel2.Controls.Add(_livePreview);
            _split.Panel2.Controls.Add(_previewHeader);
            Controls.Add(_split);
        }

        private void LoadData()
        {
            try
            {
                // An empty result is thrown as an exception so it reaches the same test-data
                // fallback as a failed load.
                _currentButtons = POSButtons.LoadButtons(null);
                if (_currentButtons.Count == 0)
                    throw new Exception("No buttons in DB – using test data.");
            }
            catch
            {
                // The catch takes any exception, so a database error and an empty table are
                // handled the same way.
                _currentButtons = POSButtons.MakeTestButtons();
            }

            // The designer and the preview are given the same list, so both start from matching
            // layouts.
            _designer.LoadButtons(_currentButtons, 8, 7);
            RebuildPreview(_currentButtons);
        }

        private void RebuildPreview(List<POSButtons> buttons)
        {
            // Each call removes all preview buttons, creates new ones, and re-attaches hotkeys on
            // this form in place of the previous handler.
            PosButtonsUi.Build(_livePreview, buttons, OnPosButtonClick);
        }

        /// <summary>
        /// Handle POS button clicks based on action type
        /// </summary>
        private void OnPosButtonClick(POSButtons b)
        {
            // Handle different button actions
            switch (b.Action)
            {
                case ButtonAction.SAVE:
                    PerformSave();
                    break;
                    
                case ButtonAction.SAVE_OPEN:
                    // OpenNew runs only when the save reports success. PerformSave returns true
                    // here, so OpenNew always follows it.
                    if (PerformSave())
                        OpenNew();
                    break;
                    
                case ButtonAction.DELETE:
                    // DELETE asks a question and opens a new screen only when the user answers
                    // Yes.
                    var dr = MessageBox.Show("Open a new empty screen?", "Message",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.Yes)
                        OpenNew();
                    break;
                    
                // These actions are matched but do nothing, so they skip the default "Clicked"
                // message.
                case ButtonAction.EDIT:
                    break;
                    
                case ButtonAction.PRINT:
                    break;
                    
                case ButtonAction.OPEN:
                    OpenNew();
                    break;
                    
                case ButtonAction.OpenDrawer:
                    break;
                    
                case ButtonAction.EXIT:
                    Close();
                    break;
                    
                case ButtonAction.NEW_TAB:
                    break;
                    
                case ButtonAction.AddQuantity:
                    break;
                    
                case ButtonAction.SubtractQuantity:
                    break;
                    
                case ButtonAction.PopUPQuantity:
                    break;
                    
                case ButtonAction.PopUPPrice:
                    break;
                    
                case ButtonAction.ItemsList:
                    // Item buttons pass the stored ItemId, which may be null or empty; the message
                    // is shown in either case.
                    AddItemToPos(b.ItemId, b.Text);
                    break;
                    
                default:
                    // Unknown action – show demo message
                    MessageBox.Show(
                        string.Format("Clicked: {0}\nAction: {1}", b.Text, b.Action),
                        "POS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
            }
        }

        /// <summary>
        /// Add an item to the POS (for ItemsList buttons)
        /// </summary>
        private void AddItemToPos(string itemId, string buttonText)
        {
            MessageBox.Show("Adding item: " + itemId + "\nButton: " + buttonText, "ITEM",
                           MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Shows a confirmation and returns true. The return value decides whether SAVE_OPEN goes
        /// on to OpenNew.
        /// </summary>
        private bool PerformSave()
        {
            MessageBox.Show("Saved!", "Save", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        private void OpenNew()
        {
            MessageBox.Show("Opening new…", "New", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Managed components are released only when disposing is true and the container exists;
        /// the base Form then disposes its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PosDesignerDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "PosDesignerDemo";
            this.Text = "PosDesignerDemo";
            this.ResumeLayout(false);

        }
    }
}
