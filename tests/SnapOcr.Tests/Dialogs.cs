/*
 * Test helpers that run UI actions without a person at the keyboard. Answer starts a Windows Forms
 * timer whose Tick still fires while a modal dialog runs its message loop, so each dialog the
 * action opens is recorded and closed. Pages calls PrintDocument's protected OnPrintPage to render
 * pages onto bitmaps without a printer. TextImage draws text into a temporary PNG for the OCR
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SnapOcr.Tests {
    // Helpers: answers the modal dialogs an action shows, renders a print, makes images
    static class Dialogs {

        // Each dialog is recorded (a message box as its text, a common dialog as itself)
        // and answered with Cancel, or with what answer returns
        public static List<object> Answer(Action action, Func<object, DialogResult> answer = null) {
            List<object> shown = new List<object>();
            // The timer polls every 50 ms on the UI thread, and it is disposed once the action
            // returns.
            using (Timer timer = new Timer { Interval = 50 }) {
                timer.Tick += delegate {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) {
                        // Reads private fields by reflection; if a form has neither field, null is
                        // recorded.
                        object dialog = Field(f, "msgbox_text") ?? Field(f, "owner");
                        shown.Add(dialog);
                        // Setting DialogResult on a modal form closes it and ends its ShowDialog
                        // call.
                        f.DialogResult = answer == null ? DialogResult.Cancel : answer(dialog);
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        static object Field(Form f, string name) {
            FieldInfo field = f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? null : field.GetValue(f);
        }

        // Prints the document's pages onto 400x400 bitmaps with margins of 50
        public static List<Bitmap> Pages(PrintDocument doc) {
            // OnPrintPage is protected, so it is reached by reflection; it raises the document's
            // PrintPage handlers.
            MethodInfo onPrintPage = typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance);
            List<Bitmap> pages = new List<Bitmap>();
            PrintPageEventArgs e;
            do {
                Bitmap page = new Bitmap(400, 400);
                pages.Add(page);
                using (Graphics g = Graphics.FromImage(page)) {
                    g.Clear(Color.White);
                    // The margin bounds leave 50 pixels on each side of the 400x400 page.
                    e = new PrintPageEventArgs(g, new Rectangle(50, 50, 300, 300), new Rectangle(0, 0, 400, 400), null);
                    onPrintPage.Invoke(doc, new object[] { e });
                }
            } while (e.HasMorePages && pages.Count < 10);
            return pages;
        }

        public static string TextImage(string text) {
            // A GUID name keeps files from separate calls apart in the temp folder.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (Bitmap bmp = new Bitmap(700, 120))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 32f)) {
                g.Clear(Color.White);
                // Black 32-point sans-serif text on white; empty text leaves the image blank.
                g.DrawString(text, font, Brushes.Black, 20, 30);
                bmp.Save(file, ImageFormat.Png);
            }
            return file;
        }
    }
}
