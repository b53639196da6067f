/*
 * Runs MasterForm as the program's main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace VoodooTools {
    static class Program {
	[STAThread]
	static void Main() {
	    Application.Run(new MasterForm());
	}
    }
}
