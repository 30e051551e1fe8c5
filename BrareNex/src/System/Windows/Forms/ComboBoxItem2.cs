namespace System.Windows.Forms
{
    /// <summary>
    /// An item of ComboBox2 that can be disabled; it shows its text.
    /// </summary>
    public class ComboBoxItem2
    {
        private string sText;
        private bool bDisabled;

        public ComboBoxItem2(string text)
        {
            sText = text;
        }

        public bool Disabled { get { return bDisabled; } set { bDisabled = value; } }

        public override string ToString()
        {
            return sText;
        }
    }
}
