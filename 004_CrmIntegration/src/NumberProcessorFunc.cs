/*
 * Callback shape that receives whether a number was processed and the local phone book entries
 * that matched.
 */
using System.Collections.Generic;
using TCX.Configuration;

namespace CrmIntegration
{
    internal delegate void NumberProcessorFunc(bool processed, IEnumerable<PhoneBookEntry> localMatches);
}
