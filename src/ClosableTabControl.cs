/*
 * Provides a right-to-left tab control that draws its own tabs, each with a cross that closes it,
 * and ties each tab to a Form hosted in its page. Each page is hooked as it is added: the first
 * Form found on it, or the first Form added to it later, gets a FormClosed handler, so a form
 * closing itself removes its tab. Both the cross and that handler close tabs through CloseTabPage.
 * CloseTabPage closes and disposes the page's forms, removes and disposes the page, reselects a
 * neighbour and raises TabClosed. The closingTab flag stops the FormClosed events raised during
 * that work from starting a second close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WebShopSync
{
    public class ClosableTabControl : TabControl
    {
        /// <summary>
        /// Side of the square close box in pixels; together with the padding it also sets where the
        /// text starts, at Left + 16 + 2 * 5 + 2 = Left + 28.
        /// </summary>
        private const int CloseButtonSize = 16;
        private const int CloseButtonPadding = 5;

        public event EventHandler TabClosed;
        /// <summary>
        /// True only while CloseTabPage runs, so the FormClosed raised by its own form.Close() call
        /// does not try to close the same page again.
        /// </summary>
        private bool closingTab = false;

        public ClosableTabControl()
        {
            // OwnerDrawFixed makes the control call OnDrawItem for each tab; RightToLeft with
            // RightToLeftLayout mirrors the layout, which the mirrored x values in drawing and hit
            // testing are computed for.
            this.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.Font = new Font("Tahoma", 9, FontStyle.Regular);
            this.ItemSize = new Size(160, 30);
            this.Padding = new Point(18, 3);
            this.Multiline = false;
            this.RightToLeft = RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            TabPage page = e.Control as TabPage;
            if (page != null)
            {
                AttachForm(page);
            }
        }

        private void AttachForm(TabPage page)
        {
            if (page == null) return;

            foreach (Control c in page.Controls)
            {
                Form form = c as Form;
                if (form != null)
                {
                    // auto-close the tab when the embedded form closes
                    form.FormClosed -= ChildForm_FormClosed;
                    form.FormClosed += ChildForm_FormClosed;
                    return;
                }
            }

            // No Form is on the page yet, so the page is watched until one is added; removing the
            // handler before adding it keeps a page attached twice from getting two handlers.
            page.ControlAdded -= Page_ControlAdded;
            page.ControlAdded += Page_ControlAdded;
        }

        /// <summary>
        /// Hooks only the first Form added to a watched page and then stops watching, so later
        /// forms added to that page are not tied to the tab.
        /// </summary>
        private void Page_ControlAdded(object sender, ControlEventArgs e)
        {
            Form form = e.Control as Form;
            if (form != null)
            {
                form.FormClosed -= ChildForm_FormClosed;
                form.FormClosed += ChildForm_FormClosed;

                TabPage page = sender as TabPage;
                if (page != null)
                {
                    page.ControlAdded -= Page_ControlAdded;
                }
            }
        }

        /// <summary>
        /// When the close did not start in CloseTabPage, the form's page is found and closed, which
        /// also disposes the form; a form whose page is already gone gives null and nothing
        /// happens.
        /// </summary>
        private void ChildForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (closingTab) return;

            Form form = sender as Form;
            if (form != null)
            {
                TabPage page = FindTabPage(form);
                if (page != null)
                {
                    CloseTabPage(page);
                }
            }
        }

        private TabPage FindTabPage(Form form)
        {
            foreach (TabPage page in this.TabPages)
            {
                if (page.Controls.Contains(form))
                {
                    return page;
                }
            }
            return null;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= this.TabPages.Count) return;

            TabPage page = this.TabPages[e.Index];
            Rectangle tabRect = this.GetTabRect(e.Index);
            bool isSelected = (e.Index == this.SelectedIndex);

            Color bgColor = isSelected ? SystemColors.Window : SystemColors.Control;
            using (SolidBrush bgBrush = new SolidBrush(bgColor))
            {
                e.Graphics.FillRectangle(bgBrush, tabRect);
            }

            // The close box is placed in mirrored coordinates measured from the client's right
            // edge; OnMouseDown flips it back before hit testing.
            Rectangle closeRect = GetCloseButtonRect(tabRect);
            
            // Keeps the text clear of the close box: on a 160-pixel tab the text area starts 28
            // pixels in and is 160 - 16 - 20 = 124 pixels wide.
            Rectangle textRect = new Rectangle(
                tabRect.Left + CloseButtonSize + (CloseButtonPadding * 2) + 2,
                tabRect.Top + 2,
                tabRect.Width - CloseButtonSize - (CloseButtonPadding * 4),
                tabRect.Height - 4
            );

            TextRenderer.DrawText(e.Graphics, page.Text, this.Font, textRect, page.ForeColor,
                TextFormatFlags.EndEllipsis | TextFormatFlags.Right | TextFormatFlags.RightToLeft | TextFormatFlags.VerticalCenter);

            if (isSelected)
            {
                // Mirrored like the close box: with a client width of 400 and a tab spanning 0 to
                // 160, the underline runs from x 242 to x 398, 2 pixels above the tab's bottom.
                int xRight = this.ClientSize.Width - tabRect.Right + 2;
                int xLeft = this.ClientSize.Width - tabRect.Left - 2;
                int y = tabRect.Bottom - 2;
                using (Pen p = new Pen(Color.FromArgb(0, 120, 215), 3))
                {
                    e.Graphics.DrawLine(p, xRight, y, xLeft, y);
                }
            }

            Color crossColor = isSelected ? Color.DimGray : Color.Gray;
            using (Pen penX = new Pen(crossColor, 2))
            {
                // The cross is inset 3 pixels inside the 16-pixel box, so each diagonal spans 10
                // pixels across and 10 down.
                int m = 3; // margin scale
                int x = closeRect.Left + m;
                int y = closeRect.Top + m;
                int xRight = closeRect.Right - m;
                int yBottom = closeRect.Bottom - m;
                
                e.Graphics.DrawLine(penX, x, y, xRight, yBottom);
                e.Graphics.DrawLine(penX, xRight, y, x, yBottom);
            }
        }

        private Rectangle GetCloseButtonRect(Rectangle tabRect)
        {
            int rightPos = GetRightPosition();
            // Mirrors the tab's left edge about the client width: with a width of 400 and a tab
            // Left of 0, x = 400 - 0 - 16 - 5 = 379, so the box covers 379 to 395.
            int x = rightPos - tabRect.Left - CloseButtonSize - CloseButtonPadding;
            // Centres the box vertically; a 30-pixel-high tab gives Top + 7.
            int y = tabRect.Top + (tabRect.Height - CloseButtonSize) / 2;
            return new Rectangle(x, y, CloseButtonSize, CloseButtonSize);
        }

        private int GetRightPosition()
        {
            return this.ClientSize.Width;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                for (int i = 0; i < this.TabPages.Count; i++)
                {
                    Rectangle tabRect = this.GetTabRect(i);
                    Rectangle closeRect = GetCloseButtonRect(tabRect);
                    // Undoes the mirroring, which gives x = Left + 5 in general; for the box at
                    // 379 to 395 in a 400-wide client, 400 - 395 = 5, so clicks from 5 to 21 hit
                    // it.
                    Rectangle flippedClose = new Rectangle(this.ClientSize.Width - closeRect.Right, closeRect.Top, closeRect.Width, closeRect.Height);
                    
                    if (flippedClose.Contains(e.Location))
                    {
                        CloseTab(i);
                        // Returning here skips base.OnMouseDown, so MouseDown subscribers do not
                        // see a click that closed a tab.
                        return;
                    }
                }
            }
            base.OnMouseDown(e);
        }

        private void CloseTab(int index)
        {
            if (index < 0 || index >= this.TabPages.Count) return;
            CloseTabPage(this.TabPages[index]);
        }

        private void CloseTabPage(TabPage page)
        {
            if (page == null) return;
            // A page not in this control is ignored, including one already removed by an earlier
            // close.
            if (!this.TabPages.Contains(page)) return;

            try
            {
                closingTab = true;

                int index = this.TabPages.IndexOf(page);

                // Walks backwards so that a form leaving page.Controls as it is disposed does not
                // shift positions still to be visited.
                for (int j = page.Controls.Count - 1; j >= 0; j--)
                {
                    Form form = page.Controls[j] as Form;
                    if (form != null)
                    {
                        // A failure in Close or Dispose of one form is swallowed, so the other
                        // forms and the page itself are still removed.
                        try
                        {
                            if (!form.IsDisposed)
                            {
                                form.Close();
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            if (!form.IsDisposed)
                            {
                                form.Dispose();
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                int targetIndex = -1;
                // The index is taken before removal: the tab to the left, or for the first tab the
                // one after it, which becomes index 0 once the first is removed.
                if (this.TabPages.Count > 1)
                {
                    // With three tabs, closing index 2 picks 1 and closing index 0 picks 0; with a
                    // single tab the value stays -1 and nothing is selected afterwards.
                    targetIndex = index > 0 ? index - 1 : 0;
                }
                
                this.TabPages.Remove(page);
                page.Dispose();

                if (this.TabPages.Count > 0)
                {
                    // These checks keep SelectedIndex within 0 to Count - 1, whatever targetIndex
                    // holds.
                    if (targetIndex < 0) targetIndex = 0;
                    if (targetIndex >= this.TabPages.Count)
                    {
                        targetIndex = this.TabPages.Count - 1;
                    }
                    this.SelectedIndex = targetIndex;
                }

                // Raised for every completed close, from the cross or from a hosted form closing
                // itself, after the page is gone and the new selection is set.
                if (TabClosed != null)
                    TabClosed(this, EventArgs.Empty);
            }
            finally
            {
                // Cleared in finally so an exception during removal cannot leave later FormClosed
                // events ignored for good.
                closingTab = false;
            }
        }

        /// <summary>
        /// Unsubscribes from hosted forms and watched pages before base disposal, so a hosted form
        /// that closes later no longer calls back into this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (TabPage page in this.TabPages)
                {
                    foreach (Control c in page.Controls)
                    {
                        Form form = c as Form;
                        if (form != null)
                        {
                            form.FormClosed -= ChildForm_FormClosed;
                        }
                    }
                    page.ControlAdded -= Page_ControlAdded;
                }
            }
            base.Dispose(disposing);
        }
    }
}
