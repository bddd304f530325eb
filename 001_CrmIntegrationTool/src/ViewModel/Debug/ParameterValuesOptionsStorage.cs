using System.Collections.Generic;
using System.Linq;
using CrmIntegration;

namespace CrmIntegrationTool.ViewModel.Debug
{
    /// <summary>
    /// Options of a debug run: the values typed for the template's parameters, and the number of
    /// trailing digits phone numbers are compared on. Values the processor stores, such as a
    /// refresh token, are kept for the next run.
    /// </summary>
    internal class ParameterValuesOptionsStorage : IOptionsStorage, IPbxOptions
    {
        private readonly List<ParameterValue> _values;

        public ParameterValuesOptionsStorage(List<ParameterValue> values, int maxCompareLength)
        {
            _values = values;
            MaxCompareLength = maxCompareLength;
        }

        public int MaxCompareLength { get; }

        public IPbxOptions PbxOptions => this;

        public void SetValue(string name, string value)
        {
            var parameterValue = _values.FirstOrDefault(v => v.Name == name);
            if (parameterValue == null)
                _values.Add(parameterValue = new ParameterValue(name));
            parameterValue.Value = value;
        }

        /// <summary>
        /// As with the phone system's storage, the default is returned only for an unknown name.
        /// </summary>
        public string GetValue(string name, string defaultValue = null)
        {
            var parameterValue = _values.FirstOrDefault(v => v.Name == name);
            return parameterValue != null ? parameterValue.Value : defaultValue;
        }
    }
}
