/*
 * Turns raw response text into a ResponseRepresentation.
 */
namespace CrmIntegration
{
    internal interface IResponseParser
    {
        ResponseRepresentation Parse(string responseText);
    }
}
