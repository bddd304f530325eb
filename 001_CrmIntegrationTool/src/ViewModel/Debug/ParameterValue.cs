/*
 * Holds one named parameter: its name is fixed at construction, its title changes only through
 * SetTitle, and its value can be read and written freely.
 */
namespace CrmIntegrationTool.ViewModel.Debug
{
    public class ParameterValue
    {
        private readonly string _name;
        private string _title;
        private string _value;

        public ParameterValue(string name)
        {
            _name = name;
        }

        public string Name => _name;

        /// <summary>
        /// Null until SetTitle is called, since the constructor sets only the name.
        /// </summary>
        public string Title => _title;

        public string Value { get => _value; set => _value = value; }

        public void SetTitle(string title)
        {
            _title = title;
        }
    }
}
