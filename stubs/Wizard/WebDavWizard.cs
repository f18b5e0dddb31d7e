// Stand-in for the licence registration wizard, which can't be had here. It registers no
// licence and makes no key: it only tells the user that registration is refused.
using System.Windows.Forms;

namespace ITHit.WebDAV.Server.Wizard5_8_3741_10
{
    /// <summary>
    /// Registration wizard stand-in.
    /// </summary>
    public static class WebDavWizard
    {
        /// <summary>
        /// Shows the registration wizard and returns once the user closes it.
        /// </summary>
        public static void RegistrationRun()
        {
            MessageBox.Show(
                "Registration is refused: this wizard is a stand-in and registers no licence.",
                "Registration Wizard");
        }
    }
}
