/*
 * Keeps CRM integration templates as XML files in one folder, reading them through
 * CrmTemplateFuncs.Read and writing them through CrmTemplateFuncs.Write. Every lookup re-reads and
 * parses all files, so changes on disk show up at once, but each lookup costs a full folder scan.
 * Templates are identified by name, compared without regard to case. A file that fails to parse is
 * logged and then ignored by reads, deletes and saves alike.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using TCX.Configuration;

namespace CrmIntegration
{
    public class CrmTemplateProvider : ICrmTemplateProvider
    {
        /// <summary>
        /// Accepts only letters A to Z in either case and ASCII digits; Save removes spaces before
        /// applying this check.
        /// </summary>
        private static readonly Regex AlphanumericRegex = new Regex("^[a-zA-Z0-9]*$");
        private readonly string _templatesFolder;

        public CrmTemplateProvider(IPhoneSystem phoneSystem)
        {
            // Templates live under Data/Http/Templates/crm inside the folder given by the phone
            // system's LEGACY_APPDATA_PATH parameter.
            string appDataPath = phoneSystem.GetParameterValue("LEGACY_APPDATA_PATH");
            _templatesFolder =
                Path.Combine(appDataPath, "Data", "Http", "Templates", "crm");
        }

        public CrmTemplateProvider(string templatesFolder)
        {
            _templatesFolder = templatesFolder;
        }

        public List<CrmIntegrationTemplate> GetAll()
        {
            var templates = new List<CrmIntegrationTemplate>();

            // A missing folder yields an empty list rather than an error.
            if (!Directory.Exists(_templatesFolder))
            {
                return templates;
            }

            var fileEntries = Directory.EnumerateFiles(_templatesFolder, "*.xml");
            foreach (var fileEntry in fileEntries)
            {
                // Each file is parsed on its own, so one unreadable or malformed template is
                // logged and skipped without hiding the rest.
                try
                {
                    using (var stream = File.OpenRead(fileEntry))
                    {
                        templates.Add(CrmTemplateFuncs.Read(stream));
                    }
                }
                catch (Exception e)
                {
                    LoggerNet.Log.Error($"CRM: Unable to load CRM template {fileEntry}. Error: {e}.");
                }
            }

            return templates;
        }

        public CrmIntegrationTemplate GetByCountryAndName(string country, string name)
        {
            // Uses the invariant culture and ignores case, returning the first match in folder
            // enumeration order, or null when nothing matches.
            return GetAll().FirstOrDefault(t =>
                country.Equals(t.Country, StringComparison.InvariantCultureIgnoreCase)
                    && name.Equals(t.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        public CrmIntegrationTemplate GetByName(string name)
        {
            return GetAll().FirstOrDefault(t =>
                name.Equals(t.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// A file that cannot be opened or parsed is logged and then counted as not matching, so
        /// callers never see the exception.
        /// </summary>
        private bool HasTemplateName(string fileName, string templateName)
        {
            try
            {
                using (var stream = File.OpenRead(fileName))
                {
                    var template = CrmTemplateFuncs.Read(stream);
                    return templateName.Equals(template.Name, StringComparison.InvariantCultureIgnoreCase);
                }
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error($"CRM: Unable to load CRM template {fileName}. Error: {e}.");
                return false;
            }
        }

        /// <summary>
        /// Deletes every file whose template carries the name, so duplicates stored under different
        /// file names are all removed. Returns true if at least one file was removed, and false
        /// when the folder is missing or nothing matches.
        /// </summary>
        public bool Delete(string name)
        {
            var deleted = false;

            if (!Directory.Exists(_templatesFolder))
            {
                return deleted;
            }

            var fileEntries = Directory.EnumerateFiles(_templatesFolder, "*.xml");

            foreach (var fileEntry in fileEntries)
            {
                if (HasTemplateName(fileEntry, name))
                {
                    File.Delete(fileEntry);
                    deleted = true;
                }
            }

            return deleted;
        }

        /// <summary>
        /// Overwrites the first file whose template already has this name, and otherwise writes a
        /// new file. A missing folder makes the call return without saving and without reporting
        /// it.
        /// </summary>
        public void Save(CrmIntegrationTemplate template)
        {
            if (!Directory.Exists(_templatesFolder))
            {
                return;
            }

            var fileEntries = Directory.EnumerateFiles(_templatesFolder, "*.xml");

            foreach (var fileEntry in fileEntries)
            {
                if (HasTemplateName(fileEntry, template.Name))
                {
                    SaveTemplate(template, fileEntry);
                    return;
                }
            }

            // Spaces are dropped before the check, so "My Crm" becomes MyCrm.xml. Any other
            // non-alphanumeric character throws. When that file already holds another template,
            // a number is added, as in MyCrm2.xml.
            var filteredTemplateName = template.Name.Replace(" ", "");

            if (!AlphanumericRegex.IsMatch(filteredTemplateName))
                throw new AlphaNumericNameAllowedException();

            var filename = Path.Combine(_templatesFolder, $"{filteredTemplateName}.xml");
            for (var number = 2; File.Exists(filename); number++)
                filename = Path.Combine(_templatesFolder, $"{filteredTemplateName}{number}.xml");

            SaveTemplate(template, filename);
        }

        private void SaveTemplate(CrmIntegrationTemplate template, string filename)
        {
            // File.Create creates the file or truncates an existing one, so the old content is
            // fully replaced.
            using (var stream = File.Create(filename))
            {
                CrmTemplateFuncs.Write(stream, template);
            }
        }
    }
}
