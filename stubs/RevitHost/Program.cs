// Stand-in for the host's (Revit's) part of starting an add-in: reads the .addin manifest named on
// the command line, loads its assembly, starts its application class, prints the result and the
// ribbon it built, then shuts it down.
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: RevitHost <manifest.addin>");
                return 2;
            }
            string manifest = Path.GetFullPath(args[0]);
            foreach (XElement addIn in XDocument.Load(manifest).Root.Elements("AddIn"))
            {
                if ((string)addIn.Attribute("Type") != "Application") continue;
                Assembly assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(manifest), (string)addIn.Element("Assembly")));
                var application = (IExternalApplication)assembly.CreateInstance((string)addIn.Element("FullClassName"));
                var host = new UIControlledApplication();

                Console.WriteLine($"{addIn.Element("Name")?.Value}: OnStartup {application.OnStartup(host)}");
                foreach (string tab in host.Tabs) Console.WriteLine($"  tab {tab}");
                foreach (RibbonPanel panel in host.Panels)
                {
                    Console.WriteLine($"  panel {panel.Name} (tab {panel.TabName})");
                    foreach (PushButtonData button in panel.Items) Console.WriteLine($"    button {button.Text}: {button.ClassName}");
                }
                Console.WriteLine($"{addIn.Element("Name")?.Value}: OnShutdown {application.OnShutdown(host)}");
            }
            return 0;
        }
    }
}
