/*
 * Runs one CRM lookup step for a call's number and passes the outcome to the next step of a
 * processor chain. DoSynchronize asks the configured CRM processor for contacts, builds caller
 * display data from the first result and attaches it to every connection of the processing task.
 * When the CRM_PHONEBOOK_SYNC parameter is 1, it also reconciles the CRM results with the
 * phonebook entries already matched. Entries whose CrmContactData equals a result's ContactUrl are
 * refreshed through UpdatePbe, and leftover results become entries through CreatePbe. On every
 * path, the finally block hands the processed flag and the match list to next once.
 */
using ExtensionUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LoggerNet;
using TCX.Configuration;

namespace CrmIntegration
{
    /// <summary>
    /// Pairs the processing task, which supplies the number, interaction type and connections, with
    /// the wrapper that gives the CRM processor and its configuration.
    /// </summary>
    internal class CrmNumberProcessor
    {
        private readonly ProcessingTask _processingTask;
        private readonly ICrmProcessorWrapper _processorWrapper;

        internal CrmNumberProcessor(ICrmProcessorWrapper processorWrapper, ProcessingTask processingTask)
        {
            _processingTask = processingTask;
            _processorWrapper = processorWrapper;
        }

        /// <summary>
        /// As a chain step, processed arrives from earlier steps; when it is already true or no CRM
        /// processor is set, the step only forwards its inputs. localMatches is enumerated more
        /// than once (Any, then the copy), so a deferred query passed in runs again each time.
        /// </summary>
        public async Task DoSynchronize(bool processed, IEnumerable<PhoneBookEntry> localMatches, NumberProcessorFunc next)
        {
            List<PhoneBookEntry> newMatch = null;
            try
            {
                if (!processed && _processorWrapper?.Processor != null)
                {
                    // With NotQueryIfInPhonebookFound, any non-CRM phonebook match stops the
                    // lookup before the CRM is called. processed is set true first so that the
                    // finally block reports the number as handled.
                    if (_processorWrapper.Configuration.PhonebookPriorityOptions == PhonebookPriorityOptions.NotQueryIfInPhonebookFound
                        && localMatches.Any(x => !x.IsCrmEntry()))
                    {
                        Log.Info($"CRM: PhonebookPriorityOptions=NotQueryIfInPhonebookFound, " +
                                 $"at least 1 phonebook entry already found. Skipping CRM sync...");
                        processed = true;
                        return;
                    }

                    Log.Info($"CRM: making request to CRM. " +
                             $"Number={_processingTask.Number}");
                    // CancellationToken.None means the lookup cannot be cancelled from here. If
                    // the CRM call throws, control lands in the catch, and next still runs with
                    // the inputs unchanged.
                    var crmSearchResult = await _processorWrapper.Processor.GetContactInfo(_processingTask.Number, CancellationToken.None,
                        _processingTask.InteractionType);
                    if (crmSearchResult.Count > 0)
                    {
                        // Display data always comes from the first result, which is read before
                        // the sync loop below removes matched results from the list.
                        var firstResult = crmSearchResult[0];
                        var attachData = new Dictionary<string, string>
                                            {
                                                { "public_lookup_displayname_override", GetCallerName(firstResult) },
                                                { "public_crm_contact_url", firstResult.ContactUrl },
                                                { "public_crm_contact_raw_data", firstResult.ContactRawData },
                                            };
                        // Phonebook sync runs only when this parameter is exactly the string 1.
                        // Otherwise data is still attached, but processed keeps its incoming value
                        // and newMatch stays null, so next receives the original localMatches.
                        if (TCX.Configuration.PhoneSystem.Root.GetParameterValue("CRM_PHONEBOOK_SYNC") == "1")
                        {
                            var localMatchesChanged = false;
                            // The copy lets entries be appended without changing the caller's
                            // sequence.
                            newMatch = new List<PhoneBookEntry>(localMatches);
                            
                            // update CRM entries that are still present in the lookup result
                            var crmEntries = new List<PhoneBookEntry>(newMatch.Where(x => x.IsCrmEntry()));
                            foreach (var pbe in crmEntries)
                            {
                                // A CRM entry is tied to a result only by exact ContactUrl
                                // equality; CRM entries with no matching result stay in newMatch
                                // untouched.
                                var crmContact = crmSearchResult
                                    .FirstOrDefault(x => x.ContactUrl == pbe.CrmContactData);
                                if (crmContact != null)
                                {
                                    // update contact
                                    if (UpdatePbe(pbe, crmContact))
                                        localMatchesChanged = true;
                                    // Removing the matched result mutates the list returned by
                                    // GetContactInfo, so the next loop sees only results that have
                                    // no existing entry.
                                    crmSearchResult.Remove(crmContact);
                                    processed = true;
                                }
                            }
                            // add new contacts for the remaining results
                            foreach (var c in crmSearchResult)
                            {
                                // CreatePbe may return an entry that already exists in the tenant
                                // with this ContactUrl but was not among localMatches, so newMatch
                                // can grow with an existing entry as well as a new one.
                                var newPbe = CreatePbe(c);
                                newMatch.Add(newPbe);
                                processed = true;
                                localMatchesChanged = true;
                            }

                            // attach the new references, if something changed
                            if (localMatchesChanged)
                            {
                                // This is a comma-joined list of GetHashCode values for every
                                // entry in newMatch, old and new; for example, three entries give
                                // a value like 11,12,40. NumberProcessorService reads this
                                // attribute back, splits it on commas and resolves each item with
                                // int.Parse and GetByID.
                                var localMatchIDs = string.Join(",", newMatch.Select(x => x.GetHashCode().ToString()));
                                Log.Info($"CRM: " +
                                         $"New lookup data '{localMatchIDs}' will be attached to all connections related to number {_processingTask.Number}");
                                // Added only when an entry was updated or created.
                                attachData.Add("public_company_pb_refs", localMatchIDs);
                            }
                        }

                        // Every connection gets the same data; a failure on one is logged and the
                        // remaining connections are still attempted.
                        foreach (var connection in _processingTask.Connections)
                        {
                            try
                            {
                                TCX.Configuration.PhoneSystem.Root.AttachConnectionData(connection, attachData);
                            }
                            catch (Exception e)
                            {
                                Log.Info($"CRM: " +
                                         $"PhoneSystem.Root.AttachConnectionData(...) for CallConnectionID={connection.CallConnectionID} throws exception: {e}");
                            }
                        }

                        // Returning here still runs the finally block. With zero results, control
                        // falls out of the if instead, and next gets processed unchanged.
                        return;
                    }

                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
            finally
            {
                // This is the single exit for every path, including exceptions; newMatch is used
                // only when the sync branch built it.
                next(processed, newMatch ?? localMatches);
            }
        }

        /// <summary>
        /// Builds the display name. With PHONEBOOK_LAST_FIRST set to 1, LastName null and FirstName
        /// Ann, the text ", Ann" trims to "Ann"; a company Acme then gives "Ann (Acme)". A company
        /// alone gives "Acme", and with no name or company the task's number is returned.
        /// </summary>
        private string GetCallerName(CrmSearchResult searchResult)
        {
            var callerName = (TCX.Configuration.PhoneSystem.Root.GetParameterValue("PHONEBOOK_LAST_FIRST") == "1"
                ? searchResult.LastName + ", " + searchResult.FirstName
                : searchResult.FirstName + " " + searchResult.LastName).Trim().Trim(',').Trim();
            if (!string.IsNullOrEmpty(searchResult.CompanyName))
            {
                callerName = string.IsNullOrEmpty(callerName)
                    ? searchResult.CompanyName
                    : callerName + " (" + searchResult.CompanyName + ")";
            }

            return string.IsNullOrEmpty(callerName)
                ? _processingTask.Number
                : callerName;
        }

        /// <summary>
        /// Copies each CRM field into the entry, treating null as empty. PhoneMobile goes to
        /// PhoneNumber, and mobile2, home, home2, business, business2, email, other, fax business,
        /// fax home and pager go to AddressNumberOrData0 through 9 in that order. Returns true if
        /// any of those fields differed.
        /// </summary>
        private static bool UpdatePbe(PhoneBookEntry entry, CrmSearchResult contact)
        {
            var changed = false;

            if (entry.FirstName != (contact.FirstName ?? ""))
            {
                entry.FirstName = contact.FirstName ?? "";
                changed = true;
            }

            if (entry.LastName != (contact.LastName ?? ""))
            {
                entry.LastName = contact.LastName ?? "";
                changed = true;
            }

            if (entry.ContactImage != (contact.PhotoUrl ?? ""))
            {
                entry.ContactImage = contact.PhotoUrl ?? "";
                changed = true;
            }

            if (entry.CompanyName != (contact.CompanyName ?? ""))
            {
                entry.CompanyName = contact.CompanyName ?? "";
                changed = true;
            }

            if (entry.CrmContactData != (contact.ContactUrl ?? ""))
            {
                entry.CrmContactData = contact.ContactUrl ?? "";
                changed = true;
            }

            if (entry.PhoneNumber != (contact.PhoneMobile ?? ""))
            {
                entry.PhoneNumber = contact.PhoneMobile ?? "";
                changed = true;
            }

            if (entry.AddressNumberOrData0 != (contact.PhoneMobile2 ?? ""))
            {
                entry.AddressNumberOrData0 = contact.PhoneMobile2 ?? "";
                changed = true;
            }

            if (entry.AddressNumberOrData1 != (contact.PhoneHome ?? ""))
            {
                entry.AddressNumberOrData1 = contact.PhoneHome ?? "";
                changed = true;
            }

            if (entry.AddressNumberOrData2 != (contact.PhoneHome2 ?? ""))
            {
                entry.AddressNumberOrData2 = contact.PhoneHome2 ?? "";
                changed = true;
            }

            if (entry.AddressNumberOrData3 != (contact.PhoneBusiness ?? ""))
            {
                entry.AddressNumberOrData3 = contact.PhoneBusiness ?? "";
                changed = true;
            }

            if (entry.AddressNumberOrData4 != (contact.PhoneBusiness2 ?? ""))
            {
                entry.AddressNumberOrData4 = contact.PhoneBusiness2 ?? "";
                changed = true;
            }

            if (entry.AddressNumberOrData5 != (contact.Email ?? ""))
            {
                entry.AddressNumberOrData5 = contact.Email ?? "";
                changed = true;
            }

            if (entry.AddressNumberOrData6 != (contact.PhoneOther ?? ""))
            {
                entry.AddressNumberOrData6 = contact.PhoneOther ?? "";
                changed = true;
            }

            if (entry.AddressNumberOrData7 != (contact.FaxBusiness ?? ""))
            {
                entry.AddressNumberOrData7 = contact.FaxBusiness ?? "";
                changed = true;
            }

            if (entry.AddressNumberOrData8 != (contact.FaxHome ?? ""))
            {
                entry.AddressNumberOrData8 = contact.FaxHome ?? "";
                changed = true;
            }

            if (entry.AddressNumberOrData9 != (contact.Pager ?? ""))
            {
                entry.AddressNumberOrData9 = contact.Pager ?? "";
                changed = true;
            }

            // Tag and Save run on every call, even when nothing changed, so the tag's UTC stamp
            // (yyyyMMddHHmmss) and the raw CRM data are always refreshed. The Tag change alone
            // does not make the method return true.
            entry.Tag = $"[CRM][{DateTime.UtcNow:yyyyMMddHHmmss}][{contact.ContactRawData}]";
            entry.Save();

            Log.Info("CRM: Contact {0} was updated from CRM", entry);
            return changed;
        }

        /// <summary>
        /// Searches the tenant's phonebook for an entry whose CrmContactData equals the ContactUrl
        /// before creating one. A contact already stored but missing from the call's matches is
        /// therefore refreshed rather than duplicated.
        /// </summary>
        private static PhoneBookEntry CreatePbe(CrmSearchResult contact)
        {
            using (var tenant = TCX.Configuration.PhoneSystem.Root.GetTenant())
            {
                var existingEntry = tenant.GetPhoneBookEntries().ExtractFirstOrDefault(x => x.CrmContactData == contact.ContactUrl);
                if (existingEntry != null)
                {
                    UpdatePbe(existingEntry, contact);
                    return existingEntry;
                }

                using (var entry = tenant.CreatePhoneBookEntry())
                {
                    // The field mapping matches UpdatePbe, but values are assigned as they are,
                    // without turning null into empty.
                    entry.PhoneNumber = contact.PhoneMobile;
                    entry.FirstName = contact.FirstName;
                    entry.LastName = contact.LastName;
                    entry.ContactImage = contact.PhotoUrl;
                    entry.CrmContactData = contact.ContactUrl;
                    entry.CompanyName = contact.CompanyName;
                    entry.AddressNumberOrData0 = contact.PhoneMobile2;
                    entry.AddressNumberOrData1 = contact.PhoneHome;
                    entry.AddressNumberOrData2 = contact.PhoneHome2;
                    entry.AddressNumberOrData3 = contact.PhoneBusiness;
                    entry.AddressNumberOrData4 = contact.PhoneBusiness2;
                    entry.AddressNumberOrData5 = contact.Email;
                    entry.AddressNumberOrData6 = contact.PhoneOther;
                    entry.AddressNumberOrData7 = contact.FaxBusiness;
                    entry.AddressNumberOrData8 = contact.FaxHome;
                    entry.AddressNumberOrData9 = contact.Pager;
                    entry.Tag = $"[CRM][{DateTime.UtcNow:yyyyMMddHHmmss}][{contact.ContactRawData}]";
                    entry.Save();
                    Log.Info("CRM: New contact created from CRM: {0}", entry);
                    return entry;
                }
            }
        }
    }
}
