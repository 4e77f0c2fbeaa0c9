// Stand-in for Microsoft Office Document Imaging (MODI), the Windows COM OCR engine,
// which can't be had here. Only the members SnapOcr calls; OCR hands the file on to
// Debian's tesseract. The orient and straighten flags are left to tesseract.
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.MODI {
    public enum MiLANGUAGES {
        miLANG_GERMAN = 7,
        miLANG_ENGLISH = 9,
        miLANG_FRENCH = 12
    }

    public class Document {
        string file;

        public Images Images { get; private set; } = new Images();

        public void Create(string fileName) {
            file = fileName;
        }

        public void OCR(MiLANGUAGES language, bool orientImage, bool straightenImage) {
            string lang;
            switch (language) {
                case MiLANGUAGES.miLANG_GERMAN: lang = "deu"; break;
                case MiLANGUAGES.miLANG_FRENCH: lang = "fra"; break;
                default: lang = "eng"; break;
            }
            ProcessStartInfo psi = new ProcessStartInfo("tesseract", "\"" + file + "\" stdout -l " + lang);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.StandardOutputEncoding = Encoding.UTF8;
            using (Process p = Process.Start(psi)) {
                string text = p.StandardOutput.ReadToEnd().Trim();     // tesseract ends a page with \f
                string err = p.StandardError.ReadToEnd().Trim();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new COMException("OCR running error: " + err);
                if (text == "") throw new COMException("OCR running error");
                Images.page = new Image { Layout = new Layout { Text = text } };
            }
        }

        public void Close(bool saveChanges) {
            file = null;
            Images = new Images();
        }
    }

    public class Images {
        internal Image page;

        public object this[int index] {
            get {
                if (page == null || index != 0) throw new COMException("Image not found");
                return page;
            }
        }
    }

    public class Image {
        public Layout Layout { get; internal set; }
    }

    public class Layout {
        public string Text { get; internal set; }
    }
}
