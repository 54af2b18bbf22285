using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace SelveLor.Orders
{
    /// <summary>
    /// The scale of the touch orders (option Touch-Order-Weight-Reader): a small window that reads
    /// the scale's weight, in kilograms, as lines from its serial port (COM2, 9600 baud) and hands
    /// each reading to the order through the handler it was given.
    /// </summary>
    public class TouchOrderWeightReader : Form
    {
        public SerialPort _serialPort = new SerialPort("COM2", 9600, Parity.None, 8, StopBits.One) { NewLine = "\r\n", ReadTimeout = 500 };
        public string LastRead = "";
        readonly EventHandler onRead;
        readonly Label lbl_Weight = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = Style.ControlsStyle.coconFont[10] };

        public TouchOrderWeightReader(EventHandler onRead)
        {
            this.onRead = onRead;
            Text = "الميزان";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(240, 90);
            TopMost = true;
            Button btn_Read = new Button { Text = "قراءة", Dock = DockStyle.Bottom, Height = 30 };
            btn_Read.Click += (s, e) => this.onRead(this, e);
            Controls.Add(lbl_Weight);
            Controls.Add(btn_Read);
            FormClosed += (s, e) => { if (_serialPort.IsOpen) _serialPort.Close(); };
        }

        /// <summary>Opens the port; every line that the scale sends becomes LastRead and is handed on.</summary>
        public void ConnectSerial()
        {
            try
            {
                _serialPort.DataReceived += (s, e) =>
                {
                    string line;
                    try { line = _serialPort.ReadLine().Trim(); } catch (Exception) { return; }
                    if (line == "") return;
                    BeginInvoke((Action)(() => { LastRead = line; lbl_Weight.Text = line; onRead(this, EventArgs.Empty); }));
                };
                _serialPort.Open();
            }
            catch (Exception ex)
            {
                lbl_Weight.Text = ex.Message;
            }
        }
    }
}
