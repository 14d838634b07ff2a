/*
 * Shows the splash dialog on a shared clsMain and opens frmOrtakParametreler only when the splash
 * returns OK.
 */
using System;
using System.Windows.Forms;
using QuasaLix.Controller;
using QuasaLix.View;

namespace QuasaLix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            clsMain cMain = new clsMain();
            if (new frmSplash(cMain).ShowDialog() == DialogResult.OK)
                Application.Run(new frmOrtakParametreler(cMain));
        }
    }
}
