/*
 * Declares an int-backed enum with two values, FromCallingCode and FromCurrentCode.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace SnapOcr {
    public enum LoadMethod : int {
        FromCallingCode,
        FromCurrentCode
    }
}
