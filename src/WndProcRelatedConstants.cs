namespace PelnoTia
{
    /// <summary>
    /// Win32 message numbers and virtual-key codes matched against Message.Msg and WParam in
    /// NumericTextBox.WndProc and SLTextBox.WndProc.
    /// </summary>
    class WndProcRelatedConstants
    {
        public const int VK_SHIFT = 0x10;   
        public const int VK_CONTROL = 0x11;

        public const int LETTER_V = 0x56;

        public const int WM_KEYDOWN = 0x100;
        public const int WM_KEYUP = 0x101;

        public const int WM_KILLFOCUS = 0x0008;

        public const int WM_RBUTTONDOWN = 0x0204; // displays a context menum, in excess of Ctrl + V wich is lesser significant to our needs with respect to validation of input

        public const int WM_PASTE = 0x0302;
    }
}
