/*
 * Starts the Windows Forms application on an STA thread and runs MainWindow until it closes.
 */
using System;
using System.Windows.Forms;

namespace XMLConverterWizard
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainWindow());
        }
    }
}
