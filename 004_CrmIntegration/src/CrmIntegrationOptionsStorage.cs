/*
 * Exposes a configuration's VariableChoices as an IOptionsStorage. Reads look a name up in the
 * dictionary, and each write stores the value and then saves the whole configuration through the
 * repository. PbxOptions reads phone-system settings, fetching the minimum phonebook match
 * parameter again on every access.
 */
using GenericUtilsNet;
using TCX.Configuration;

namespace CrmIntegration
{
    internal class CrmIntegrationOptionsStorage : IOptionsStorage
    {
        internal class PhoneSystemPbxOptions : IPbxOptions
        {
            internal IPhoneSystem PhoneSystem { get; set; }
            /// <summary>
            /// Read and parsed on each access, with nothing cached; int.Parse throws when the
            /// parameter text isn't an integer.
            /// </summary>
            public int MaxCompareLength => int.Parse(PhoneSystem.GetParameterValue(ParameterDefinitions.PhonebookMinMatch.Name));
        }
        
        private readonly CrmIntegrationConfiguration _crmIntegration;
        private readonly IPhoneSystem _phoneSystem;
        private readonly ICrmIntegrationRepository _repository;
        private readonly PhoneSystemPbxOptions _pbxOptions;

        public CrmIntegrationOptionsStorage(CrmIntegrationConfiguration crmIntegration, IPhoneSystem phoneSystem, ICrmIntegrationRepository repository)
        {
            _crmIntegration = crmIntegration;
            _phoneSystem = phoneSystem;
            _repository = repository;
            _pbxOptions = new PhoneSystemPbxOptions
            {
                PhoneSystem = _phoneSystem
            };
        }

        /// <summary>
        /// Each call saves the full configuration at once, so setting several values costs one
        /// repository write per value.
        /// </summary>
        public void SetValue(string name, string value)
        {
            _crmIntegration.VariableChoices[name] = value;
            _repository.Save(_crmIntegration);
        }

        /// <summary>
        /// A name with no stored choice yields defaultValue, which is null when the caller omits
        /// it.
        /// </summary>
        public string GetValue(string name, string defaultValue = null)
        {
            string value;
            if (_crmIntegration.VariableChoices.TryGetValue(name, out value))
                return value;

            return defaultValue;
        }

        public IPbxOptions PbxOptions => _pbxOptions;
    }
}
