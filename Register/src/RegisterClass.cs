using System;
using System.Diagnostics;

namespace Register
{
  class RegisterClass
  {
    [STAThread]
    static void Main(string[] args)
    {
      // Launches the web address and exits; command-line arguments are never read.
      Process.Start("http://www.vendor.example/tlb2html/register/");
    }
  }
}
