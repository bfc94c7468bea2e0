/*
 * Runs the main window's message loop on a single-threaded apartment thread.
 */
namespace ConvertHTML
{
    static class Program
    {
        [System.STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.Run(new MainForm());
        }
    }
}
