/*
 * Runs the main form in a single-threaded apartment message loop.
 */
using System;
using System.Windows.Forms;

namespace dbAlign
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
