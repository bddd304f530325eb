namespace CrmIntegration
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Stores CallData information
    /// </summary>
    internal class CallData
    {
        /// <summary>
        /// Adds extension
        /// </summary>
        /// <param name="extension">The extension</param>
        public void AddExtension(string extension)
        {
            // Guarded together with RemoveExtension because event handlers for one call can run on
            // different threads; duplicates are ignored, so the list holds each extension once, in
            // first-seen order.
            lock (this)
            {
                if (!_extensionList.Contains(extension))
                    _extensionList.Add(extension);
            }
        }

        /// <summary>
        /// Removes extension
        /// </summary>
        /// <param name="extension">The extension</param>
        public void RemoveExtension(string extension)
        {
            lock (this)
            {
                // When the last listed extension leaves before any extension connected, that
                // extension is kept in _extension so Extension still names who last handled an
                // unanswered call.
                _extensionList.Remove(extension);
                if (_extensionList.Count == 0 && !_isConnectedToExtension)
                    _extension = extension;
            }
        }

        /// <summary>
        /// Set connected to extension
        /// </summary>
        /// <param name="extension">The extension</param>
        public void SetConnectedToExtension(string extension)
        {
            // Once set, this flag stops RemoveExtension from overwriting _extension and stops
            // QueueExtension from taking precedence in Extension. It is never reset.
            lock (this)
            {
                _isConnectedToExtension = true;
                _extension = extension;
            }
        }

        /// <summary>
        /// Get or sets call type
        /// </summary>
        public CallType CallType { get; set; }

        /// <summary>
        /// Gets or sets when the call started
        /// </summary>
        public DateTime StartDt { get; set; }

        /// <summary>
        /// Gets or sets when the call was answered
        /// </summary>
        public DateTime EstablishedDt { get; set; }

        /// <summary>
        /// Gets or sets when the call ended
        /// </summary>
        public DateTime EndDt { get; set; }

        /// <summary>
        /// Gets or sets the phone number
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Gets the extension
        /// </summary>
        public string Extension
        {
            // Precedence: a queue or ring group wins while no extension has connected, then the
            // remembered extension, then the most recently added extension still listed, else an
            // empty string.
            get
            {
                if (!_isConnectedToExtension && !string.IsNullOrEmpty(QueueExtension))
                    return QueueExtension;

                if (!string.IsNullOrEmpty(_extension))
                    return _extension;

                // Read under the lock that AddExtension and RemoveExtension take.
                lock (this)
                {
                    if (_extensionList.Count > 0)
                        return _extensionList[_extensionList.Count - 1];
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the queue extension
        /// </summary>
        public string QueueExtension { get; set; }

        /// <summary>
        /// Gets or sets the contact name
        /// </summary>
        public string ContactName { get; set; }

        /// <summary>
        /// Gets or sets the contact raw data
        /// </summary>
        public string ContactRawData { get; set; }

        /// <summary>
        /// Extension
        /// </summary>
        private string _extension = string.Empty;

        /// <summary>
        /// List of extensions
        /// </summary>
        private List<string> _extensionList = new List<string>();

        /// <summary>
        /// True when call connected to extension
        /// </summary>
        private bool _isConnectedToExtension = false;
    }
}
