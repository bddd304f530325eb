/*
 * Enumerations shared by the CRM integration for template settings, scenario kinds, request and
 * response formats, phone number options, and call or chat data. Most members carry an EnumMember
 * value equal to their name; a serializer that honors the attribute reads and writes that text, so
 * the text must stay stable even if a member is renamed. Members without explicit numbers take
 * their value from position, so inserting one shifts the numbers of every member after it.
 */
using System.Runtime.Serialization;

namespace CrmIntegration
{
    public enum ContactType
    {
        Company,
        Personal
    }

    /// <summary>
    /// Inside the CrmIntegration namespace this enum hides System.ValueType, so code there that
    /// means the runtime type must qualify it fully.
    /// </summary>
    public enum ValueType
    {
        [EnumMember(Value = "String")]
        String,

        [EnumMember(Value = "Integer")]
        Integer,

        [EnumMember(Value = "Boolean")]
        Boolean
    }

    public enum EditorType
    {
        [EnumMember(Value = "String")]
        String,

        [EnumMember(Value = "Sql")]
        Sql
    }

    /// <summary>
    /// Selects the database kind that is passed to ISQLClientFactory.CreateSQLDatabaseClient.
    /// </summary>
    public enum SQLDatabaseType
    {
        [EnumMember(Value = "MsSQL")]
        MsSQL,

        [EnumMember(Value = "MySQL")]
        MySQL,

        [EnumMember(Value = "PostgreSQL")]
        PostgreSQL
    }

    public enum NoSQLDatabaseType
    {
        [EnumMember(Value = "MongoDB")]
        MongoDB,
    }

    /// <summary>
    /// Filter and Insert mirror the two methods of INoSqlDatabaseClient.
    /// </summary>
    public enum NoSQLDatabaseCommandType
    {
        [EnumMember(Value = "Filter")]
        Filter,

        [EnumMember(Value = "Insert")]
        Insert,
    }

    public enum MatchingType
    {
        [EnumMember(Value = "Any")]
        Any,

        [EnumMember(Value = "Number")]
        Number,

        [EnumMember(Value = "Equals")]
        Equals
    }

    public enum RequestEncodingType
    {
        [EnumMember(Value = "UrlEncoded")]
        UrlEncoded,

        [EnumMember(Value = "Json")]
        Json
    }

    public enum AuthenticationType
    {
        [EnumMember(Value = "No")]
        No,

        [EnumMember(Value = "Basic")]
        Basic,

        [EnumMember(Value = "Scenario")]
        Scenario
    }

    public enum RequestType
    {
        [EnumMember(Value = "Get")]
        Get,

        [EnumMember(Value = "Post")]
        Post,

        [EnumMember(Value = "Put")]
        Put,
    }

    public enum ResponseType
    {
        [EnumMember(Value = "Json")]
        Json,

        [EnumMember(Value = "Xml")]
        Xml,

        [EnumMember(Value = "PlainText")]
        PlainText,
    }

    public enum ParameterType
    {
        [EnumMember(Value = "String")]
        String,

        [EnumMember(Value = "Integer")]
        Integer,

        [EnumMember(Value = "Double")]
        Double,

        [EnumMember(Value = "Boolean")]
        Boolean,

        [EnumMember(Value = "DateTime")]
        DateTime,

        [EnumMember(Value = "Password")]
        Password,

        [EnumMember(Value = "OAuth")]
        OAuth,

        [EnumMember(Value = "List")]
        List,
    }


    public enum ScenarioType
    {
        [EnumMember(Value = "SQLDatabase")]
        SQLDatabase,

        [EnumMember(Value = "NoSQLDatabase")]
        NoSQLDatabase,

        [EnumMember(Value = "REST")]
        REST,
    }

    /// <summary>
    /// The numbers are explicit, so stored or exchanged integers do not depend on declaration
    /// order.
    /// </summary>
    public enum CallType
    {
        Unknown = 0,
        Missed = 1,
        Inbound = 2,
        Outbound = 3,
        Notanswered = 4
    }

    /// <summary>
    /// The explicit values are not contiguous because 4 is unused, so code must not assume every
    /// number from 0 to 5 maps to a member.
    /// </summary>
    public enum ChatParticipantTypes
    {
        LocalExtension = 0,
        RemoteExtension = 1,
        LiveChat = 2,
        ExternalProvider = 3,
        System = 5
    }

    /// <summary>
    /// New outputs belong at the end, after EntityType, so that the positional numbers of existing
    /// members stay the same.
    /// </summary>
    public enum OutputType
    {
        [EnumMember(Value = "Bearer")]
        Bearer,

        [EnumMember(Value = "BearerExpiration")]
        BearerExpiration,

        [EnumMember(Value = "HeaderName")]
        HeaderName,

        [EnumMember(Value = "HeaderValue")]
        HeaderValue,
        
        [EnumMember(Value = "RefreshToken")]
        RefreshToken,
        
        [EnumMember(Value = "Result")]
        Result,

        [EnumMember(Value = "FirstName")]
        FirstName,

        [EnumMember(Value = "LastName")]
        LastName,

        [EnumMember(Value = "Email")]
        Email,

        [EnumMember(Value = "CompanyName")]
        CompanyName,

        [EnumMember(Value = "ContactUrl")]
        ContactUrl,

        [EnumMember(Value = "PhoneMobile")]
        PhoneMobile,

        [EnumMember(Value = "PhoneMobile2")]
        PhoneMobile2,

        [EnumMember(Value = "PhoneHome")]
        PhoneHome,

        [EnumMember(Value = "PhoneHome2")]
        PhoneHome2,

        [EnumMember(Value = "PhoneBusiness")]
        PhoneBusiness,

        [EnumMember(Value = "PhoneBusiness2")]
        PhoneBusiness2,

        [EnumMember(Value = "PhoneOther")]
        PhoneOther,

        [EnumMember(Value = "FaxBusiness")]
        FaxBusiness,

        [EnumMember(Value = "FaxHome")]
        FaxHome,

        [EnumMember(Value = "Pager")]
        Pager,

        [EnumMember(Value = "PhotoUrl")]
        PhotoUrl,

        [EnumMember(Value = "EntityId")]
        EntityId,

        [EnumMember(Value = "EntityType")]
        EntityType,

    }

    /// <summary>
    /// PhoneMatcher.NormalizePhoneNumber handles each value. AsIs keeps the prefix, Off removes a
    /// leading + or 00, Plus turns a leading 00 into +, and Zeros turns a leading + into 00; any
    /// other value throws there.
    /// </summary>
    public enum InternationalPrefix
    {
        [EnumMember(Value = "AsIs")]
        AsIs,

        [EnumMember(Value = "Off")]
        Off,

        [EnumMember(Value = "Plus")]
        Plus,

        [EnumMember(Value = "Zeros")]
        Zeros,

    }

    public enum PhonebookPriorityOptions
    {
        NotQueryIfInPhonebookFound,
        AlwaysQuery
    }

    /// <summary>
    /// EntityTypes and CFDQueryTypes are the first two arguments of
    /// ICrmProcessor.LookupFromCallFlowDesigner.
    /// </summary>
    public enum EntityTypes
    {
        Contacts,
        Leads,
        Accounts,
    }

    public enum CFDQueryTypes
    {
        LookupNumber,
        LookupID,
        LookupFreeQuery
    }

    /// <summary>
    /// Passed to ICrmProcessor.GetContactInfo together with the contact number.
    /// </summary>
    public enum InteractionTypes
    {
        InboundCall,
        OutboundCall,
        Chat,
    }
}
