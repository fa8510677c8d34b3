/*
 * A WinForms row control that shows an index number, a text label over a background image, and up
 * and erase buttons. Clicking a button swaps its image, then raises UpButtonClicked or
 * EraseButtonClicked with the row itself as sender, so a parent holding many rows can tell which
 * one fired. Enabling, visibility and tooltip setters all pass through ThreadSafe, so they can be
 * called from worker threads. The constructor runs InitializeComponent first, because the font
 * rescaling reads the fonts it creates.
 */
using System;
using Properties = ControlLibraryN_ComWizardPairedDevice.Properties;
using System.Windows.Forms;
using System.Drawing;

namespace ControlLibrary_nComWizardPairedDevice
{
    public class nComPairedDevice : UserControl
    {
        public int controlTag;

        private System.ComponentModel.IContainer components;
        private Label labelIndexNumber;
        private Label labelList;
        private Button buttonErase;
        private Button buttonUp;
        private ToolTip toolTip1;

        public string labelNameText
        {
            get
            {
                return labelList.Text;
            }
            set
            {
                labelList.Text = value;
            }
        }

        public string labelIndexText
        {
            get
            {
                return labelIndexNumber.Text;
            }
            set
            {
                labelIndexNumber.Text = value;
            }
        }

        public Image buttonUpImage
        {
            get
            {
                return buttonUp.Image;
            }
            set
            {
                buttonUp.Image = value;
            }
        }

        public Image buttonEraseImage
        {
            get
            {
                return buttonErase.Image;
            }
            set
            {
                buttonErase.Image = value;
            }
        }

        public Image labelNameImage
        {
            get
            {
                return labelList.Image;
            }
            set
            {
                labelList.Image = value;
            }
        }

        public nComPairedDevice(float screenScaling)
        {
            InitializeComponent();
            _screenScaling = screenScaling;

            labelList.BorderStyle = BorderStyle.None;
            buttonErase.FlatAppearance.BorderSize = 0;
            controlTag = -1;
            // Fonts shrink by the inverse of the scaling factor: with screenScaling 1.5, the index
            // font goes from 21.75 to 14.5 points and the list font from 15.75 to 10.5. A zero
            // factor gives an infinite size, which the Font constructor rejects with an exception.
            labelIndexNumber.Font = new Font(labelIndexNumber.Font.Name,
                1f / screenScaling * labelIndexNumber.Font.Size,
                labelIndexNumber.Font.Style,
                labelIndexNumber.Font.Unit);
            labelList.Font = new Font(labelList.Font.Name,
                1f / screenScaling * labelList.Font.Size,
                labelList.Font.Style,
                labelList.Font.Unit);
        }

        private float _screenScaling = 1.0f;

        public delegate void EraseButtonClickedHandler(object sender, EventArgs e);
        public delegate void UpButtonClickedHandler(object sender, EventArgs e);

        public event EraseButtonClickedHandler EraseButtonClicked;
        public event UpButtonClickedHandler UpButtonClicked;

        /// <summary>
        /// The event is raised with this instead of the button, so handlers receive the row
        /// control. With no subscribers the call does nothing.
        /// </summary>
        protected virtual void OnEraseButtonClicked(object sender, EventArgs e)
        {
            if (EraseButtonClicked != null)
            {
                EraseButtonClicked(this, e);
            }
        }

        protected virtual void OnUpButtonClicked(object sender, EventArgs e)
        {
            if (UpButtonClicked != null)
            {
                UpButtonClicked(this, e);
            }
        }

        /// <summary>
        /// Both the press and the click set the same up image, so this button shows no separate
        /// pressed look.
        /// </summary>
        private void buttonUp_MouseDown(object sender, MouseEventArgs e)
        {
            buttonUp.Image = Properties.Resources.ico_up;
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            buttonUp.Image = Properties.Resources.ico_up;
            OnUpButtonClicked(sender, e);
        }

        /// <summary>
        /// The active image shows while the mouse is held down; Click fires on release and restores
        /// the normal image.
        /// </summary>
        private void buttonErase_MouseDown(object sender, MouseEventArgs e)
        {
            buttonErase.Image = Properties.Resources.ico_x_active;
        }

        private void buttonErase_Click(object sender, EventArgs e)
        {
            buttonErase.Image = Properties.Resources.ico_x_on;
            OnEraseButtonClicked(sender, e);
        }

        public void Enable(bool enState)
        {
            // Each child control is marshalled in its own call, so from a worker thread this makes
            // four blocking Invoke round trips.
            ThreadSafe(delegate { labelIndexNumber.Enabled = enState; });
            ThreadSafe(delegate { labelList.Enabled = enState; });
            ThreadSafe(delegate { buttonErase.Enabled = enState; });
            ThreadSafe(delegate { buttonUp.Enabled = enState; });
        }

