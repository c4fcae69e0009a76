// The device's terminal: loads the app named on the command line, starts it, then takes one
// command a line until "cikis".
using System;
using System.IO;
using System.Reflection;

using var cihaz = new Android.Cihaz(Assembly.LoadFrom(Path.GetFullPath(args[0])), Console.WriteLine);
cihaz.Baslat();
string satir;
while ((satir = Console.ReadLine()) != null && satir.Trim() != "cikis")
    cihaz.Komut(satir);
