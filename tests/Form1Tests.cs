/*
 * Drives Form1 through its controls in xUnit facts: a run through every status stage, a second
 * run, the two close buttons, and dragging the window with the mouse. ClickRunAndWait clicks Run
 * and records each distinct status text. It uses PumpUntil to process messages until the form's
 * timer stops, and AssertFinished then checks the end state that both run tests share. Click
 * handlers added inside a test run after the handlers already attached to Button1, so they see the
 * state that the form's own click handling has just set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono wants one UI thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsApplication1.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Pumps the message loop, so that the form's own timer ticks, until the condition holds.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            Stopwatch clock = Stopwatch.StartNew();
            // The 30-second cap ends the wait even if the condition never holds, so the caller's
            // assertions fail instead of the test hanging.
            while (!done() && clock.Elapsed.TotalSeconds < 30)
            {
                // DoEvents handles pending messages, timer ticks included, so Timer1's Tick
                // handling runs here on the test thread.
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Clicks Run (or Run Again) and lets the timer run until it stops. Returns each status
        /// text shown on the way, in order.
        /// </summary>
        private static List<string> ClickRunAndWait(Form1 form)
        {
            form.Button1.PerformClick();
            // The first entry is the text the click set synchronously, so the first stage is
            // recorded before any tick can replace it.
            List<string> seen = new List<string> { form.Label3.Text };
            PumpUntil(() =>
            {
                // Only changes are recorded, so a stage shown over several polls appears once, and
                // one shown and replaced between two polls is not seen.
                if (seen[seen.Count - 1] != form.Label3.Text)
                    seen.Add(form.Label3.Text);
                return !form.Timer1.Enabled;
            });
            return seen;
        }

        private static void AssertFinished(Form1 form, List<string> seen)
        {
            // The stages must appear exactly in this order, with none extra and none repeated.
            Assert.Equal(new[] { "Status: Initializing...", "Status: Deleting junk files...", "Status: Freeing up RAM...",
                "Status: Finishing...", "Status: Computer Boosted!" }, seen);
            Assert.Equal(100, form.ProgressBar1.Value);
            Assert.Equal("Run Again", form.Button1.Text);
            Assert.True(form.Button1.Visible);
            Assert.True(form.Button3.Visible);
        }

        [Fact]
        public void RunShowsEachStageAndEndsBoosted()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                form.Button1.Click += (s, e) =>
                {
                    Assert.Equal("Status: Initializing...", form.Label3.Text);
                    Assert.False(form.Button1.Visible);
                    Assert.False(form.Label2.Visible);
                    Assert.True(form.Timer1.Enabled);
                };
                AssertFinished(form, ClickRunAndWait(form));
            }
        }

        [Fact]
        public void RunAgainReplaysFromZero()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                ClickRunAndWait(form);
                // This handler checks that a second click resets progress to 0 and hides Button3
                // again.
                form.Button1.Click += (s, e) =>
                {
                    Assert.Equal(0, form.ProgressBar1.Value);
                    Assert.False(form.Button3.Visible);
                };
                AssertFinished(form, ClickRunAndWait(form));
            }
        }

        [Fact]
        public void CloseAndXEachCloseTheWindow()
        {
            // There is no using block here, because IsDisposed is what shows that the click closed
            // the shown form. Button3 is asserted visible only after a run, so a run comes first.
            Form1 form = new Form1();
            form.Show();
            ClickRunAndWait(form);
            form.Button3.PerformClick();
            Assert.True(form.IsDisposed);

            form = new Form1();
            form.Show();
            form.Button2.PerformClick();
            Assert.True(form.IsDisposed);
        }

        private static void Mouse(Form1 form, string what, MouseButtons button, int x, int y)
        {
            // Reflection calls Control's protected OnMouseMove, OnMouseDown or OnMouseUp on the
            // form, as a real mouse would, without a cursor. It passes one click and a wheel delta
            // of 0.
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        [Fact]
        public void LeftDragMovesTheWindowByTheCursorsDrift()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                form.Location = new Point(100, 100);

                Mouse(form, "Move", MouseButtons.None, 30, 30);
                // A press, move and release with the right button must leave the window where it
                // is.
                Mouse(form, "Down", MouseButtons.Right, 10, 5);
                Mouse(form, "Move", MouseButtons.Right, 14, 5);
                Mouse(form, "Up", MouseButtons.Right, 14, 5);
                Assert.Equal(new Point(100, 100), form.Location);

                // A left press at (10,5) and a move to (14,8) give a drift of (4,3), so (100,100)
                // becomes (104,103).
                Mouse(form, "Down", MouseButtons.Left, 10, 5);
                Mouse(form, "Move", MouseButtons.Left, 14, 8);
                Assert.Equal(new Point(104, 103), form.Location);

                Mouse(form, "Up", MouseButtons.Left, 14, 8);
                // After the left button is released, a move no longer shifts the window.
                Mouse(form, "Move", MouseButtons.None, 30, 30);
                Assert.Equal(new Point(104, 103), form.Location);
            }
        }
    }
}
