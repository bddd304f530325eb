/*
 * Checks that CrmTemplateUpdater.Update rebuilds crmtemplate.xml from the template files in a temp
 * folder. Each readable template gets an item with its file name, a name from the file stem and
 * the Version from the file, while a description already in the old catalogue is kept. The
 * unreadable file and the entry for a file that is gone are dropped.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CrmIntegrationTool;
using Xunit;

namespace Tests.CrmIntegrationTool
{
    public class CatalogueTests
    {
        [Fact]
        public void UpdateRebuildsTheCatalogueFromTheTemplatesInTheFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "Alpha.xml"), TemplateEditorTests.Template);
                // The file says Version 1 and the old catalogue says 2; the file wins.
                File.WriteAllText(Path.Combine(folder, "Beta.xml"), TemplateEditorTests.Template.Replace("Version='3'", "Version='1'"));
                File.WriteAllText(Path.Combine(folder, "Broken.xml"), "not a template");
                // The old catalogue keeps Beta's description and lists a file that is gone.
                File.WriteAllText(Path.Combine(folder, "crmtemplate.xml"),
                    "<doc><item><fileName>Beta.xml</fileName><name>Beta</name><version>2</version><description>Kept</description></item>" +
                    "<item><fileName>Gone.xml</fileName><name>Gone</name><version>1</version><description>x</description></item></doc>");

                CrmTemplateUpdater.Update(folder);

                var items = XDocument.Load(Path.Combine(folder, "crmtemplate.xml")).Root.Elements("item")
                    .Select(i => $"{i.Element("fileName").Value}|{i.Element("name").Value}|{i.Element("version").Value}|{i.Element("description").Value}")
                    .OrderBy(s => s);
                // Alpha has no old entry, so its description is built from its name. Both names
                // come from the file stems, not from the template's Name 'Sample'.
                Assert.Equal(new[] { "Alpha.xml|Alpha|3|Alpha Server Side Integration", "Beta.xml|Beta|1|Kept" }, items);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
