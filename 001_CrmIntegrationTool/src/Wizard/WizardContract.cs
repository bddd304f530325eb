/*
 * Enumerates the wizard's authentication types and response fields, including a custom value
 * field.
 */
namespace CrmIntegrationTool.Wizard
{
    public enum AuthenticationTypes { None, Basic, OAuth2 };
    public enum WizardResponseFields { Id, FirstName, LastName, Company, Email, BusinessPhone, BusinessPhone2, MobilePhone, MobilePhone2, URL, CustomValue };
}
