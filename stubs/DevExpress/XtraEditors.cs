// Stand-in for DevExpress.XtraEditors (not served here): the forms, labels, buttons, panels and
// message box that this program calls, built on Windows Forms.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Imitates the DevExpress form, label, button, panel and message box as thin Windows Forms
    /// subclasses; XtraMessageBox just shows the standard MessageBox.
    /// </summary>
    public class XtraForm : Form
    {
        public Image BackgroundImageStore
        {
            get { return BackgroundImage; }
            set { BackgroundImage = value; }
        }

        public ImageLayout BackgroundImageLayoutStore
        {
            get { return BackgroundImageLayout; }
            set { BackgroundImageLayout = value; }
        }
    }

    public class AppearanceObject
    {
        private readonly Control mOwner;

        internal AppearanceObject(Control owner)
        {
            mOwner = owner;
        }

        public Font Font
        {
            get { return mOwner.Font; }
            set { mOwner.Font = value; }
        }

        public Color ForeColor
        {
            get { return mOwner.ForeColor; }
            set { mOwner.ForeColor = value; }
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            BackColor = Color.Transparent;
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
    }

    public class SimpleButton : Button
    {
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
