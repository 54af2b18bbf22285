/*
 * Builds hidden overlay panels on top of the first tab page's content and hides them again on a
 * click. The search panel is built from the option panel, so the option panel must be created
 * first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Style;

namespace SelveLor.Home
{
    public partial class MainForm : Form ,IMessageFilter
    {


        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            
            // Closing this form also closes the form held in StartForm.myMain.
            SelveLor.Welcome.StartForm.myMain.Close();
        }
        private void PanelMouseClicked(object sender, EventArgs e)
        {
            // The null checks let clicks arrive before the panels have been created.
            if (searchPanel != null && searchPanel.Visible) searchPanel.Visible = false;
            if(searchOptionPanel!=null && searchOptionPanel.PP.Visible) searchOptionPanel.PP.Visible= false;
        }
        private void PanelVisibleChanged(object sender, EventArgs e)
        {
            // This runs on every visibility change, including when the panel is hidden.
            searchPanel.Controls["tbSearch"].Focus();
        }

        private void createSearchPanel()
        {
            // This must run first, because the search panel is constructed with the option panel.
            createSearchOptionPanel();

            searchPanel = new SearchPanel(searchOptionPanel).PP;
            
            searchPanel.Visible = false;
            searchPanel.Height = tabControl1.TabPages[0].Height;

            // Right-aligned at the top: a page width of 800 and a panel width of 250 give x = 550.
            searchPanel.Location = new Point(tabPage1.Width - searchPanel.Width, 0);
        

            tabPage1.Controls[0].Controls.Add(searchPanel);
            searchPanel.BringToFront();



        }

        private void createSearchOptionPanel()
        {
            searchOptionPanel = new OptionPanel();
            searchOptionPanel.PP.Visible = false;
            searchOptionPanel.PP.Height = tabControl1.TabPages[0].Height;

            // Centred horizontally: a page width of 800 and a panel width of 300 give x = 250.
            searchOptionPanel.PP.Location = new Point((tabPage1.Width - searchOptionPanel.PP.Width)/2, 0);

            tabPage1.Controls[0].Controls.Add(searchOptionPanel.PP);
            searchOptionPanel.PP.BringToFront();

        }

        private void createImagesPanel()
        {
            PImages = new IconSelectForm("").PP;
            PImages.Name = "PImages";
            PImages.Visible = false;
            tabControl1.TabPages[0].Controls[0].Controls.Add(PImages);

            // Sits flush with the bottom edge, and the bottom anchor set below keeps it there when
            // the page resizes.
            PImages.Location = new Point(0, tabControl1.TabPages[0].Height - PImages.Height);

            PImages.Width = tabControl1.TabPages[0].Width;
            PImages.BringToFront();

            PImages.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;


        }

    }
}
