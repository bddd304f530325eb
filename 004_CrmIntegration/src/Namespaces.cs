// Namespaces that the files import; nothing is declared in them yet.
namespace CrmIntegration.Scenario { }
namespace CrmIntegration.SharedCode { }
namespace CrmIntegration.SharedCode.Database { }
namespace CrmIntegration.Contract { }
