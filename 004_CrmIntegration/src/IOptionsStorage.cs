/*
 * Named string settings, with a default returned for missing names, plus PBX options.
 */
namespace CrmIntegration
{
    public interface IOptionsStorage
    {
        void SetValue(string name, string value);
        string GetValue(string name, string defaultValue = null);
        IPbxOptions PbxOptions { get; }
    }
}
