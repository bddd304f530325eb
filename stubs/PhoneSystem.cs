// Stand-in for the phone system that hosts the product (its configuration object model): an
// in-memory root that keeps system parameters, directory numbers, live connections and the phone
// book, and tells its listeners of each change. Only the members that the product calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TCX.Configuration
{
    public interface IPhoneSystem
    {
        event EventHandler<NotificationEventArgs> Updated;
        event EventHandler<NotificationEventArgs> Deleted;

        /// <summary>
        /// Null when the parameter is not set.
        /// </summary>
        string GetParameterValue(string name);
        IEnumerable<Parameter> GetParameters();
        void SetParameter(string name, string value);
        bool DeleteParameter(string name, object sender);
    }

    public class PhoneSystem : IPhoneSystem
    {
        private readonly object _sync = new object();
        private readonly Dictionary<string, Parameter> _parameters = new Dictionary<string, Parameter>();
        private readonly List<object> _objects = new List<object>();
        private readonly Tenant _tenant;

        public PhoneSystem()
        {
            _tenant = new Tenant(this);
        }

        /// <summary>
        /// The connected root; the host sets it before the services are built.
        /// </summary>
        public static PhoneSystem Root { get; set; }

        public event EventHandler<NotificationEventArgs> Inserted;
        public event EventHandler<NotificationEventArgs> Updated;
        public event EventHandler<NotificationEventArgs> Deleted;

        public string GetParameterValue(string name)
        {
            lock (_sync)
                return _parameters.TryGetValue(name, out var parameter) ? parameter.Value : null;
        }

        public IEnumerable<Parameter> GetParameters()
        {
            lock (_sync)
                return _parameters.Values.ToList();
        }

        /// <summary>
        /// Adds or replaces the parameter; either way listeners get Updated.
        /// </summary>
        public void SetParameter(string name, string value)
        {
            var parameter = new Parameter(name, value);
            lock (_sync)
                _parameters[name] = parameter;
            Updated?.Invoke(this, new NotificationEventArgs(parameter));
        }

        /// <summary>
        /// Listeners get Deleted with the removed parameter, from sender, or from the root when
        /// sender is null. False when the parameter was not set.
        /// </summary>
        public bool DeleteParameter(string name, object sender)
        {
            Parameter parameter;
            lock (_sync)
            {
                if (!_parameters.TryGetValue(name, out parameter))
                    return false;
                _parameters.Remove(name);
            }
            Deleted?.Invoke(sender ?? this, new NotificationEventArgs(parameter));
            return true;
        }

        /// <summary>
        /// The host's side: stores a directory number, connection or phone book entry, and tells
        /// the listeners of Inserted when it is new, else of Updated.
        /// </summary>
        public void Save(object confObject)
        {
            bool isNew;
            lock (_sync)
            {
                isNew = !_objects.Contains(confObject);
                if (isNew)
                    _objects.Add(confObject);
            }
            (isNew ? Inserted : Updated)?.Invoke(this, new NotificationEventArgs(confObject));
        }

        /// <summary>
        /// The host's side: removes a stored object and tells the listeners of Deleted.
        /// </summary>
        public void Delete(object confObject)
        {
            lock (_sync)
            {
                if (!_objects.Remove(confObject))
                    return;
            }
            Deleted?.Invoke(this, new NotificationEventArgs(confObject));
        }

        internal List<T> GetAll<T>()
        {
            lock (_sync)
                return _objects.OfType<T>().ToList();
        }

        public Tenant GetTenant() => _tenant;

        public IEnumerable<ExternalLine> GetExternalLines() => GetAll<ExternalLine>();

        public DN GetDNByNumber(string number) => GetAll<DN>().FirstOrDefault(dn => dn.Number == number);

        /// <summary>
        /// An object's id is its hash code.
        /// </summary>
        public T GetByID<T>(int id) where T : class => GetAll<T>().FirstOrDefault(x => x.GetHashCode() == id);

        /// <summary>
        /// Adds the values to the connection's attached data, then saves the connection.
        /// </summary>
        public void AttachConnectionData(ActiveConnection connection, Dictionary<string, string> data)
        {
            lock (_sync)
            {
                foreach (var pair in data)
                    connection.AttachedData[pair.Key] = pair.Value;
            }
            Save(connection);
        }
    }

    public class NotificationEventArgs : EventArgs
    {
        public NotificationEventArgs(object confObject)
        {
            ConfObject = confObject;
            EntityName = confObject.GetType().Name.ToUpperInvariant();
        }

        public object ConfObject { get; }

        /// <summary>
        /// The object's type name in capitals, e.g. "PARAMETER".
        /// </summary>
        public string EntityName { get; }
    }

    public class Parameter
    {
        public Parameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }
}
