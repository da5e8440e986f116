// Stand-in for the application that the updater keeps up to date and starts: each start appends the
// application's version to started.log beside it.
using System;
using System.IO;
using System.Reflection;

static class Program
{
    static void Main()
    {
        var app = Assembly.GetEntryAssembly();
        File.AppendAllText(Path.Combine(Path.GetDirectoryName(app.Location), "started.log"), app.GetName().Version + Environment.NewLine);
    }
}
