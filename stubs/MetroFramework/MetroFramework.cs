// Stand-in for MetroFramework (Metro-style WinForms controls): each control is its WinForms twin, the style properties are kept and not drawn.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    public enum MetroColorStyle { Blue, Red }
    public enum MetroThemeStyle { Light }
    public enum MetroCheckBoxSize { Medium }
    public enum MetroTextBoxSize { Medium, Tall }
    public enum MetroLabelWeight { Bold }
    public enum MetroButtonSize { Medium }

    public static class MetroMessageBox
    {
        /// <summary>
        /// A plain WinForms MessageBox here, unlike MetroFramework, which draws its own message
        /// panel over the owner form.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            return MessageBox.Show(owner, text, title, buttons, icon, defaultButton);
        }
    }
}

namespace MetroFramework.Forms
{
    public class MetroForm : Form
    {
        public MetroColorStyle Style { get; set; }
    }
}

namespace MetroFramework.Controls
{
    public class MetroTabControl : TabControl
    {
        public MetroColorStyle Style { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroTabPage : TabPage
    {
        public bool HorizontalScrollbar { get; set; }
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbar { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
    }

    public class MetroPanel : Panel
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
    }

    public class MetroComboBox : ComboBox
    {
        public bool UseSelectable { get; set; }
    }

    public class MetroCheckBox : CheckBox
    {
        public MetroCheckBoxSize FontSize { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroLabel : Label
    {
        public MetroLabelWeight FontWeight { get; set; }
        public bool UseCustomForeColor { get; set; }
    }

    public class MetroButton : Button
    {
        public MetroButtonSize FontSize { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroTextBox : TextBox
    {
        public class MetroTextButton : Button
        {
            public MetroColorStyle Style { get; set; }
            public MetroThemeStyle Theme { get; set; }
            public bool UseSelectable { get; set; }
        }

        public MetroTextButton CustomButton { get; } = new MetroTextButton();
        public MetroTextBoxSize FontSize { get; set; }
        public string PromptText { get; set; }
        public string WaterMark { get; set; }
        public Color WaterMarkColor { get; set; }
        public Font WaterMarkFont { get; set; }
        public bool UseSelectable { get; set; }
    }
}
