/*
 * Rebuilds the crmtemplate.xml index of a folder from the XML templates found there. Update loads
 * the existing index, parses each XML file as a template, looks up or creates the matching index
 * entry by file name, copies the template version into it and logs upgrades or downgrades. Files
 * that throw while being read are logged and left out. The index is then rewritten with only the
 * entries gathered in this pass, so entries whose files are gone or unreadable are dropped.
 */
using CrmIntegration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Xml.Linq;

namespace CrmIntegrationTool
{
    internal static class CrmTemplateUpdater
    {
        public static void Update(string path)
        {
            var templatesFile = Path.Combine(path, "crmtemplate.xml");

            // Existing entries keep their name and description; only Version is overwritten below.
            List<Item> existingItems = ReadItems(templatesFile);
            List<Item> updatedItems = new List<Item>();

            foreach (string file in Directory.EnumerateFiles(path, "*.xml"))
            {
                string fileName = Path.GetFileName(file);
                string name = Path.GetFileNameWithoutExtension(fileName);

                Console.WriteLine("Processing file " + fileName);

                try
                {
                    using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        CrmIntegrationTemplate template = CrmTemplateFuncs.Read(stream);

                        // GetItem appends new entries to existingItems, not updatedItems; only the
                        // explicit Add below puts an entry into the rewritten index.
                        Item item = GetItem(existingItems, fileName, name);

                        // Example: the index says 3 and the template says 2, so the warning is
                        // printed, but the version is still set to 2 below.
                        if (item.Version > template.Version)
                        {
                            Console.WriteLine($"WARNING: downgrade version {item.Version}->{template.Version} for file {fileName}");
                        }
                        else if (item.Version < template.Version)
                        {
                            Console.WriteLine($"Update version {item.Version}->{template.Version} for file {fileName}");
                        }

                        item.Version = template.Version;

                        updatedItems.Add(item);
                    }
                }
                catch
                {
                    // Any exception in the block skips the file, and its entry is not added, so it
                    // disappears from the rewritten index.
                    Console.WriteLine("Unable to read file " + fileName);
                }
            }

            // The output order follows directory enumeration order, not the order of the previous
            // index.
            WriteItems(updatedItems, templatesFile);
        }

        private static Item GetItem(List<Item> items, string fileName, string name)
        {
            // Matching uses exact, case-sensitive file names, extension included.
            Item result = items.FirstOrDefault(i => i.FileName == fileName);

            if (result == null)
            {
                result = new Item { FileName = fileName, Name = name, Description = $"{name} Server Side Integration" };
                items.Add(result);
            }

            return result;
        }
        
        /// <summary>
        /// Builds the XML as text lines; text fields go through SecurityElement.Escape, so
        /// characters such as &amp; and &lt; become entities, and image is always written empty.
        /// </summary>
        private static void WriteItems(List<Item> items, string templatesFile)
        {
            List<string> res = new List<string>();

            res.Add("<doc>");

            foreach (Item item in items)
            {
                res.Add("<item>");
                res.Add("<fileName>" + SecurityElement.Escape(item.FileName) + "</fileName>");
                res.Add("<name>" + SecurityElement.Escape(item.Name) + "</name>");
                res.Add(string.Format("<version>{0}</version>", item.Version));
                res.Add("<description>" + SecurityElement.Escape(item.Description) + "</description>");
                res.Add("<image/>");
                res.Add("</item>");
            }

            res.Add("</doc>");

            File.WriteAllLines(templatesFile, res);
        }

        /// <summary>
        /// A missing file yields an empty list. Otherwise the root must be doc, and each child
        /// needs fileName, name, version and description elements, or the call throws. That error
        /// is not caught, so the whole update stops. Other child elements such as image are
        /// ignored.
        /// </summary>
        private static List<Item> ReadItems(string templatesFile)
        {
            List<Item> res = new List<Item>();

            if (File.Exists(templatesFile))
            {
                var doc = XDocument.Load(templatesFile);

                foreach (XElement elem in doc.Element("doc").Elements())
                {
                    res.Add(
                        new Item
                        {
                            FileName = elem.Element("fileName").Value,
                            Name = elem.Element("name").Value,
                            Version = int.Parse(elem.Element("version").Value),
                            Description = elem.Element("description").Value
                        });
                }
            }
            return res;
        }

        /// <summary>
        /// Mutable entry that can sit in both the existing and the updated list at once, so setting
        /// Version changes it in both.
        /// </summary>
        private class Item
        {
            public string FileName;
            public string Name;
            public int Version;
            public string Description;
        }
    }
}
