/*
 * Keeps the set of loaded Susie plug-ins, identified by file path compared case-insensitively. Add
 * replaces and disposes any plug-in with the same path, and Clear and Dispose dispose every
 * plug-in. FindIsSupported returns the first plug-in in list order that accepts a file.
 * CreateArchivers wraps each plug-in in an ArchiverSpi that shares one skip pattern.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using BELLERO.Archive;

namespace BELLERO.Spi
{
    public class SusiePlugins : IDisposable
    {
        List<SusiePlugin> items = new List<SusiePlugin>();

        public void Dispose()
        {
            Clear();
        }

        public void Clear()
        {
            foreach (var item in items) item.Dispose();
            items.Clear();
        }

        public void Add(SusiePlugin plugin)
        {
            // Replacing in place keeps the plug-in's position in the list, and position decides
            // which plug-in FindIsSupported picks first.
            for (int i = 0; i < items.Count; i++)
            {
                if (String.Compare(items[i].Path, plugin.Path, true) == 0)
                {
                    if (items[i] != null) items[i].Dispose();
                    items[i] = plugin;
                    return;
                }
            }
            items.Add(plugin);
        }

        public void Remove(SusiePlugin plugin)
        {
            // Iterates backwards so RemoveAt does not shift items that are still to be visited;
            // every item with a matching path is removed.
            for (int i = items.Count - 1; i >= 0; i--)
            {
                if (String.Compare(items[i].Path, plugin.Path, true) == 0)
                {
                    items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Keeps only plug-ins whose path appears in the array, compared case-insensitively; for
        /// example, with {"a.spi"} an item at "A.SPI" stays.
        /// </summary>
        public void RemoveNotIn(string[] pathes)
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                if (!Contains(pathes, items[i].Path))
                {
                    items.RemoveAt(i);
                }
            }
        }

        public SusiePlugin FindIsSupported(string filename, byte[] dw)
        {
            foreach (var item in items)
            {
                if (item.IsSupported(filename, dw)) return item;
            }
            return null;
        }

        /// <summary>
        /// Returns the live list, so additions made through it skip Add's same-path replacement.
        /// </summary>
        public List<SusiePlugin> Items
        {
            get { return items; }
        }

        public Archiver[] CreateArchivers(Regex skipFnameRegex)
        {
            int cnt = items.Count;
            var archivers = new Archiver[cnt];
            
            for (int i = 0; i < cnt; i++)
            {
                var aw = new ArchiverSpi(items[i]);
                aw.SkipFnameRegex = skipFnameRegex;
                archivers[i] = aw;
            }
            
            return archivers;
        }

        protected static bool Contains(string[] pathes, string path)
        {
            foreach (var s in pathes)
            {
                if (String.Compare(s, path, true) == 0) return true;
            }
            return false;
        }
    }
}
