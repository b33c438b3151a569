using System;
using System.Collections.Generic;
using System.IO;

namespace BELLERO.Spi
{
    /// <summary>
    /// The loaded Susie plug-ins, split by type: image plug-ins (00IN) in PluginsIn, archive
    /// plug-ins (00AM) in PluginsAm. Get is the one the program decodes with; the settings page
    /// makes its own to preview a folder.
    /// </summary>
    public class SusiePluginManager : IDisposable
    {
        private static SusiePluginManager singleton = new SusiePluginManager();
        public static SusiePluginManager Get { get { return singleton; } }

        SusiePlugins pluginsIn = new SusiePlugins();
        SusiePlugins pluginsAm = new SusiePlugins();

        public SusiePlugins PluginsIn { get { return pluginsIn; } }
        public SusiePlugins PluginsAm { get { return pluginsAm; } }

        public void Dispose()
        {
            pluginsIn.Dispose();
            pluginsAm.Dispose();
        }

        /// <summary>
        /// Loads the listed plug-ins in list order, which is the order they are tried in. A path
        /// that no longer loads is left out.
        /// </summary>
        public void Create(List<string> pathesIn, List<string> pathesAm)
        {
            pluginsIn.Clear();
            pluginsAm.Clear();
            foreach (var path in pathesIn) Load(path);
            foreach (var path in pathesAm) Load(path);
        }

        /// <summary>
        /// Makes the lists hold the plug-ins (*.spi) of folder: plug-ins from elsewhere are
        /// dropped, the ones already loaded keep their place and new ones are added at the end.
        /// A folder that does not exist leaves both lists empty.
        /// </summary>
        public void SearchFolder(string folder)
        {
            string[] pathes = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.spi") : new string[0];
            RemoveNotIn(pluginsIn, pathes);
            RemoveNotIn(pluginsAm, pathes);
            foreach (var path in pathes)
            {
                if (!Contains(pluginsIn, path) && !Contains(pluginsAm, path)) Load(path);
            }
        }

        public SusiePlugin FindIsSupportedIn(string filename, byte[] dw)
        {
            return pluginsIn.FindIsSupported(filename, dw);
        }

        /// <summary>
        /// A plug-in that fails to load has no type, and is disposed instead of kept.
        /// </summary>
        protected void Load(string path)
        {
            SusiePlugin plugin = SusiePlugin.FromPath(path);
            if (plugin.Type == SusiePlugin.TYPE_SINGLE) pluginsIn.Add(plugin);
            else if (plugin.Type == SusiePlugin.TYPE_MULTI) pluginsAm.Add(plugin);
            else plugin.Dispose();
        }

        protected static void RemoveNotIn(SusiePlugins plugins, string[] pathes)
        {
            // RemoveNotIn does not dispose what it drops, so the dropped ones are freed here.
            var before = new List<SusiePlugin>(plugins.Items);
            plugins.RemoveNotIn(pathes);
            foreach (var p in before)
            {
                if (!plugins.Items.Contains(p)) p.Dispose();
            }
        }

        protected static bool Contains(SusiePlugins plugins, string path)
        {
            foreach (var p in plugins.Items)
            {
                if (String.Compare(p.Path, path, true) == 0) return true;
            }
            return false;
        }
    }
}
