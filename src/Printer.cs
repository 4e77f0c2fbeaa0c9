/*
 * Prints either plain text or one image through the print dialog. Each public Print overload
 * stores its arguments in fields and calls mPrint, which attaches exactly one PrintPage handler
 * and shows the dialog. document_PrintText or document_PrintPage then reads those fields as each
 * page is requested. Text paging is driven by the line index lp, which survives from one page
 * event to the next.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace SnapOcr {
    class Printer {

        private PrintDialog PrintDialog1 = new PrintDialog();
        PrintDocument docToPrint = new PrintDocument();
        public Image mImage;
        public String mtext = "";
        Char[] param = { '\n' };
        Char[] trimParam = { '\r' };
        string[] lines;
        int page = 1;
        /// <summary>
        /// mxo and myo are the image offset. mw and mh are the target size, and leaving either at 0
        /// draws the image at its own size. lp is the next line of text to print.
        /// </summary>
        int mxo, myo, mw, mh, lp;
        Font mFont;
        SolidBrush fontBrush;


        public void Print(String txt, Font font, SolidBrush brush) {
            mtext = txt;
            mFont = font;
            fontBrush = brush;
            mPrint(true);
        }

        /// <summary>
        /// Only the image is replaced; offsets and size set by an earlier call on this instance
        /// stay in effect.
        /// </summary>
        public void Print(Image img) {
            mImage = img;
            mPrint(false);
        }

        public void Print(Image img, int xo, int yo) {
            mImage = img;
            mxo = xo;
            myo = yo;
            mPrint(false);
        }

        public void Print(Image img, int xo, int yo, int w, int h) {
            mImage = img;
            mxo = xo;
            myo = yo;
            mw = w;
            mh = h;
            mPrint(false);
        }



        public void mPrint(bool txt) {
            PrintDialog1.UseEXDialog = true;
            PrintDialog1.AllowSomePages = true;
            PrintDialog1.ShowHelp = true;
            // Removing a delegate that is not attached does nothing, so detaching both handlers
            // first keeps repeated Print calls from stacking handlers.
            docToPrint.PrintPage -= new PrintPageEventHandler(document_PrintText);     // only this job's handler
            docToPrint.PrintPage -= new PrintPageEventHandler(document_PrintPage);
            if (txt) {
                docToPrint.PrintPage += new PrintPageEventHandler(document_PrintText);
                lines = mtext.Split(param);     // split the lines
                // Reset paging so every text job starts at its first line and at page 1.
                lp = 0;
                page = 1;
                int idx = 0;
                // Splitting CRLF text on '\n' leaves a '\r' at the end of each line; this loop
                // strips it.
                foreach (string str in lines) {     // trim the ends
                    lines[idx++] = str.TrimEnd(trimParam);
                }
            }
            else {
                docToPrint.PrintPage += new PrintPageEventHandler(document_PrintPage);
            }
            PrintDialog1.Document = docToPrint;
            DialogResult result = PrintDialog1.ShowDialog();
            if (result == DialogResult.OK) {
                // Print raises PrintPage once per page; a cancelled dialog prints nothing.
                docToPrint.Print();
            }
        }


        public void document_PrintText(object sender, PrintPageEventArgs e) {
            int xo, yo;
            xo = e.MarginBounds.Left;
            yo = e.MarginBounds.Top;

            // With MarginBounds Top 100 and Bottom 1000, the 60th line moves yo to 1000, so the
            // page ends there and the next PrintPage call resumes at lp 60.
            while (lp < lines.Length) {                     // print one line
                                                          
                e.Graphics.DrawString(lines[lp++], mFont, fontBrush, xo, yo);
                yo += 15;                                   // Y offset
                if (yo >= e.MarginBounds.Bottom ) {           // if at end of page
                    e.Graphics.DrawString("Page " + page.ToString(), mFont, fontBrush, e.MarginBounds.Right - 50, e.MarginBounds.Bottom - 10);
                    page++;
                    e.HasMorePages = true;
                    return;
                }
            }

            // Rewind so a later print of the same document starts again from the first line.
            lp = 0;
            e.Graphics.DrawString("Page "+page.ToString(), mFont, fontBrush, e.MarginBounds.Right-50, e.MarginBounds.Bottom-10);
            e.HasMorePages = false;
        }

        public void document_PrintPage(object sender, PrintPageEventArgs e) {
            if (mw == 0 || mh == 0) {
                e.Graphics.DrawImage(mImage, mxo, myo);
            }
            else {
                e.Graphics.DrawImage(mImage, mxo, myo, mw, mh);
            }
            return;
        }
    }
}
