namespace ObjectModelUtils
{
    /// <summary>
    /// Standard profile names
    /// </summary>
    public static class ProfileNames
    {
        /// <summary>
        /// Default Available Presence Profile
        /// </summary>
        public const string AvailableProfile = "Available";
        /// <summary>
        /// Default Away Presence Profile
        /// </summary>
        public const string AwayProfile = "Away";
        /// <summary>
        /// Default Do Not Disturb Presence Profile
        /// </summary>
        public const string DNDProfile = "Out of office";
        /// <summary>
        /// Default Other 1 Presence Profile
        /// </summary>
        public const string Custom1Profile = "Custom 1";
        /// <summary>
        /// Default Other 2 Presence Profile
        /// </summary>
        public const string Custom2Profile = "Custom 2";
        /// <summary>
        /// Default Exception Presence Profile
        /// </summary>
        public const string ExceptionProfile = "Exceptions";
        /// <summary>
        /// Default Custom Hours Presence Profile
        /// </summary>
        public const string CustomHours = "CustomHours";
    }
}
