using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Welcome.Globals;

namespace SelveLor.Orders.OrderFunction
{
    /// <summary>
    /// The pictures attached to a document: btn_Add picks picture files, shown in lvImages and
    /// listed in lv_files; btn_Delete takes the chosen ones off. On the file server the pictures
    /// of a document are &lt;folder&gt;&lt;DirPrefix&gt;/&lt;id&gt;_&lt;n&gt;.png, sent by upload and read over HTTP.
    /// </summary>
    public class Image_Functions
    {
        private readonly ListView lvImages, lv_files;
        private readonly ImageList images = new ImageList { ImageSize = new Size(96, 96), ColorDepth = ColorDepth.Depth32Bit };

        public Image_Functions(ListView lvImages, ListView lv_files, Button btn_Add, Button btn_Delete)
        {
            this.lvImages = lvImages;
            this.lv_files = lv_files;
            lvImages.LargeImageList = images;
            btn_Add.Click += (s, e) =>
            {
                using (var dialog = new OpenFileDialog { Multiselect = true, Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp;*.gif" })
                    if (dialog.ShowDialog() == DialogResult.OK)
                        foreach (string file in dialog.FileNames)
                            Add(FunctionsClass.imageFromFile(file), file);
            };
            btn_Delete.Click += (s, e) =>
            {
                foreach (ListViewItem item in lvImages.SelectedItems.Cast<ListViewItem>().ToList())
                {
                    lv_files.Items.RemoveByKey(item.Name);
                    lvImages.Items.Remove(item);
                }
            };
        }

        private void Add(Image image, string name)
        {
            images.Images.Add(name, image);
            lvImages.Items.Add(new ListViewItem(Path.GetFileName(name), name) { Name = name, Tag = image });
            lv_files.Items.Add(new ListViewItem(Path.GetFileName(name)) { Name = name });
        }

        private static string ServerName(Classes.Money money, string folder, int n)
        {
            return folder + Vars.DirPrefix + "/" + money.MoneyId + "_" + n + ".png";
        }

        /// <summary>Shows the pictures kept on the file server for the voucher.</summary>
        public void getImagesFromServer(Classes.Money money, string folder)
        {
            for (int n = 0; ; n++)
            {
                Image image = ImageFromServer("http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + ServerName(money, folder, n));
                if (image == null) return;
                Add(image, ServerName(money, folder, n));
            }
        }

        /// <summary>Sends the voucher's pictures to the file server, numbered in their order, in place of those it kept.</summary>
        public void putImagesOnServer(Classes.Money money, string folder)
        {
            int n = 0;
            FunctionsClass.DeleteSpecFiles("UserFiles/" + folder + Vars.DirPrefix + "/" + money.MoneyId, 0);
            foreach (ListViewItem item in lvImages.Items)
                FunctionsClass.SendFile(FunctionsClass.imageToByteArray((Image)item.Tag), "UserFiles/" + ServerName(money, folder, n++));
        }

        /// <summary>
        /// Sends the pictures of an invoice (isInvoice) or an order to the file server, under
        /// Invoices or Orders and the document's id; nothing when it has none.
        /// </summary>
        public void putImagesOnServer(bool isInvoice, Classes.Invoices invoice, Classes.Orders order)
        {
            long id = isInvoice ? (invoice?.InvoiceId ?? 0) : (order?.OrderId ?? 0);
            if (id == 0 || lvImages.Items.Count == 0) return;
            int n = 0;
            string folder = isInvoice ? "Invoices" : "Orders";
            foreach (ListViewItem item in lvImages.Items)
                FunctionsClass.SendFile(FunctionsClass.imageToByteArray((Image)item.Tag), "UserFiles/" + folder + Vars.DirPrefix + "/" + id + "_" + n++ + ".png");
        }

        /// <summary>Shows the pictures kept on the file server for the invoice (isInvoice) or the order of that id.</summary>
        public void getImagesFromServer(bool isInvoice, long id, int count)
        {
            string folder = isInvoice ? "Invoices" : "Orders";
            for (int n = 0; n < count; n++)
            {
                string name = folder + Vars.DirPrefix + "/" + id + "_" + n + ".png";
                Image image = ImageFromServer("http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + name);
                if (image == null) return;
                Add(image, name);
            }
        }

        /// <summary>The picture at url, or null when there is none.</summary>
        public static Image ImageFromServer(string url)
        {
            try
            {
                using (var client = new WebClient())
                using (var stream = new MemoryStream(client.DownloadData(url)))
                    return new Bitmap(Image.FromStream(stream));
            }
            catch (Exception) { return null; }
        }
    }
}
