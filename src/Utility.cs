/*
 * Saves and restores the main form's position and size, a RichTextBox font and three Form1 static
 * settings under the current user's Software registry subtree. Every value is stored as the
 * unnamed default value of its own subkey, and GetReg reads back the same layout that SetReg
 * writes. Fonts pass through a LOGFONT structure, one subkey per field. Encode and Decode form a
 * table substitution cipher keyed by a password, and SaveFile and LoadFile run file text through
 * them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Drawing;
using Microsoft.Office.Interop.MODI;


namespace SnapOcr {
    class Utility {

        /********************************************************
         * 
         *       RICHTEXT BOX
         * 
         ********************************************************/


        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        // http://support.microsoft.com/kb/122216 Cross Reference Reference to Font Structure APIs
        private class LOGFONT { // http://www.pinvoke.net/default.aspx/Structures/LOGFONT.html
            /// <summary>
            /// Fields follow the Win32 LOGFONT order and sizes, because Font.ToLogFont and
            /// Font.FromLogFont marshal this class by sequential layout.
            /// </summary>
            public int lfHeight = 0;
            public int lfWidth = 0;
            public int lfEscapement = 0;
            public int lfOrientation = 0;
            public int lfWeight = 0;
            public byte lfItalic = 0;
            public byte lfUnderline = 0;
            public byte lfStrikeOut = 0;
            public byte lfCharSet = 0;
            public byte lfOutPrecision = 0;
            public byte lfClipPrecision = 0;
            public byte lfQuality = 0;
            public byte lfPitchAndFamily = 0;
            /// <summary>
            /// The face name is marshalled as an inline 32-character buffer, as LOGFONT requires.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lfFaceName;
        }


        // http://support.microsoft.com/kb/306038 
        // Cannot Save and Retrieve Window Position and Size Information in the Windows Registry

        public void SetReg(Form frm, RichTextBox rbox) {
            // Writes Position (LocX, LocY, SizeX, SizeY), Font and Misc (Zoom, Wrap, Language)
            // subkeys under the program's key, creating any that are missing. A null key at any
            // step returns early, and any exception is swallowed, so later settings are then
            // simply not written.
            Point p = frm.Location;
            Size z = frm.Size;
            RegistryKey[] registryKey = new RegistryKey[20];
            int i = 0;

            // If minimized, set it so that it comes up in default position on 
            //    restore. Not doing this is confusing, and makes it seem like the
            //    form isn't remembering its proper size.

            if (frm.WindowState == FormWindowState.Maximized || frm.WindowState == FormWindowState.Minimized) {
                p.X = 0;                    // Reset to default position
                p.Y = 0;                    //  and size on restore
                z.Width = 579;
                z.Height = 374;
            }
            if (z.Width < 20) z.Width = 200;      // minimum size of form
            if (z.Height < 20) z.Height = 100;

            // Every opened key is kept in the array, and i counts them, so the finally block can
            // close all of them. Indexes run: 0 Software, 1 vendor, 2 SnapOcr, 3 Position, 4 LocX,
            // 5 LocY, 6 SizeX, 7 SizeY, 8 Font, 9 Misc, 10 Zoom, 11 Wrap, 12 Language.
            try {
                // Opening the registry key
                // open a subkey as read-write
                registryKey[i] = Registry.CurrentUser.OpenSubKey("Software", true);
                if (registryKey[i++] == null) {
                    return;
                }

                // Open the company sub key under "Software" and create it if it does not 
                // exist
                registryKey[i] = registryKey[i-1].CreateSubKey("Sample Vendor Co");
                if (registryKey[i++] == null) {
                    return;
                }

                // Open the sub key "SnapOcr" and create it if it does not 
                // exist
                registryKey[i] = registryKey[i-1].CreateSubKey("SnapOcr");
                if (registryKey[i++] == null) {
                    return;
                }

                // Open the sub key "Position" and create it if it does not 
                // exist
                registryKey[i] = registryKey[i-1].CreateSubKey("Position");
                if (registryKey[i++] == null) {
                    return;
                }

                // Save the coordinates of the main form
                // As before, you can use the key.CreateSubKey(..) syntax if the subkey is 
                // not already loaded. 

                // Set LocX value
                registryKey[i] = registryKey[i-1].CreateSubKey("LocX");
                if (registryKey[i++] == null) {
                    return;
                }
                registryKey[i-1].SetValue("", p.X, RegistryValueKind.DWord);


                // Set Y value
                registryKey[i] = registryKey[i-2].CreateSubKey("LocY");
                if (registryKey[i++] == null) {
                    return;
                }
                // The first parameter is a blank character (no name)
                registryKey[i-1].SetValue("", p.Y, RegistryValueKind.DWord);

                // set width in the subkey
                registryKey[i] = registryKey[i-3].CreateSubKey("SizeX");
                if (registryKey[i++] == null) {
                    return;
                }
                registryKey[i-1].SetValue("", z.Width, RegistryValueKind.DWord);

                // set height in the subkey
                registryKey[i] = registryKey[i-4].CreateSubKey("SizeY");
                if (registryKey[i++] == null) {
                    return;
                }
                registryKey[i-1].SetValue("", z.Height, RegistryValueKind.DWord);

                /************************************
                 *  
                 *  SAVE FONT
                 *  
                 * **********************************/

                // open subkey Font
                registryKey[i] = registryKey[i-6].CreateSubKey("Font");
                if (registryKey[i++] == null) {
                    return;
                }
                StrFont(registryKey[i - 1], rbox.Font);

                registryKey[i] = registryKey[i-7].CreateSubKey("Misc");
                if (registryKey[i++] == null) {
                    return;
                }

                // Zoom hangs under Misc at index 9; Wrap and Language reach index 9 through i-2
                // and i-3.
                registryKey[i] = registryKey[i-1].CreateSubKey("Zoom");
                if (registryKey[i++] == null) {
                    return;
                }

                registryKey[i - 1].SetValue("", Form1.zoom, RegistryValueKind.DWord);

                registryKey[i] = registryKey[i-2].CreateSubKey("Wrap");
                if (registryKey[i++] == null) {
                    return;
                }

                // The first parameter is a blank character (no name)
                registryKey[i-1].SetValue("", Form1.wordwrap, RegistryValueKind.DWord);

                registryKey[i] = registryKey[i-3].CreateSubKey("Language");
                if (registryKey[i++] == null) {
                    return;
                }

                // The first parameter is a blank character (no name)
                registryKey[i-1].SetValue("", Form1.language, RegistryValueKind.DWord);
            }
            catch {
            } 
            finally {
                // Runs after early returns and swallowed exceptions too, so every key opened
                // before the stop is closed.
                foreach (RegistryKey key in registryKey) if (key != null) key.Close();
            }
        }


        /// <summary>
        /// Reads back the layout SetReg writes, opening every key read-only. Processing stops at
        /// the first missing key or failed read, and whatever was applied before that point stays
        /// applied.
        /// </summary>
        public void GetReg(Form frm, RichTextBox rbox) {
            string fullpath = @"Software\Sample Vendor Co\SnapOcr\";
            Point p = new Point();
            Size z = new Size();
            RegistryKey[] key = new RegistryKey[20];
            int i = 0;

            try {

                // First we set up the subkey for the position of the window
                key[i] = Registry.CurrentUser.OpenSubKey(fullpath + "Position");
                if (key[i] == null) {
                    return;
                }

                // If one of the four subkeys is absent, OpenSubKey gives null and the exception is
                // caught. The form keeps its current location and size, because they are applied
                // only after all four values are read.
                key[i+1] = key[i].OpenSubKey("LocX");
                p.X = (int)key[i+1].GetValue("");

                key[i+2] = key[i].OpenSubKey("LocY");
                p.Y = (int)key[i+2].GetValue("");

                key[i+3] = key[i].OpenSubKey("SizeX");
                z.Width = (int)key[i+3].GetValue("");

                key[i+4] = key[i].OpenSubKey("SizeY");
                z.Height = (int)key[i+4].GetValue("");

                frm.Location = p;
                frm.Size = z;

                // Slot 0 is closed and reused for the Font and then the Misc key. Misc's children
                // use slots 8 to 10, so the finally block still closes them.
                key[i].Close();
                key[i] = Registry.CurrentUser.OpenSubKey(fullpath + "Font");
                if (key[i] == null) {
                    return;
                }
                // GetFont returns null when any font value is missing or unreadable, and that
                // result is assigned here as is.
                rbox.Font = GetFont(key[i]);

                key[i].Close();
                key[i] = Registry.CurrentUser.OpenSubKey(fullpath + "Misc");
                if (key[i] == null) {
                    return;
                }

                key[i+8] = key[i].OpenSubKey("Zoom");
                if (key[i+8] == null) {
                    return;
                }

                // The three statics are set in order, so a missing Zoom leaves all three unchanged
                // and a missing Wrap leaves Wrap and Language unchanged.
                Form1.zoom = (int)key[i+8].GetValue("");

                key[i+9] = key[i].OpenSubKey("Wrap");
                if (key[i+9] == null) {
                    return;
                }

                Form1.wordwrap = (int)key[i+9].GetValue("");

                key[i+10] = key[i].OpenSubKey("Language");
                if (key[i+10] == null) {
                    return;
                }

                Form1.language = (int)key[i+10].GetValue("");
            }
            catch {
            } 
            finally {
                foreach (RegistryKey k in key) if (k != null) k.Close();
            }
        }


        /// <summary>
        /// Fills a LOGFONT from the font and writes each field into its own subkey of rb as a
        /// default value. An exception stops the writing partway and is swallowed, so the font may
        /// be stored only in part.
        /// </summary>
        public void StrFont(RegistryKey rb, Font font) {

            try {
                LOGFONT lf = new LOGFONT();
                // http://msdn2.microsoft.com/en-us/library/system.drawing.font.tologfont.aspx
                RegistryKey keyfont;
                font.ToLogFont(lf);
                keyfont = rb.CreateSubKey("lfHeight");
                keyfont.SetValue("", lf.lfHeight, RegistryValueKind.DWord);
                keyfont = rb.CreateSubKey("lfWidth");
                keyfont.SetValue("", lf.lfWidth, RegistryValueKind.DWord);
                keyfont = rb.CreateSubKey("lfEscapement");
                keyfont.SetValue("", lf.lfEscapement, RegistryValueKind.DWord);
                keyfont = rb.CreateSubKey("lfOrientation");
                keyfont.SetValue("", lf.lfOrientation, RegistryValueKind.DWord);
                keyfont = rb.CreateSubKey("lfWeight");
                keyfont.SetValue("", lf.lfWeight, RegistryValueKind.DWord);
                keyfont = rb.CreateSubKey("lfItalic");
                // Byte fields are written as DWord, so GetFont reads them back as int and narrows
                // them to byte.
                keyfont.SetValue("", lf.lfItalic, RegistryValueKind.DWord);
                keyfont = rb.CreateSubKey("lfUnderline");
                keyfont.SetValue("", lf.lfUnderline, RegistryValueKind.DWord);
                keyfont = rb.CreateSubKey("lfStrikeOut");
                keyfont.SetValue("", lf.lfStrikeOut, RegistryValueKind.DWord);
                keyfont = rb.CreateSubKey("lfCharSet");
                keyfont.SetValue("", lf.lfCharSet, RegistryValueKind.DWord);
                keyfont = rb.CreateSubKey("lfOutPrecision");
                keyfont.SetValue("", lf.lfOutPrecision, RegistryValueKind.DWord);
                keyfont = rb.CreateSubKey("lfClipPrecision");
                keyfont.SetValue("", lf.lfClipPrecision, RegistryValueKind.DWord);
                keyfont = rb.CreateSubKey("lfQuality");
                keyfont.SetValue("", lf.lfQuality, RegistryValueKind.DWord);
                keyfont = rb.CreateSubKey("lfPitchAndFamily");
                keyfont.SetValue("", lf.lfPitchAndFamily, RegistryValueKind.DWord);
                keyfont = rb.CreateSubKey("lfFaceName");
                keyfont.SetValue("", lf.lfFaceName, RegistryValueKind.String);
                return;
            }
            catch {
            }
            return;
        }

        /// <summary>
        /// Rebuilds a Font from the subkeys StrFont wrote. Any missing subkey or wrongly typed
        /// value throws, and the catch returns null rather than a partial font.
        /// </summary>
        public Font GetFont(RegistryKey rb) {
            LOGFONT lf = new LOGFONT();
            try {
                int value = 0;
                RegistryKey keyfont;
                keyfont = rb.OpenSubKey("lfHeight");
                lf.lfHeight = (int)keyfont.GetValue("");

                keyfont = rb.OpenSubKey("lfWidth");
                lf.lfWidth = (int)keyfont.GetValue("");

                keyfont = rb.OpenSubKey("lfEscapement");
                lf.lfEscapement = (int)keyfont.GetValue("");

                keyfont = rb.OpenSubKey("lfOrientation");
                lf.lfOrientation = (int)keyfont.GetValue("");

                keyfont = rb.OpenSubKey("lfWeight");
                lf.lfWeight = (int)keyfont.GetValue("");

                keyfont = rb.OpenSubKey("lfItalic");
                value = (int)keyfont.GetValue("");
                lf.lfItalic = (byte)value;

                keyfont = rb.OpenSubKey("lfUnderline");
                value = (int)keyfont.GetValue("");
                lf.lfUnderline = (byte)value;

                keyfont = rb.OpenSubKey("lfStrikeOut");
                value = (int)keyfont.GetValue("");
                lf.lfStrikeOut = (byte)value;

                keyfont = rb.OpenSubKey("lfCharSet");
                value = (int)keyfont.GetValue("");
                lf.lfCharSet = (byte)value;

                keyfont = rb.OpenSubKey("lfOutPrecision");
                value = (int)keyfont.GetValue("");
                lf.lfOutPrecision = (byte)value;

                keyfont = rb.OpenSubKey("lfClipPrecision");
                value = (int)keyfont.GetValue("");
                lf.lfClipPrecision = (byte)value;

                keyfont = rb.OpenSubKey("lfQuality");
                value = (int)keyfont.GetValue("");
                lf.lfQuality = (byte)value;

                keyfont = rb.OpenSubKey("lfPitchAndFamily");
                value = (int)keyfont.GetValue("");
                lf.lfPitchAndFamily = (byte)value;

                keyfont = rb.OpenSubKey("lfFaceName");
                lf.lfFaceName = (string)keyfont.GetValue("");
                return Font.FromLogFont(lf);
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Substitutes each character of text through one of two tables chosen by the bits of a
        /// number derived from pass. The result is "Error" if pass or text holds a character that
        /// is not in source. Tab, CR and LF pass through unchanged.
        /// </summary>
        public String Encode(String text, String pass) {
            string source   = "~!@#$%^&*()_+QWERTYUIOP{}|ASD FGHJKL:\"ZXCVBNM<>?`1234567890-=qwerty";
            source += "uiop[]\\asdfghjkl;'zxcvbnm,./\r\n";

            string sourceA  = "SxqGb\"wv8PehrQRf5M]9 tu@B(m,'p1^sd>?W+ZN\\K-!7E4a}6yV<ki`olC)2IgT~X";
            sourceA += ":#0$L*JH%&_Y3U=[j;O{|Azcn./FD";

            string sourceB  = "Pd9SNBxrQqMZse,u8@Gb\"w_E:I!0$C^H3&nA(R'K[6ckl`o#1{7m+ Ypz-%y>h?Ov\\W";
            sourceB += "}i5gfJ)X.4L/=Uj*|T~FDV;at<2]";

            int l1 = text.Length;
            int l2 = pass.Length;
            int i, j, k, bit;
            Char n;
            string retStr = "";

            j = 0;
            // The key is the sum of each password character's index in source; order does not
            // matter, so different passwords with the same sum encode alike.
            for (i = 0; i < l2; i++) {
                k = source.IndexOf(pass[i]);
                if (k == -1) return "Error";
                j += k;
            }

            // Multiplying by 1001 spreads the sum over more bits, for example a sum of 3 becomes
            // 3003, binary 101110111011.
            j = j + 1000 * j;     // make bigger to get out of password pattern
            bit = 0;
            for (i = 0; i < l1; i++) {
                n = text[i];    //  replace the Character
                // Passed-through characters do not advance bit, so Decode stays in step only if
                // tabs and line breaks sit in the same places.
                if (n == '\r' || n == '\n' || n == '\t') {            // do not replace these
                    retStr += n;
                    if (bit > 32) bit = 0;
                    continue;
                }
                k = source.IndexOf(n);
                if (k == -1) return "Error";
                // Bit n of j picks the table for the nth substituted character, using the same
                // index the character has in source. With j 3003, bits 0 and 1 are set and bit 2
                // is clear, so characters one and two use sourceA and character three uses
                // sourceB.
                if ((j >> bit++ & 1) == 1) {
                    n = sourceA[k];
                }
                else {
                    n = sourceB[k];
                }
                retStr += n;
                // When bit is 32, C# masks the shift count to five bits, so j >> 32 equals j >> 0.
                // The 33rd character therefore reuses bit 0, and bit then resets to 0.
                if (bit > 32) bit = 0;
            }
            return retStr;
        }

        /// <summary>
        /// Inverts Encode: it rebuilds the same bit schedule from pass, finds each character in the
        /// table that schedule selects and returns the source character at that index. It needs the
        /// same password that was used to encode.
        /// </summary>
        public String Decode(string text, string pass) {
            string source   = "~!@#$%^&*()_+QWERTYUIOP{}|ASD FGHJKL:\"ZXCVBNM<>?`1234567890-=qwerty";
            source += "uiop[]\\asdfghjkl;'zxcvbnm,./\r\n";
            string sourceA  = "SxqGb\"wv8PehrQRf5M]9 tu@B(m,'p1^sd>?W+ZN\\K-!7E4a}6yV<ki`olC)2IgT~X";
            sourceA += ":#0$L*JH%&_Y3U=[j;O{|Azcn./FD";
            string sourceB  = "Pd9SNBxrQqMZse,u8@Gb\"w_E:I!0$C^H3&nA(R'K[6ckl`o#1{7m+ Ypz-%y>h?Ov\\W";
            sourceB += "}i5gfJ)X.4L/=Uj*|T~FDV;at<2]";
            int l1 = text.Length;
            int l2 = pass.Length;
            int i, j, k, bit;
            Char n;
            string retStr = "";

            j = 0;
            for (i = 0; i < l2; i++) {			// add up the password's source indexes
                k = source.IndexOf(pass[i]);
                if (k == -1) return "Error";     // character not in the source table
                j += k;
            }

            j = j + 1000 * j;   // make bigger to get out of password pattern
            bit = 0;
            for (i = 0; i < l1; i++) {
                n = text[i];    //  replace the Character
                if (n == '\r' || n == '\n' || n == '\t') {
                    if (bit > 32) bit = 0;
                    retStr += n;
                    continue;
                }
                // The table must be chosen before the lookup, because the same character can sit
                // at different indexes in sourceA and sourceB.
                if ((j >> bit++ & 1) == 1) {
                    k = sourceA.IndexOf(n);
                }
                else {
                    k = sourceB.IndexOf(n);
                }
                if (k == -1)  return "Error";  // error
                n = source[k];
                if (bit > 32) bit = 0;
                retStr += n;
            }
            return retStr;
        }

        /// <summary>
        /// Encodes text with a fixed password and writes it to fnam, replacing any existing file.
        /// It returns false for empty text and for text Encode rejects, in both cases without
        /// opening the file, and for any I/O exception after showing its message.
        /// </summary>
        public Boolean SaveFile(string fnam, string text) {
            try {
                if (text == "") return false;
                string encoded = Encode(text, "PentiumPC");
                if (encoded == "Error") return false;       // a character Encode doesn't know
                // http://msdn2.microsoft.com/en-us/library/z0d1dz26.aspx
                // Note the using block is terminated by the using statement,
                //    indicating that the object will be closed and disposed
                using (StreamWriter sw = new StreamWriter(fnam)) {
                    // Add some text to the file.
                    sw.Write(encoded);
                    sw.Flush();
                }
                return true;
            }
            catch (Exception exep) {
                MessageBox.Show(exep.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the whole file and decodes it with the same fixed password SaveFile uses. A Decode
        /// result of "Error" is returned as the text itself.
        /// </summary>
        public String LoadFile(string fil) {
            string storeline = "";
            try {
                // http://www.dotnetperls.com/look-use-streamreader

                using (StreamReader reader = new StreamReader(fil)) {
                    storeline = reader.ReadToEnd();
                    // An empty file is returned as an empty string without decoding.
                    if (storeline == "") return storeline;
                    storeline = Decode(storeline, "PentiumPC");
                }
                return storeline;
            }
            catch {
                // Any read failure also returns an empty string, the same result an empty file
                // gives.
                return "";
            }
        }
    }


}
