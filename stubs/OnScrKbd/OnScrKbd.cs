// Stand-in for the on-screen keyboards the forms start (OnScrKbd.exe, BOnScrKbd.exe): a plain
// window that can be closed, so the forms' start/close toggling runs. Built by tools/setup.sh.
using System;
using System.Windows.Forms;

static class OnScrKbd
{
    [STAThread]
    static void Main()
    {
        Application.Run(new Form { Text = AppDomain.CurrentDomain.FriendlyName, Width = 600, Height = 200 });
    }
}
