/*
 * Checks the paired-device row by hosting it in a shown form and then reading its child controls
 * by name. Reflection is used twice: to reach the private toolTip1 field and to call the protected
 * OnMouseDown. The tests cover font scaling, text and image setters, the erase and up events with
 * their image swaps, and setters called from a worker thread. They also check that the tooltips
 * are set and that disposing the row disposes its tooltip.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ControlLibrary_nComWizardPairedDevice;
using Xunit;

namespace ControlLibraryN_ComWizardPairedDevice.Tests
{
    public class nComPairedDeviceTests
    {
        // Hosts the row in a shown form, as a program that lists paired devices does.
        private static nComPairedDevice ShowRow(Form form, float screenScaling)
        {
            nComPairedDevice row = new nComPairedDevice(screenScaling);
            form.Controls.Add(row);
            // Showing the form creates the window handles, which InvokeRequired needs in order to
            // report true from another thread. DoEvents then handles the pending show and layout
            // messages.
            form.Show();
            Application.DoEvents();
            return row;
        }

        private static ToolTip ToolTipOf(nComPairedDevice row)
        {
            // The tooltip is a private field, so the test reads it by reflection.
            return (ToolTip)typeof(nComPairedDevice).GetField("toolTip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(row);
        }

        private static void MouseDownOn(Control control)
        {
            // OnMouseDown is protected, so it is invoked by reflection to raise MouseDown with a
            // left click at (5, 5) without real input.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
        }

        [Fact]
        public void BuildAndShowScalesFontsAndShowsDevice()
        {
            using (Form form = new Form())
            {
                nComPairedDevice row = ShowRow(form, 1.5f);
                Control index = row.Controls["labelIndexNumber"];
                Label name = (Label)row.Controls["labelList"];
                Button up = (Button)row.Controls["buttonUp"];
                Button erase = (Button)row.Controls["buttonErase"];

                // At a scaling of 1.5 the index font is expected at 14.5 points and the name font
                // at 10.5. The images keep sizes of 300 by 44 and 53 by 45.
                Assert.Equal(14.5f, index.Font.Size, 3);
                Assert.Equal(10.5f, name.Font.Size, 3);
                Assert.Equal(new Size(300, 44), name.Image.Size);
                Assert.Equal(new Size(53, 45), erase.Image.Size);

                Bitmap nameImage = new Bitmap(300, 44), upImage = new Bitmap(53, 45), eraseImage = new Bitmap(53, 45);
                row.labelNameText = "Headset";
                row.labelIndexText = "2";
                row.labelNameImage = nameImage;
                row.buttonUpImage = upImage;
                row.buttonEraseImage = eraseImage;

                Assert.Equal("Headset", name.Text);
                Assert.Equal("2", index.Text);
                Assert.Same(nameImage, name.Image);
                Assert.Same(upImage, up.Image);
                Assert.Same(eraseImage, erase.Image);
            }
        }

        [Fact]
        public void EraseRaisesEventWithRowAndSwapsImages()
        {
            using (Form form = new Form())
            {
                nComPairedDevice row = ShowRow(form, 1f);
                Button erase = (Button)row.Controls["buttonErase"];
                object sender = null;
                row.EraseButtonClicked += delegate (object s, EventArgs e) { sender = s; };

                Image normal = erase.Image;
                // The mouse press is expected to swap in a different erase image, which is
                // captured as active.
                MouseDownOn(erase);
                Image active = erase.Image;
                // The click must raise EraseButtonClicked with the row as sender. It must also
                // replace the active image with another image of the same 53 by 45 size.
                erase.PerformClick();

                Assert.Same(row, sender);
                Assert.NotSame(normal, active);
                Assert.NotSame(active, erase.Image);
                Assert.Equal(new Size(53, 45), erase.Image.Size);
            }
        }

        [Fact]
        public void UpRaisesEventWithRowAndResetsImage()
        {
            using (Form form = new Form())
            {
                nComPairedDevice row = ShowRow(form, 1f);
                Button up = (Button)row.Controls["buttonUp"];
                object sender = null;
                row.UpButtonClicked += delegate (object s, EventArgs e) { sender = s; };
                // A 1 by 1 bitmap makes the reset easy to see: after the click the image must be a
                // different one, sized 53 by 45.
                Bitmap other = new Bitmap(1, 1);
                row.buttonUpImage = other;

                up.PerformClick();

                Assert.Same(row, sender);
                Assert.NotSame(other, up.Image);
                Assert.Equal(new Size(53, 45), up.Image.Size);
            }
        }

        [Fact]
        public void SettersRunOnTheControlsThreadFromAnyThread()
        {
            using (Form form = new Form())
            {
                nComPairedDevice row = ShowRow(form, 1f);
                Button up = (Button)row.Controls["buttonUp"];
                Button erase = (Button)row.Controls["buttonErase"];
                // changedOn starts at -1, so the final assert fails if EnabledChanged never fires.
                int ownThread = Thread.CurrentThread.ManagedThreadId, changedOn = -1;
                erase.EnabledChanged += delegate { changedOn = Thread.CurrentThread.ManagedThreadId; };

                Task worker = Task.Run(delegate
                {
                    // A failed assert here faults the task, and the worker.Exception check below
                    // reports it.
                    Assert.True(row.InvokeRequired);
                    row.Enable(false);
                    row.setButtonUpVisible(false);
                });
                // The marshalled setter calls can run only while this thread pumps messages. So
                // the loop pumps until the worker ends, and the 20-second deadline stops a hang.
                DateTime deadline = DateTime.Now.AddSeconds(20);
                while (!worker.IsCompleted && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                    Thread.Sleep(1);
                }
                Assert.True(worker.IsCompleted);
                Assert.Null(worker.Exception);

                // The handler ran on the test's own thread, which shows Enable marshalled the
                // change back to the thread that owns the control.
                Assert.Equal(ownThread, changedOn);
                Assert.False(row.Controls["labelIndexNumber"].Enabled);
                Assert.False(row.Controls["labelList"].Enabled);
                Assert.False(erase.Enabled);
                Assert.False(up.Enabled);
                Assert.False(up.Visible);

                // On the owning thread the setter applies at once, with no pumping needed.
                row.setButtonUpState(true);
                Assert.True(up.Enabled);
            }
        }

        [Fact]
        public void TooltipSettersPutTextOnEachPart()
        {
            using (Form form = new Form())
            {
                nComPairedDevice row = ShowRow(form, 1f);
                row.setButtonEraseTooltip("Erase");
                row.setButtonUpTooltip("Up");
                row.setlabelListTooltip("Name");

                ToolTip toolTip = ToolTipOf(row);
                Assert.Equal("Erase", toolTip.GetToolTip(row.Controls["buttonErase"]));
                Assert.Equal("Up", toolTip.GetToolTip(row.Controls["buttonUp"]));
                Assert.Equal("Name", toolTip.GetToolTip(row.Controls["labelList"]));
            }
        }

        [Fact]
        public void DisposeDisposesTheTooltip()
        {
            // The row is never shown here, so disposal is checked without window handles.
            nComPairedDevice row = new nComPairedDevice(1f);
            bool disposed = false;
            // The Disposed event is the only way to see from outside that the tooltip was
            // disposed.
            ToolTipOf(row).Disposed += delegate { disposed = true; };

            row.Dispose();

            Assert.True(disposed);
        }
    }
}
