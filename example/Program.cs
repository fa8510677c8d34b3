/*
 * Shows a window with one paired-device row for each command-line argument, in a scrolling
 * top-down panel. The constructor creates the rows and hooks up their events. The erase and up
 * handlers change the panel's child collection. After every change Renumber runs, so the index
 * labels and the up-button visibility follow the new order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary_nComWizardPairedDevice;

namespace ControlLibraryN_ComWizardPairedDevice.Example
{
    // A host program: one nComPairedDevice row for each device name given on the command line.
    public class PairedDevicesForm : Form
    {
        private FlowLayoutPanel panelDevices;

        public PairedDevicesForm(string[] deviceNames)
        {
            this.panelDevices = new FlowLayoutPanel();
            this.panelDevices.AutoScroll = true;
            this.panelDevices.Dock = DockStyle.Fill;
            this.panelDevices.FlowDirection = FlowDirection.TopDown;
            // With wrapping off the rows stay in one column, and AutoScroll adds a scroll bar once
            // they run past the 600 by 400 client area.
            this.panelDevices.WrapContents = false;
            this.ClientSize = new Size(600, 400);
            this.Controls.Add(this.panelDevices);
            this.Text = "Paired devices";

            foreach (string name in deviceNames)
            {
                // 1f is the screen scaling the row's constructor takes; the tests show 1.5
                // enlarging its fonts.
                nComPairedDevice row = new nComPairedDevice(1f);
                row.labelNameText = name;
                row.setButtonEraseTooltip("Erase " + name);
                row.setButtonUpTooltip("Move " + name + " up");
                row.setlabelListTooltip(name);
                row.EraseButtonClicked += new nComPairedDevice.EraseButtonClickedHandler(this.row_EraseButtonClicked);
                row.UpButtonClicked += new nComPairedDevice.UpButtonClickedHandler(this.row_UpButtonClicked);
                this.panelDevices.Controls.Add(row);
            }
            Renumber();
        }

        private void row_EraseButtonClicked(object sender, EventArgs e)
        {
            // The row raises its events with itself as sender, so the cast yields the clicked row.
            nComPairedDevice row = (nComPairedDevice)sender;
            this.panelDevices.Controls.Remove(row);
            // Removing a control from a collection does not dispose it, so the row is disposed
            // here after it leaves the panel.
            row.Dispose();
            Renumber();
        }

        private void row_UpButtonClicked(object sender, EventArgs e)
        {
            nComPairedDevice row = (nComPairedDevice)sender;
            // Moves the row one place earlier in the collection, which moves it up on screen
            // because the panel lays out children in collection order.
            this.panelDevices.Controls.SetChildIndex(row, this.panelDevices.Controls.GetChildIndex(row) - 1);
            Renumber();
        }

        // Numbers the rows 1, 2, 3... and hides the up button of the first one.
        private void Renumber()
        {
            // The panel holds only rows, so the cast holds; with no arguments there are no rows
            // and the loop does nothing.
            for (int i = 0; i < this.panelDevices.Controls.Count; i++)
            {
                nComPairedDevice row = (nComPairedDevice)this.panelDevices.Controls[i];
                row.labelIndexText = (i + 1).ToString();
                row.setButtonUpVisible(i > 0);
            }
        }

        /// <summary>
        /// Windows Forms requires the UI thread to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new PairedDevicesForm(args));
        }
    }
}