        public void setButtonUpState(bool state)
        {
            ThreadSafe(delegate { buttonUp.Enabled = state; });
        }

        public void setButtonUpVisible(bool visible)
        {
            ThreadSafe(delegate { buttonUp.Visible = visible; });
        }

        /// <summary>
        /// InvokeRequired is true when the caller is not on the thread that owns the control's
        /// handle. Invoke then runs the delegate on that thread and blocks until it finishes;
        /// otherwise the delegate runs directly.
        /// </summary>
        private void ThreadSafe(MethodInvoker method)
        {
            if (InvokeRequired)
            {
                Invoke(method);
            }
            else
            {
                method();
            }
        }

        public void setButtonEraseTooltip(string text)
        {
            ThreadSafe(delegate { this.toolTip1.SetToolTip(buttonErase, text); });
        }

        public void setButtonUpTooltip(string text)
        {
            ThreadSafe(delegate { this.toolTip1.SetToolTip(buttonUp, text); });
        }

        public void setlabelListTooltip(string text)
        {
            ThreadSafe(delegate { this.toolTip1.SetToolTip(labelList, text); });
        }

        /// <summary>
        /// components owns toolTip1, so disposing it also releases the tooltips. The child controls
        /// are disposed by the base class through Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout fills a 450 by 49 row: index at x 3, label from 34 to 334, up button at 335
        /// and erase at 394. The flat buttons turn white on hover and transparent while pressed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelIndexNumber = new Label();
            this.buttonUp = new Button();
            this.labelList = new Label();
            this.buttonErase = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.SuspendLayout();
            // 
            // labelIndexNumber
            // 
            this.labelIndexNumber.BackColor = Color.Transparent;
            this.labelIndexNumber.Font = new Font("Verdana", 21.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelIndexNumber.ForeColor = Color.FromArgb(51, 51, 51);
            this.labelIndexNumber.ImageAlign = ContentAlignment.MiddleRight;
            this.labelIndexNumber.Location = new Point(3, 5);
            this.labelIndexNumber.Name = "labelIndexNumber";
            this.labelIndexNumber.Size = new Size(24, 36);
            this.labelIndexNumber.TabIndex = 4;
            this.labelIndexNumber.Text = "1";
            this.labelIndexNumber.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonUp
            // 
            this.buttonUp.Cursor = Cursors.Hand;
            this.buttonUp.FlatAppearance.BorderColor = Color.White;
            this.buttonUp.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonUp.FlatAppearance.MouseOverBackColor = Color.White;
            this.buttonUp.FlatStyle = FlatStyle.Flat;
            this.buttonUp.Image = Properties.Resources.ico_up;
            this.buttonUp.Location = new Point(335, 2);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new Size(53, 45);
            this.buttonUp.TabIndex = 7;
            this.buttonUp.Tag = "1";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new EventHandler(this.buttonUp_Click);
            this.buttonUp.MouseDown += new MouseEventHandler(this.buttonUp_MouseDown);
            // 
            // labelList
            // 
            this.labelList.BackColor = Color.Transparent;
            this.labelList.Font = new Font("Verdana", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelList.ForeColor = Color.FromArgb(51, 51, 51);
            this.labelList.Image = Properties.Resources.bg_input;
            this.labelList.ImageAlign = ContentAlignment.MiddleLeft;
            this.labelList.Location = new Point(34, 2);
            this.labelList.Name = "labelList";
            this.labelList.Size = new Size(300, 44);
            this.labelList.TabIndex = 5;
            this.labelList.Tag = "";
            this.labelList.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttonErase
            // 
            this.buttonErase.Cursor = Cursors.Hand;
            this.buttonErase.FlatAppearance.BorderColor = Color.White;
            this.buttonErase.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.buttonErase.FlatAppearance.MouseOverBackColor = Color.White;
            this.buttonErase.FlatStyle = FlatStyle.Flat;
            this.buttonErase.Image = Properties.Resources.ico_x_on;
            this.buttonErase.Location = new Point(394, 2);
            this.buttonErase.Name = "buttonErase";
            this.buttonErase.Size = new Size(53, 45);
            this.buttonErase.TabIndex = 6;
            this.buttonErase.Tag = "1";
            this.buttonErase.UseVisualStyleBackColor = true;
            this.buttonErase.Click += new EventHandler(this.buttonErase_Click);
            this.buttonErase.MouseDown += new MouseEventHandler(this.buttonErase_MouseDown);
            // 
            // nComPairedDevice
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.labelIndexNumber);
            this.Controls.Add(this.labelList);
            this.Controls.Add(this.buttonErase);
            this.Margin = new Padding(3, 16, 3, 8);
            this.Name = "nComPairedDevice";
            this.Size = new Size(450, 49);
            this.ResumeLayout(false);
        }
    }

}
