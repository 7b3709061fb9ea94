/*
 * Shows a borderless window whose Run button starts a timer that steps a progress bar from 0 to
 * 100 while changing the status label, then offers Run Again and Close. The tick handler only
 * moves the bar and changes label text. The designer-style properties hook each button's Click and
 * the timer's Tick when InitializeComponent assigns the controls, so no handler fires before that
 * call. Dragging is handled through the form's own mouse events, which share a drag flag and the
 * press point. Each constructed form is also recorded in a static list of weak references.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace WindowsApplication1
{
    [DesignerGenerated()]
    public class Form1 : Form
    {
        /// <summary>
        /// Holds components such as Timer1, so Dispose releases them along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;

        [AccessedThroughProperty("ProgressBar1")]
        private ProgressBar _ProgressBar1;
        [AccessedThroughProperty("Button1")]
        private Button _Button1;
        [AccessedThroughProperty("Label1")]
        private Label _Label1;
        [AccessedThroughProperty("Label2")]
        private Label _Label2;
        [AccessedThroughProperty("Label3")]
        private Label _Label3;
        [AccessedThroughProperty("Timer1")]
        private Timer _Timer1;
        [AccessedThroughProperty("Button2")]
        private Button _Button2;
        [AccessedThroughProperty("Button3")]
        private Button _Button3;

        /// <summary>
        /// Weak references keep this list from holding a closed form alive; dead entries are pruned
        /// only when the list is full.
        /// </summary>
        private static List<WeakReference> __ENCList = new List<WeakReference>();

        public Form1()
        {
            // These handlers are on the form itself, so presses on child controls go to those
            // controls and do not start a drag.
            MouseDown += new MouseEventHandler(Form1_MouseDown);
            MouseUp += new MouseEventHandler(Form1_MouseUp);
            MouseMove += new MouseEventHandler(Form1_MouseMove);
            __ENCAddToList(this);
            IsFormBeingDragged = false;
            InitializeComponent();
        }

        [DebuggerNonUserCode()]
        private static void __ENCAddToList(object value)
        {
            lock (__ENCList)
            {
                // Compacting happens only when the next Add would grow the list. Live entries
                // slide to the front in order, the dead tail is removed and capacity shrinks to
                // the live count. Example: capacity 4 holding 4 entries with 2 alive; both move to
                // slots 0 and 1, two are removed, capacity becomes 2, and the Add below grows it
                // again.
                if (__ENCList.Count == __ENCList.Capacity)
                {
                    int index = 0;
                    int index2 = 0;
                    while (index2 < __ENCList.Count)
                    {
                        if (__ENCList[index2].IsAlive)
                        {
                            if (index2 != index)
                            {
                                __ENCList[index] = __ENCList[index2];
                            }
                            index++;
                        }
                        index2++;
                    }
                    __ENCList.RemoveRange(index, __ENCList.Count - index);
                    __ENCList.Capacity = __ENCList.Count;
                }
                __ENCList.Add(new WeakReference(value));
            }
        }

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The finally makes base.Dispose run even if disposing the container throws.
            try
            {
                // Components are released only on an explicit Dispose call, not on the finalizer
                // path.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ProgressBar1 = new ProgressBar();
            Button1 = new Button();
            Label1 = new Label();
            Label2 = new Label();
            Label3 = new Label();
            Timer1 = new Timer(components);
            Button2 = new Button();
            Button3 = new Button();
            SuspendLayout();
            // 
            // ProgressBar1
            // 
            ProgressBar1.BackColor = Color.DarkSlateGray;
            ProgressBar1.ForeColor = Color.DarkSlateGray;
            ProgressBar1.Location = new Point(32, 67);
            ProgressBar1.Name = "ProgressBar1";
            ProgressBar1.Size = new Size(600, 33);
            ProgressBar1.Style = ProgressBarStyle.Continuous;
            ProgressBar1.TabIndex = 0;
            // 
            // Button1
            // 
            Button1.BackColor = Color.LightSeaGreen;
            Button1.Cursor = Cursors.Hand;
            Button1.FlatAppearance.BorderColor = Color.DarkSlateGray;
            Button1.FlatAppearance.MouseOverBackColor = Color.MediumTurquoise;
            Button1.FlatStyle = FlatStyle.Flat;
            Button1.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Button1.ForeColor = Color.Linen;
            Button1.Location = new Point(32, 160);
            Button1.Name = "Button1";
            Button1.Size = new Size(108, 41);
            Button1.TabIndex = 1;
            Button1.Text = "Run";
            Button1.UseVisualStyleBackColor = false;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new Font("Microsoft Sans Serif", 24f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label1.ForeColor = Color.Snow;
            Label1.Location = new Point(231, 9);
            Label1.Name = "Label1";
            Label1.Size = new Size(199, 37);
            Label1.TabIndex = 2;
            Label1.Text = "Speed Boost";
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Font = new Font("Microsoft Sans Serif", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label2.ForeColor = Color.Ivory;
            Label2.ImageAlign = ContentAlignment.MiddleRight;
            Label2.Location = new Point(184, 176);
            Label2.Name = "Label2";
            Label2.RightToLeft = RightToLeft.Yes;
            Label2.Size = new Size(459, 25);
            Label2.TabIndex = 3;
            Label2.Text = "This will speed your computer up by up to 50%";
            Label2.TextAlign = ContentAlignment.TopRight;
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label3.ForeColor = Color.LimeGreen;
            Label3.Location = new Point(28, 119);
            Label3.Name = "Label3";
            Label3.Size = new Size(64, 20);
            Label3.TabIndex = 4;
            Label3.Text = "Status: ";
            // 
            // Button2
            // 
            Button2.BackColor = Color.Red;
            Button2.Cursor = Cursors.Arrow;
            Button2.FlatAppearance.BorderSize = 0;
            Button2.FlatAppearance.MouseDownBackColor = Color.Maroon;
            Button2.FlatAppearance.MouseOverBackColor = Color.DarkRed;
            Button2.FlatStyle = FlatStyle.Flat;
            Button2.Font = new Font("Arial", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Button2.ForeColor = Color.GhostWhite;
            Button2.ImageAlign = ContentAlignment.TopCenter;
            Button2.Location = new Point(603, 0);
            Button2.Name = "Button2";
            Button2.Size = new Size(59, 24);
            Button2.TabIndex = 5;
            Button2.Text = " X";
            Button2.UseVisualStyleBackColor = false;
            // 
            // Button3
            // 
            Button3.BackColor = Color.Red;
            Button3.Cursor = Cursors.Hand;
            Button3.FlatAppearance.BorderColor = Color.DarkSlateGray;
            Button3.FlatAppearance.BorderSize = 0;
            Button3.FlatAppearance.MouseDownBackColor = Color.Maroon;
            Button3.FlatAppearance.MouseOverBackColor = Color.DarkRed;
            Button3.FlatStyle = FlatStyle.Flat;
            Button3.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Button3.ForeColor = Color.Linen;
            Button3.Location = new Point(160, 160);
            Button3.Name = "Button3";
            Button3.Size = new Size(108, 41);
            Button3.TabIndex = 6;
            Button3.Text = "Close";
            Button3.UseVisualStyleBackColor = false;
            Button3.Visible = false;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DarkSlateGray;
            ClientSize = new Size(662, 223);
            Controls.Add(Button3);
            Controls.Add(Button2);
            Controls.Add(Label3);
            Controls.Add(Label2);
            Controls.Add(Label1);
            Controls.Add(Button1);
            Controls.Add(ProgressBar1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Form1";
            Text = "Speed Boost";
            ResumeLayout(false);
            PerformLayout();
        }

        internal virtual ProgressBar ProgressBar1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _ProgressBar1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _ProgressBar1 = value;
            }
        }

        internal virtual Button Button1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Button1;
            }

            // Unhooks Click from the old button before hooking the new one, so replacing the
            // control never leaves a handler on a stale button or attaches a second one.
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Button1 != null)
                {
                    _Button1.Click -= Button1_Click;
                }

                _Button1 = value;
                if (_Button1 != null)
                {
                    _Button1.Click += Button1_Click;
                }
            }
        }

        internal virtual Label Label1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _Label1 = value;
            }
        }

        internal virtual Label Label2
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _Label2 = value;
            }
        }

        internal virtual Label Label3
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                _Label3 = value;
            }
        }

        internal virtual Timer Timer1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Timer1;
            }

            // Same rewiring for Tick. The timer is created with the components container, so
            // disposing the form also disposes the timer.
            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Timer1 != null)
                {
                    _Timer1.Tick -= Timer1_Tick;
                }

                _Timer1 = value;
                if (_Timer1 != null)
                {
                    _Timer1.Tick += Timer1_Tick;
                }
            }
        }

        internal virtual Button Button2
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Button2;
            }

            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Button2 != null)
                {
                    _Button2.Click -= Button2_Click;
                }

                _Button2 = value;
                if (_Button2 != null)
                {
                    _Button2.Click += Button2_Click;
                }
            }
        }

        internal virtual Button Button3
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Button3;
            }

            [DebuggerNonUserCode()]
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                if (_Button3 != null)
                {
                    _Button3.Click -= Button3_Click;
                }

                _Button3 = value;
                if (_Button3 != null)
                {
                    _Button3.Click += Button3_Click;
                }
            }
        }

        /// <summary>
        /// Resetting Value to 0 lets Run Again start from an empty bar; the timer stops itself once
        /// the bar reaches 100.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            Label3.Text = "Status: Initializing...";
            Label2.Visible = false;
            Button1.Visible = false;
            Timer1.Start();
            this.Cursor = Cursors.AppStarting;
            ProgressBar1.ForeColor = Color.LightSeaGreen;
            ProgressBar1.Value = 0;
            Button3.Visible = false;
        }

        /// <summary>
        /// The checks run in order, each on the value left by the earlier steps, so one tick can
        /// move the bar several times. Traced from 0: +2 per tick up to 40, and that same tick adds
        /// 1, giving 41. Then +1 per tick until 70, whose tick adds 2 more, giving 72. From there
        /// each tick adds 3 until 87, whose tick ends at 93 once the 90 rule also fires. Next, 93
        /// becomes 99, and the following tick reaches 100.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            if (ProgressBar1.Value < 40)
                ProgressBar1.Increment(2);

            // An equality test works here because the +2 steps from 0 land exactly on 10, on the
            // fifth tick.
            if (ProgressBar1.Value == 10)
                Label3.Text = "Status: Deleting junk files...";

            if (ProgressBar1.Value >= 40)
            {
                Label3.Text = "Status: Freeing up RAM...";
                ProgressBar1.Increment(1);
            }

            if (ProgressBar1.Value >= 70)
            {
                Label3.Text = "Status: Freeing up RAM...";
                ProgressBar1.Increment(2);
            }

            if (ProgressBar1.Value >= 90)
            {
                Label3.Text = "Status: Finishing...";
                ProgressBar1.Increment(3);
            }

            // Increment clamps at the bar's Maximum, left at the default 100. From 99 the extra +2
            // and +3 therefore still land on exactly 100, which ends the run.
            if (ProgressBar1.Value == 100)
            {
                Label3.Text = "Status: Computer Boosted!";
                this.Cursor = Cursors.Default;
                Button1.Text = "Run Again";
                Button1.Visible = true;
                Timer1.Stop();
                Button3.Visible = true;
            }
        }

        // Form Dragging
        private bool IsFormBeingDragged;
        /// <summary>
        /// Client coordinates of the left-button press, compared against by MouseMove.
        /// </summary>
        private int MouseDownX;
        private int MouseDownY;

        /// <summary>
        /// The form has no border or title bar, so this button is its top-right close control.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Form1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                IsFormBeingDragged = true;
                MouseDownX = e.X;
                MouseDownY = e.Y;
            }
        }

        private void Form1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                IsFormBeingDragged = false;
        }

        /// <summary>
        /// Moves the form by the cursor's offset from the press point. Because the form moves with
        /// the cursor, the cursor returns to the same client point each time. Example: press at
        /// (50, 20), then move to (55, 22); the form shifts 5 right and 2 down.
        /// </summary>
        private void Form1_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsFormBeingDragged)
            {
                Point temp = new Point();
                temp.X = this.Location.X + (e.X - MouseDownX);
                temp.Y = this.Location.Y + (e.Y - MouseDownY);
                this.Location = temp;
            }
        }

        /// <summary>
        /// Shown only after a run completes, alongside Run Again.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
