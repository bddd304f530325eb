// Stand-in for the objects of the phone system's configuration object model that the product
// reads: the tenant with its phone book, directory numbers (extensions, external lines, queues and
// the other kinds) and live connections with the data attached to them. Kept by PhoneSystem.cs.
using System;
using System.Collections.Generic;

namespace TCX.Configuration
{
    public class Tenant : IDisposable
    {
        private readonly PhoneSystem _phoneSystem;

        internal Tenant(PhoneSystem phoneSystem)
        {
            _phoneSystem = phoneSystem;
        }

        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Null when the property is not set.
        /// </summary>
        public string GetPropertyValue(string name) => Properties.TryGetValue(name, out var value) ? value : null;

        public IEnumerable<PhoneBookEntry> GetPhoneBookEntries() => _phoneSystem.GetAll<PhoneBookEntry>();

        /// <summary>
        /// The entry joins the phone book when it is saved.
        /// </summary>
        public PhoneBookEntry CreatePhoneBookEntry() => new PhoneBookEntry(_phoneSystem);

        public void Dispose()
        {
        }
    }

    public class PhoneBookEntry : IDisposable
    {
        private readonly PhoneSystem _phoneSystem;

        internal PhoneBookEntry(PhoneSystem phoneSystem)
        {
            _phoneSystem = phoneSystem;
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string PhoneNumber { get; set; }
        public string ContactImage { get; set; }
        public string CrmContactData { get; set; }
        public string Tag { get; set; }
        public string AddressNumberOrData0 { get; set; }
        public string AddressNumberOrData1 { get; set; }
        public string AddressNumberOrData2 { get; set; }
        public string AddressNumberOrData3 { get; set; }
        public string AddressNumberOrData4 { get; set; }
        public string AddressNumberOrData5 { get; set; }
        public string AddressNumberOrData6 { get; set; }
        public string AddressNumberOrData7 { get; set; }
        public string AddressNumberOrData8 { get; set; }
        public string AddressNumberOrData9 { get; set; }

        /// <summary>
        /// Entries made from a CRM lookup carry a Tag that starts with "[CRM]".
        /// </summary>
        public bool IsCrmEntry() => Tag != null && Tag.StartsWith("[CRM]");

        public void Save() => _phoneSystem.Save(this);

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A directory number; its kind is its type.
    /// </summary>
    public abstract class DN : IDisposable
    {
        public string Number { get; set; }

        public void Dispose()
        {
        }
    }

    public class Extension : DN
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string EmailAddress { get; set; }
    }

    public class ExternalLine : DN
    {
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Null when the property is not set.
        /// </summary>
        public string GetPropertyValue(string name) => Properties.TryGetValue(name, out var value) ? value : null;
    }

    public class Queue : DN
    {
    }

    public class RingGroup : DN
    {
    }

    public class ConferencePlaceExtension : DN
    {
    }

    public class FaxExtension : DN
    {
    }

    public class IVR : DN
    {
    }

    public class ParkExtension : DN
    {
    }

    public class SpecialMenu : DN
    {
    }

    public class RoutePoint : DN
    {
    }

    public enum ConnectionStatus
    {
        Dialing,
        Ringing,
        Connected
    }

    /// <summary>
    /// One leg of a live call: the connection of DN, in the call CallID, to its other party.
    /// </summary>
    public class ActiveConnection
    {
        public int ID { get; set; }
        public int CallID { get; set; }
        public int CallConnectionID { get; set; }
        public DN DN { get; set; }
        public DN InternalParty { get; set; }
        public DN OriginatedBy { get; set; }
        public ConnectionStatus Status { get; set; }
        public bool IsInbound { get; set; }
        public string ExternalParty { get; set; }
        public Dictionary<string, string> AttachedData { get; } = new Dictionary<string, string>();

        /// <summary>
        /// The attached value, or "" when none is attached.
        /// </summary>
        public string this[string name] => AttachedData.TryGetValue(name, out var value) ? value : "";
    }
}
