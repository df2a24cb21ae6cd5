using WeifenLuo.WinFormsUI.Docking;

namespace Uart_Debug
{
    /// <summary>
    /// Where the file tree and the output panes dock. frmDoc stores the message pane's last
    /// visible state into ms_frmOutput, so panes shown later go where the user left it.
    /// </summary>
    public static class AppConfig
    {
        public static DockState ms_frmTree = DockState.DockLeft;
        public static DockState ms_frmOutput = DockState.DockBottom;
    }
}
