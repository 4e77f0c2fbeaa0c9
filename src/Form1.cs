/*
 * The main window turns an image into editable text by OCR, opens and saves that text, prints the
 * text or the image, and sets the font, word wrap and OCR language. Three static fields carry
 * settings between the form and Utility: Load applies them after GetReg has run, and FormClosing
 * fills them in before SetReg is called. The language index picks both the checked Language menu
 * item and the entry in languages, so the two must stay in the same order. The image field keeps
 * the last opened picture for Print Image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MODI = Microsoft.Office.Interop.MODI;

namespace SnapOcr {
    public partial class Form1 : Form {

        /// <summary>
        /// zoom is a percentage of the text box's ZoomFactor, wordwrap is 1 or 0, and language
        /// indexes both languages and the Language menu.
        /// </summary>
        public static int zoom = 100, wordwrap = 1, language = 0;

        // OCR languages in the order of the Language menu
        static MODI.MiLANGUAGES[] languages = {
            MODI.MiLANGUAGES.miLANG_ENGLISH, MODI.MiLANGUAGES.miLANG_GERMAN, MODI.MiLANGUAGES.miLANG_FRENCH
        };
        /// <summary>
        /// Stays null until OpenImage loads a picture, which is why Print Image starts disabled in
        /// the designer.
        /// </summary>
        Image image;        // the open image, for Print Image

        public Form1() {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e) {
            // GetReg runs first so that the values it restores are the ones applied to the
            // controls below.
            new Utility().GetReg(this, richTextBox1);
            wordWrapToolStripMenuItem.Checked = wordwrap == 1;
            // The float division turns a stored 150 into a factor of 1.5.
            richTextBox1.ZoomFactor = zoom / 100f;
            SetLanguage(language);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e) {
            // Rounding rather than casting keeps a factor like 1.4999999 at 150 instead of
            // truncating it to 149.
            zoom = (int)Math.Round(richTextBox1.ZoomFactor * 100);
            wordwrap = richTextBox1.WordWrap ? 1 : 0;
            // SetReg is called last so that it sees the zoom and word wrap just captured.
            new Utility().SetReg(this, richTextBox1);
        }

        private void openImageToolStripMenuItem_Click(object sender, EventArgs e) {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Images|*.png;*.jpg;*.jpeg;*.tif;*.tiff;*.bmp;*.gif|All files|*.*";
            if (dlg.ShowDialog() == DialogResult.OK) OpenImage(dlg.FileName);
        }

        /// <summary>
        /// The picture is loaded and Print Image enabled before OCR runs. If OCR then fails, that
        /// picture stays printable but the text box keeps its old text, because the assignment is
        /// never reached. Any exception is shown as its message, and the finally block closes the
        /// OCR document on success and failure alike.
        /// </summary>
        internal void OpenImage(string fnam) {
            MODI.Document doc = new MODI.Document();
            try {
                image = Image.FromFile(fnam);
                printImageToolStripMenuItem.Enabled = true;
                doc.Create(fnam);
                // The language index selects the OCR language; the two true arguments are the
                // orient and straighten flags.
                doc.OCR(languages[language], true, true);
                // Only the recognised text of the first page is taken.
                richTextBox1.Text = ((MODI.Image)doc.Images[0]).Layout.Text;
            }
            catch (Exception exep) {
                MessageBox.Show(exep.Message);
            }
            finally {
                doc.Close(false);
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e) {
            OpenFileDialog dlg = new OpenFileDialog();
            if (dlg.ShowDialog() == DialogResult.OK) OpenText(dlg.FileName);
        }

        internal void OpenText(string fnam) {
            richTextBox1.Text = new Utility().LoadFile(fnam);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e) {
            SaveFileDialog dlg = new SaveFileDialog();
            if (dlg.ShowDialog() == DialogResult.OK) SaveText(dlg.FileName);
        }

        internal void SaveText(string fnam) {
            if (!new Utility().SaveFile(fnam, richTextBox1.Text)) MessageBox.Show("Nothing was saved.");
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e) {
            new Printer().Print(richTextBox1.Text, richTextBox1.Font, new SolidBrush(richTextBox1.ForeColor));
        }

        private void printImageToolStripMenuItem_Click(object sender, EventArgs e) {
            new Printer().Print(image);
        }

        private void fontToolStripMenuItem_Click(object sender, EventArgs e) {
            FontDialog dlg = new FontDialog();
            dlg.Font = richTextBox1.Font;
            if (dlg.ShowDialog() == DialogResult.OK) richTextBox1.Font = dlg.Font;
        }

        private void wordWrapToolStripMenuItem_CheckedChanged(object sender, EventArgs e) {
            richTextBox1.WordWrap = wordWrapToolStripMenuItem.Checked;
        }

        private void languageToolStripMenuItem_Click(object sender, EventArgs e) {
            // The clicked item's position in the menu is the language index, so the three items
            // share one handler.
            SetLanguage(languageToolStripMenuItem.DropDownItems.IndexOf((ToolStripItem)sender));
        }

        /// <summary>
        /// Stores the index and checks only the item at that position, clearing the check on every
        /// other item.
        /// </summary>
        void SetLanguage(int index) {
            language = index;
            for (int i = 0; i < languageToolStripMenuItem.DropDownItems.Count; i++) {
                ((ToolStripMenuItem)languageToolStripMenuItem.DropDownItems[i]).Checked = i == index;
            }
        }
    }
}
