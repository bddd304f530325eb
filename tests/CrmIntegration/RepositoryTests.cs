/*
 * Exercises the CRM link repository and the template provider inside a CrmTestHost container whose
 * LEGACY_APPDATA_PATH points at a fresh temp folder, which Dispose deletes. Links are kept as
 * CRMINT_ parameters on PhoneSystem.Root, found regardless of case, and announced through the
 * Updated and Deleted events. Templates are XML files under Data/Http/Templates/crm, and the
 * provider writes them only once that folder exists. The processor factory's Default entry follows
 * whichever template is in the folder when it is read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using CrmIntegration;
using TCX.Configuration;
using Xunit;

namespace Tests.CrmIntegration
{
    public class RepositoryTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder and never
        /// sees another test's templates.
        /// </summary>
        private readonly string _appData = Path.Combine(Path.GetTempPath(), "appdata-" + Guid.NewGuid().ToString("N"));
        private string TemplatesFolder => Path.Combine(_appData, "Data", "Http", "Templates", "crm");

        public void Dispose()
        {
            if (Directory.Exists(_appData))
                Directory.Delete(_appData, true);
        }

        private IContainer Host() => CrmTestHost.Host(("LEGACY_APPDATA_PATH", _appData));

        /// <summary>
        /// Only the name and the country vary; the rest is the least a template here carries.
        /// </summary>
        private static CrmIntegrationTemplate Template(string name, string country) =>
            CrmTestHost.Template($"<Crm Name='{name}' Country='{country}'><Number Prefix='AsIs' MaxLength='' /><Connection MaxConcurrentRequests='2' /><Authentication Type='No' /></Crm>");

        [Fact]
        public void LinkIsStoredFoundAndRemovedAsACrmintParameter()
        {
            using (var container = Host())
            {
                var repository = container.Resolve<ICrmIntegrationRepository>();
                var events = new List<string>();
                repository.Updated += (s, e) => events.Add("updated " + e.CrmIntegration.Identifier);
                repository.Deleted += (s, e) => events.Add("deleted " + e.CrmIntegration.Identifier);
                // Each value set here differs from its default, so the read-back below shows that
                // it survived storage.
                var link = new CrmIntegrationConfiguration("Default") { TemplateCountry = "US", TemplateName = "Example", PhonebookPriorityOptions = PhonebookPriorityOptions.NotQueryIfInPhonebookFound };
                link.VariableChoices["ApiKey"] = "secret";
                link.QueryCrmForContactsOptions.ForDidCalls = false;
                link.QueryCrmForContactsOptions.Dids.Add("10000");

                repository.Save(link);

                // The identifier "Default" is stored under the upper-case parameter
                // CRMINT_DEFAULT, as an XML element.
                Assert.StartsWith("<CrmIntegration Id=\"Default\"", PhoneSystem.Root.GetParameterValue("CRMINT_DEFAULT"));
                // Asking for "default" finds "Default", so Find ignores case.
                var found = repository.Find("default");
                Assert.Equal("Example", found.TemplateName);
                Assert.Equal(PhonebookPriorityOptions.NotQueryIfInPhonebookFound, found.PhonebookPriorityOptions);
                Assert.Equal("secret", found.VariableChoices["ApiKey"]);
                Assert.False(found.QueryCrmForContactsOptions.ForDidCalls);
                Assert.Equal(new[] { "10000" }, found.QueryCrmForContactsOptions.Dids);
                Assert.Equal("Default", Assert.Single(repository.GetAll()).Identifier);

                Assert.True(repository.Remove(found));

                Assert.Null(PhoneSystem.Root.GetParameterValue("CRMINT_DEFAULT"));
                Assert.Null(repository.Find("Default"));
                // Removing a link that is already gone returns false and raises no second Deleted
                // event, as the events list shows.
                Assert.False(repository.Remove(found));
                Assert.Equal(new[] { "updated Default", "deleted Default" }, events);
            }
        }

        [Theory]
        [InlineData("Example", true)]
        [InlineData("Other", false)]
        public void SelectedLinkIsTheDefaultOneWhoseTemplateIsInTheFolder(string templateName, bool selected)
        {
            using (var container = Host())
            {
                Directory.CreateDirectory(TemplatesFolder);
                container.Resolve<ICrmTemplateProvider>().Save(Template("Example", "US"));
                var repository = container.Resolve<ICrmIntegrationRepository>();
                // Only "Example" exists in the folder, so the "Other" case names a template that
                // is absent.
                repository.Save(new CrmIntegrationConfiguration("DEFAULT") { TemplateName = templateName });

                // GetSelected, and likewise the factory's Default processor, yields something only
                // when the named template file is present.
                Assert.Equal(selected, repository.GetSelected() != null);
                var processors = container.Resolve<ICrmProcessorFactory>();
                Assert.Equal(selected, processors.Default.Processor != null);

                // A template copied in later is taken up by the next lookup.
                container.Resolve<ICrmTemplateProvider>().Save(Template(templateName, "US"));
                Assert.NotNull(processors.Default.Processor);
            }
        }

        [Fact]
        public void TemplatesAreSavedReadAndDeletedInTheFolder()
        {
            using (var container = Host())
            {
                var provider = container.Resolve<ICrmTemplateProvider>();
                // The templates folder does not exist yet, so this save writes nothing and GetAll
                // stays empty.
                provider.Save(Template("My Crm", "US"));
                Assert.Empty(provider.GetAll());

                Directory.CreateDirectory(TemplatesFolder);
                // An unreadable file is left in place; the later GetAll returns only MyCrm, so it
                // is not listed.
                File.WriteAllText(Path.Combine(TemplatesFolder, "Broken.xml"), "<Crm");
                // Trace: "My Crm" is written as MyCrm.xml, and "my crm" counts as the same name,
                // so the GB save replaces it. "MyCrm" is a different name with the same file stem,
                // so it goes to MyCrm2.xml.
                provider.Save(Template("My Crm", "US"));
                provider.Save(Template("my crm", "GB"));
                provider.Save(Template("MyCrm", "US"));

                Assert.Equal(new[] { "Broken.xml", "MyCrm.xml", "MyCrm2.xml" }, Directory.GetFiles(TemplatesFolder).Select(Path.GetFileName).OrderBy(f => f));
                Assert.Equal("GB", provider.GetByName("MY CRM").Country);
                Assert.NotNull(provider.GetByName("MyCrm"));
                Assert.NotNull(provider.GetByCountryAndName("gb", "My Crm"));
                // The GB save replaced the US one, so no US "My Crm" remains.
                Assert.Null(provider.GetByCountryAndName("US", "My Crm"));
                // Spaces are accepted by the saves above, but a hyphen throws.
                Assert.Throws<AlphaNumericNameAllowedException>(() => provider.Save(Template("My-Crm", "US")));

                // Deleting "My Crm" removes its file; deleting it again returns false.
                Assert.True(provider.Delete("My Crm"));
                Assert.Equal("MyCrm", Assert.Single(provider.GetAll()).Name);
                Assert.False(provider.Delete("My Crm"));
            }
        }
    }
}
