/*
 * Defines one catalogue of named settings as static readonly ParameterObj fields, and holds no
 * logic of its own. Each field is built from three arguments: a key string, a readable
 * description, and a value. Where a description states a default, the value matches it, as with
 * MLSRVTLS, KEEPALIVE_TIME_UDP and CONFPINLENGTH. Callers can name a setting through a field
 * instead of repeating its literal key. The class has only field initializers, so its type
 * initializer creates every instance in declaration order before any field is first read. The
 * third argument is sometimes an int literal and sometimes a string literal, so its runtime type
 * differs from entry to entry.
 */
namespace GenericUtilsNet
{
    
  /// <summary>
  /// A static class cannot be instantiated or derived from, so each field holds one shared
  /// ParameterObj for the whole process. The readonly modifier stops the field from being
  /// reassigned; it does not by itself stop changes inside the referenced object.
  /// </summary>
  public static class ParameterDefinitions
  {
    /// <summary>
    /// Every entry follows the same argument order: key, description, third value. The key string,
    /// not the C# field name, identifies the setting. Field names and keys often differ, as
    /// OperatorExt does from OPERATOR, so search by key when tracing a setting elsewhere.
    /// </summary>
    public static readonly ParameterObj OperatorExt = new ParameterObj("OPERATOR", "Operator extension number", string.Empty);
    /// <summary>
    /// The flag value here is the int 0, while MLSRVTLS and ICS_PUT_ATTENDEE pass the string "0".
    /// In C# an int 0 and a string "0" are different types and are not equal under object.Equals,
    /// so code comparing these values must know which form each entry uses.
    /// </summary>
    public static readonly ParameterObj EnableChatLogs = new ParameterObj("ENABLE_CHAT_LOGS", "Enable chat logs", 0);
    public static readonly ParameterObj SipPort = new ParameterObj("SIPPORT", "Sip Port", 5060);
    public static readonly ParameterObj MailServerType = new ParameterObj("MAIL_SERVER_TYPE", "Mail server type (Custom, BRIVOLIA, Google, Outlook,...)", string.Empty);
    public static readonly ParameterObj MailServer = new ParameterObj("MLSRVADDR", "SMTP server address", string.Empty);
    /// <summary>
    /// The SMTP port is passed as string.Empty, while SipPort passes the int 5060 and STUNSRV3PORT
    /// passes the string "3478". Port-like entries therefore do not share one value type, and each
    /// must be read according to its own literal.
    /// </summary>
    public static readonly ParameterObj MailPort = new ParameterObj("MLSRVPORT", "SMTP server port", string.Empty);
    public static readonly ParameterObj ReplyAddr = new ParameterObj("MLFROMADDR", "Senders e-mail address for notifications", string.Empty);
    public static readonly ParameterObj MailSvUser = new ParameterObj("MLSRVUSER", "Username for accessing SMTP server", string.Empty);
    public static readonly ParameterObj MailSvPass = new ParameterObj("MLSRVPASSWORD", "Password for accessing SMTP server", string.Empty);
    /// <summary>
    /// The description states the accepted values 0 (off) and 1 (on) and a default of 0. The third
    /// argument matches that default but is the string "0", not the int 0.
    /// </summary>
    public static readonly ParameterObj MailSrvTls = new ParameterObj("MLSRVTLS", "Enables SSL/TLS to send email notifications. Available values are 0 OFF and 1 ON. Default value is 0. Values 0 = OFF(unchecked) 1 = ON (Checked)", "0");
    public static readonly ParameterObj NotiFyUserWhenExtAdd = new ParameterObj("EXTCRNOTIFY", "Notify the User when Extension is Added", string.Empty);
    /// <summary>
    /// NOTIFY_SERVICES_DOWN is one of the few entries whose third value is a non-zero flag, given
    /// here as the string "1".
    /// </summary>
    public static readonly ParameterObj NotifyServicesDown = new ParameterObj("NOTIFY_SERVICES_DOWN", "Send email to admin in case some services stopped", "1");
    public static readonly ParameterObj IcsPutAttendee = new ParameterObj("ICS_PUT_ATTENDEE", "Put ICS Attendee", "0");
    public static readonly ParameterObj StunServer = new ParameterObj("STUNSRV", "Default STUN server address/port", "stun.pbxvendor.example");
    public static readonly ParameterObj SecondStunServer = new ParameterObj("STUNSRV2", "Default second STUN server address/port", "stun2.pbxvendor.example");
    public static readonly ParameterObj ThirdStunServer = new ParameterObj("STUNSRV3", "Default third STUN server address/port", "stun3.pbxvendor.example");
    /// <summary>
    /// Of the three STUN port entries, only STUNSRV3PORT receives a non-empty third value, "3478".
    /// STUNSRVPORT and STUNSRV2PORT receive string.Empty.
    /// </summary>
    public static readonly ParameterObj StunPort = new ParameterObj("STUNSRVPORT", "Default STUN server port", string.Empty);
    public static readonly ParameterObj SecondStunPort = new ParameterObj("STUNSRV2PORT", "Default second STUN server port", string.Empty);
    public static readonly ParameterObj ThirdStunPort = new ParameterObj("STUNSRV3PORT", "Default third STUN server port", "3478");
    /// <summary>
    /// The two descriptions use different units: STUNTOUT is in milliseconds and STUNTCHECK on the
    /// next line is in seconds. The same number therefore means a span 1000 times longer for the
    /// recheck than for the timeout; 5 is 5 ms for one and 5 s for the other.
    /// </summary>
    public static readonly ParameterObj StunTimeout = new ParameterObj("STUNTOUT", "Timeout time for STUN response, ms", string.Empty);
    public static readonly ParameterObj StunCheck = new ParameterObj("STUNTCHECK", "Recheck external IP every, sec", string.Empty);
    /// <summary>
    /// The temporary STUN keys are formed by appending TMP to the matching server key: STUNSRV
    /// becomes STUNSRVTMP, STUNSRV2 becomes STUNSRV2TMP, and STUNSRV3 becomes STUNSRV3TMP. This
    /// keeps each temporary address separate from its default counterpart.
    /// </summary>
    public static readonly ParameterObj TMPStunServer = new ParameterObj("STUNSRVTMP", "Default Temporary STUN server address/port", string.Empty);
    public static readonly ParameterObj TMPSecondStunServer = new ParameterObj("STUNSRV2TMP", "Default Temporary second STUN server address/port", string.Empty);
    public static readonly ParameterObj TMPThirdStunServer = new ParameterObj("STUNSRV3TMP", "Default Temporary third STUN server address/port", string.Empty);
    public static readonly ParameterObj StunDisabled = new ParameterObj("STUNDISABLED", "Flag used to inform PBX about the Stun disabled status", string.Empty);
    public static readonly ParameterObj WebMeetingZone = new ParameterObj("WEBMEETING_ZONE", "WebMeeting zone according to country", string.Empty);
    public static readonly ParameterObj AllowExtSip = new ParameterObj("ALLOWOUTBOUNDSIP", "Allow calls to external SIP URIs", string.Empty);
    public static readonly ParameterObj SipDomain = new ParameterObj("SIPDOMAIN", "Sip Domain name", string.Empty);
    public static readonly ParameterObj IntPrefix = new ParameterObj("INTERNATIONALPREFIX", "International Prefix", string.Empty);
    public static readonly ParameterObj NatPrefix = new ParameterObj("NATIONALPREFIX", "National prefix", string.Empty);
    /// <summary>
    /// The key "LogLevel" is written in mixed case, unlike most keys in this class. It is distinct
    /// from SYSTEMLOGGINGLEVEL further down, so keep the exact spelling when referring to it.
    /// </summary>
    public static readonly ParameterObj LoggingLevel = new ParameterObj("LogLevel", "Allows you to decide the amount of detail to report into the log files", string.Empty);
    public static readonly ParameterObj IvrPromptPath = new ParameterObj("IVRPROMPTPATH", "Path for the ivr prompt file", string.Empty);
    /// <summary>
    /// The field is named for an index, but its key is COUNTRYCODE. Its third argument, -1, is the
    /// only negative value passed anywhere in the class.
    /// </summary>
    public static readonly ParameterObj CountryIndex = new ParameterObj("COUNTRYCODE", "Country index for e164 Number processing", -1);
    public static readonly ParameterObj CountryNameIndex = new ParameterObj("COUNTRYINDEXNAME", "Country name for the country index", string.Empty);
    /// <summary>
    /// REMOVECOUNTRYCODE and REMOVEAREACODE each pair with a value entry, COUNTRYCODE and AREACODE
    /// respectively. The remove toggles take the int 0, while AREACODE itself takes string.Empty.
    /// </summary>
    public static readonly ParameterObj RemoveCountryCode = new ParameterObj("REMOVECOUNTRYCODE", "Remove if same Country", 0);
    public static readonly ParameterObj AreaCode = new ParameterObj("AREACODE", "Area Code", string.Empty);
    public static readonly ParameterObj RemoveAreaCode = new ParameterObj("REMOVEAREACODE", "Remove if same Area Code", 0);
    public static readonly ParameterObj Prefix = new ParameterObj("PREFIX", "Add Prefix", string.Empty);
    public static readonly ParameterObj AllowNonSequentialPorts = new ParameterObj("MSALLOWNONSEQUENTIALPORTS", "Allow non-sequental RTP port", 0);
    /// <summary>
    /// Music on hold has ten file slots: the unsuffixed MUSICONHOLDFILE key plus MUSICONHOLDFILE1
    /// through MUSICONHOLDFILE9. All ten start as string.Empty, and only the numeric suffix
    /// distinguishes them.
    /// </summary>
    public static readonly ParameterObj MusicOnHoldFile = new ParameterObj("MUSICONHOLDFILE", "Music file for music on hold", string.Empty);
    public static readonly ParameterObj MusicOnHoldFile1 = new ParameterObj("MUSICONHOLDFILE1", "Music file 1 for music on hold", string.Empty);
    public static readonly ParameterObj MusicOnHoldFile2 = new ParameterObj("MUSICONHOLDFILE2", "Music file 2 for music on hold", string.Empty);
    public static readonly ParameterObj MusicOnHoldFile3 = new ParameterObj("MUSICONHOLDFILE3", "Music file 3 for music on hold", string.Empty);
    public static readonly ParameterObj MusicOnHoldFile4 = new ParameterObj("MUSICONHOLDFILE4", "Music file 4 for music on hold", string.Empty);
    public static readonly ParameterObj MusicOnHoldFile5 = new ParameterObj("MUSICONHOLDFILE5", "Music file 5 for music on hold", string.Empty);
    public static readonly ParameterObj MusicOnHoldFile6 = new ParameterObj("MUSICONHOLDFILE6", "Music file 6 for music on hold", string.Empty);
    public static readonly ParameterObj MusicOnHoldFile7 = new ParameterObj("MUSICONHOLDFILE7", "Music file 7 for music on hold", string.Empty);
    public static readonly ParameterObj MusicOnHoldFile8 = new ParameterObj("MUSICONHOLDFILE8", "Music file 8 for music on hold", string.Empty);
    public static readonly ParameterObj MusicOnHoldFile9 = new ParameterObj("MUSICONHOLDFILE9", "Music file 9 for music on hold", string.Empty);
    /// <summary>
    /// MUSICONHOLDBEHAVIOUR and RANDOMMUSICPERCALL are int 0 entries alongside the ten file keys.
    /// The conference source (CONFPLACE_MOH_SOURCE) and the parking source (PARK_MOH_SOURCE) are
    /// kept as separate keys further down.
    /// </summary>
    public static readonly ParameterObj MusicOnHoldBehaviour = new ParameterObj("MUSICONHOLDBEHAVIOUR", "Control behaviour for music on hold", 0);
    public static readonly ParameterObj RandomMusicPerCall = new ParameterObj("RANDOMMUSICPERCALL", "Randomize music on hold per call", 0);
    public static readonly ParameterObj ShowExtWeakPass = new ParameterObj("SHOWEXTWEAKPASS", "Show extensions which have weak password", string.Empty);
    /// <summary>
    /// The key here is the bare word "Password", in mixed case. It differs from the mail, web
    /// server and backup password keys, which all carry their own prefixes.
    /// </summary>
    public static readonly ParameterObj TunnelPwd = new ParameterObj("Password", "Password for tunnel", string.Empty);
    /// <summary>
    /// Dial codes are string literals, so their leading stars are kept and no numeric parsing is
    /// involved. The pickup default "*20*" ends in a star, and the billing default is just "**".
    /// </summary>
    public static readonly ParameterObj DialCodePark = new ParameterObj("PARK", "Park dial code", "*0");
    public static readonly ParameterObj DialCodeUnpark = new ParameterObj("UNPARK", "Unpark dial code", "*1");
    public static readonly ParameterObj DialCodePickup = new ParameterObj("PICKUP", "Pickup dial code", "*20*");
    public static readonly ParameterObj DialCodeProfileStatus = new ParameterObj("DIALCODEPROFILE", "Change Profile Status", "*3");
    public static readonly ParameterObj DialCodeVMail = new ParameterObj("VMAIL", "VMail dial code", "*4");
    /// <summary>
    /// The defaults from "*60" to "*63" here, plus "*64" for out of office below, form a contiguous
    /// run of presence and queue login codes.
    /// </summary>
    public static readonly ParameterObj DialCodeSetAvailable = new ParameterObj("SETAVAILABLE", "SetAvailable dial code", "*60");
    public static readonly ParameterObj DialCodeSetAway = new ParameterObj("SETAWAY", "SetAway dial code", "*61");
    public static readonly ParameterObj DialCodeLoggedInQueue = new ParameterObj("LOGGEDINQUEUE", "LoggedInQueue dial code", "*62");
    public static readonly ParameterObj DialCodeLoggedOutQueue = new ParameterObj("LOGGEDOUTQUEUE", "LoggedOutQueue dial code", "*63");
    public static readonly ParameterObj DialCodeIntercom = new ParameterObj("INTERCOM", "Intercom dial code", "*9");
    public static readonly ParameterObj DialCodeBillingCode = new ParameterObj("BILLINGCODE", "BillingCode dial code", "**");
    public static readonly ParameterObj DialCodeOutOffice = new ParameterObj("DIALCODEOUTOFFICE", "Out of Office dial code", "*64");
    public static readonly ParameterObj DialCodeHideCallerID = new ParameterObj("HIDECALLERID", "Block Outbound Caller ID", "*5");
    public static readonly ParameterObj DialCodeHotelAccess = new ParameterObj("HOTELACCESSCODE", "The dial codes used to dial the maid and minibar codes", string.Empty);
    /// <summary>
    /// The admin credential fields are keyed WEBSERVERUSER and WEBSERVERPASS, not by names matching
    /// AdminID and AdminPass. Both start as string.Empty.
    /// </summary>
    public static readonly ParameterObj AdminID = new ParameterObj("WEBSERVERUSER", "The admin ID", string.Empty);
    public static readonly ParameterObj AdminPass = new ParameterObj("WEBSERVERPASS", "The admin pass", string.Empty);
    public static readonly ParameterObj CurrPromptName = new ParameterObj("ACPRMSET", "The name of currently active prompts set", string.Empty);
    public static readonly ParameterObj PromptDateTime = new ParameterObj("PRMUPDTM", "Time of the last changing within the prompts settings", string.Empty);
    /// <summary>
    /// The extension number length is passed as string.Empty, while the conference pin length below
    /// passes the int 6. Length settings therefore differ in value type as well.
    /// </summary>
    public static readonly ParameterObj ExtNoLength = new ParameterObj("ENL", "Extension number length", string.Empty);
    public static readonly ParameterObj AppCIDQueue = new ParameterObj("APPENDCIDQUEUE", "Adds the queue name to the inbound caller ID so that users can identify on which queue a user called", string.Empty);
    public static readonly ParameterObj AllFWToExtFrmGrp = new ParameterObj("ALLOWFWDTOEXTFROMGRP", "Allows members of ring groups and queue to forward all calls to external numbers. Requires that the gateway must be able to and configured to accept a call ONLY when the calle has answered the call", string.Empty);
    /// <summary>
    /// The verbatim text of this description contains a carriage return, a line feed and the source
    /// indentation spaces between "is" and "used". Any display of it shows that break and padding
    /// exactly as written.
    /// </summary>
    public static readonly ParameterObj EnKeepAlive = new ParameterObj("KEEPALIVEENABLED", ("Allow BRIVOLIA to send keep alives to a VoIP provider and is\r\n                                                                        used in situations were static port mappings are not possible."), 0);
    /// <summary>
    /// The description states a default of 30 seconds, and the third argument is the int 30, which
    /// matches it.
    /// </summary>
    public static readonly ParameterObj KeepAliveInterval = new ParameterObj("KEEPALIVE_TIME_UDP", "Controls interval in seconds that keepalives will be sent. Useful to keep firewall port mappings open. Default is 30 seconds.", 30);
    public static readonly ParameterObj AllowSourceAsOutbound = new ParameterObj("ALLOWSOURCEASOUTBOUND", "Send Media to IP and port of REGISTER", "0");
    /// <summary>
    /// The MS and CM variants of the external address and interface keys share identical
    /// descriptions. Only the key prefix (MSEXTERNAL versus CMEXTERNAL) tells them apart.
    /// </summary>
    public static readonly ParameterObj MsExtAddress = new ParameterObj("MSEXTERNALADDRESS", "Public IP to specify in Contact and SDP for external entities", string.Empty);
    public static readonly ParameterObj CMExtAddress = new ParameterObj("CMEXTERNALADDRESS", "Public IP to specify in Contact and SDP for external entities", string.Empty);
    public static readonly ParameterObj MsExtInterface = new ParameterObj("MSEXTERNALINTERFACE", "Network card to use to communicate with external entities.", string.Empty);
    public static readonly ParameterObj CMExtInterface = new ParameterObj("CMEXTERNALINTERFACE", "Network card to use to communicate with external entities.", string.Empty);
    public static readonly ParameterObj BlinfExp = new ParameterObj("MS_BLINDEXTPORTS", "Flag used to inform PBX about the Stun disabled status", string.Empty);
    /// <summary>
    /// Several entries whose descriptions name a path, host, address or identifier pass the int 0
    /// rather than a string. Examples are CALLRECORDSROOT, FAXSERVERHOST, MOBILENUMBER, LDAPGUUID
    /// and QUEUE_MANAGER_EMAIL. The value type therefore cannot be inferred from the description
    /// text.
    /// </summary>
    public static readonly ParameterObj CDREnable = new ParameterObj("CDRENABLE", "Specify the type of cdr output type", 0);
    public static readonly ParameterObj CallHistInt = new ParameterObj("CALLHISTITERIVL", "Specify the call history interval", 0);
    public static readonly ParameterObj PrependApp = new ParameterObj("PREPENDNAMETOCID", "Set prepend append", 0);
    public static readonly ParameterObj RecPath = new ParameterObj("CALLRECORDSROOT", "Specify the path to the recordings root directory", 0);
    public static readonly ParameterObj FaxServHost = new ParameterObj("FAXSERVERHOST", "Specify the fax server host", 0);
    public static readonly ParameterObj ShowPassw = new ParameterObj("SHOWPASSW", "Specify if the extension password should be shown", 0);
    public static readonly ParameterObj SwitchSRTP = new ParameterObj("SWITCHSRTP", "Switch on/off SRTP stream", 0);
    public static readonly ParameterObj BusyPrompt = new ParameterObj("BUSYPROMPT", "Play Busy prompt when extension is busy", 0);
    public static readonly ParameterObj EnOutCallsVM = new ParameterObj("VMDIALOUTENABLED", "Enable Outgoing calls in Voicemail Menu", 0);
    public static readonly ParameterObj SP = new ParameterObj("SP_BRIVOLIA", "The installed update version.", 0);
    /// <summary>
    /// The string " SP. " keeps its leading and trailing spaces exactly as written. Concatenating
    /// it with other text inserts those spaces.
    /// </summary>
    public static readonly ParameterObj SPVersionDescr = new ParameterObj("SP_VERSDESC", "The installed update version description.", " SP. ");
    public static readonly ParameterObj SPSvn = new ParameterObj("SPSVN_VERS", "The installed update major version", 0);
    public static readonly ParameterObj PhoneDevicesVers = new ParameterObj("PHONEDEVICESVERSION", "The phone devices version", 0);
    public static readonly ParameterObj ExtTurnOffMyPhone = new ParameterObj("TURNOFFMYPHONE", "Specifies that the extension does not have acces to MyPhone", 0);
    public static readonly ParameterObj MobileNumber = new ParameterObj("MOBILENUMBER", "The mobile number specified for extension", 0);
    public static readonly ParameterObj LdapID = new ParameterObj("LDAPGUUID", "Represents the unique identifier that identifies and ldap entry in the active directory", 0);
    public static readonly ParameterObj ConferenceExtPin = new ParameterObj("CONFERENCEEXTPIN", "The conference extension pin", 0);
    public static readonly ParameterObj EnableConferencePin = new ParameterObj("ENABLECONFERENCEPIN", "Enable the Conference Extension Password Pin", 0);
    public static readonly ParameterObj MusicOnHoldConference = new ParameterObj("CONFPLACE_MOH_SOURCE", "Music file to be played to conference participants waiting in a conference", string.Empty);
    /// <summary>
    /// The \' escape inside a regular C# string literal is simply an apostrophe. The resulting text
    /// is identical to writing the quote unescaped.
    /// </summary>
    public static readonly ParameterObj ConfMainNumber = new ParameterObj("CONFERENCEMAINNUMBER", "The company\'s main conference telephone number. This number will be automatically populated to BRIVOLIA MyPhone Users when they will schedule a conference call.", string.Empty);
    public static readonly ParameterObj FaxOverEmailGateway = new ParameterObj("FAXOVEREMAILGATEWAY", "The brivolia fax extension", 0);
    /// <summary>
    /// Despite the field name PickupAnyExt, both the key LIMIT_PICKUP_TO_GROUP and the description
    /// describe restricting pickup to group members. PICKUP_ANY further down is a separate entry
    /// with the opposite sense.
    /// </summary>
    public static readonly ParameterObj PickupAnyExt = new ParameterObj("LIMIT_PICKUP_TO_GROUP", "Only extensions from group can pickup the call.", 0);
    public static readonly ParameterObj DisableOutbInOutHours = new ParameterObj("DISABLE_OUTBOUND_IN_OOH", "Automatically disable Outbound calls on all Ports outside Office hours", 0);
    public static readonly ParameterObj HideForwardingRulesTab = new ParameterObj("HIDEFORWARDRULESTAB", "Hide extension forwarding rules tab in brivolia My Phone", 0);
    public static readonly ParameterObj ExternalAgentNumber = new ParameterObj("EXTERNALAGENT_NUMBER", "External Agent Number", string.Empty);
    public static readonly ParameterObj EmailOnMissedCall = new ParameterObj("EMAILMISSEDCALL", "Send email on missed call to this extension", string.Empty);
    public static readonly ParameterObj AccessToReporter = new ParameterObj("REPORTER_ACCESS", "Specifies if the extension has access to the BRIVOLIA Web Reporter", string.Empty);
    public static readonly ParameterObj AccessToPhoneSystem = new ParameterObj("PHONESYSUSER_ACCESS", "Specifies if the extension has access to the BRIVOLIA Phone System", 0);
    public static readonly ParameterObj AccessToWallboard = new ParameterObj("WALLBOARD_ACCESS", "Specifies if the extension has access to the BRIVOLIA Wallboard", string.Empty);
    public static readonly ParameterObj AccessToHotel = new ParameterObj("HOTELMODULE_ACCESS", "Specifies if the extension has access to the BRIVOLIA Hotel Module", string.Empty);
    /// <summary>
    /// The see and delete recording rights are two independent int 0 entries, so granting one does
    /// not set the other.
    /// </summary>
    public static readonly ParameterObj CanSeeRecInMyPhone = new ParameterObj("SEERECORDING", "The \'see\' recording rights for corresponding extension", 0);
    public static readonly ParameterObj CanDeleteRecInMyPhone = new ParameterObj("DELETERECORDING", "The \'delete\' recording rights for corresponding extension", 0);
    public static readonly ParameterObj PbxIP = new ParameterObj("PBXIP", "Pbx ip for BRIVOLIA Phone provisioning", 0);
    public static readonly ParameterObj DefLocalPbxIp = new ParameterObj("DEFAULTLOCALIP", "The default local IP of the PBX", string.Empty);
    /// <summary>
    /// IPV6_BINDING is among the few entries whose third value is the int 1.
    /// NOTIFY_NEW_UPDATES_AVAILABLE is another.
    /// </summary>
    public static readonly ParameterObj IPv6BindingEnabled = new ParameterObj("IPV6_BINDING", "Automatically Bind to IPv6 Adapters if present", 1);
    /// <summary>
    /// The three registration timestamps (sent, OK and failed) are separate keys, each starting at
    /// the int 0.
    /// </summary>
    public static readonly ParameterObj RegisterSentTime = new ParameterObj("REGISTER_SENT_TIME", "last time the registration request has been (forcibly) sent", 0);
    public static readonly ParameterObj RegisterOKTime = new ParameterObj("REGISTER_OK_TIME", "last time the registration has been confirme", 0);
    public static readonly ParameterObj RegisterFailedTime = new ParameterObj("REGISTER_FAILED_TIME", "last time the registration has been failed", 0);
    public static readonly ParameterObj OfficeHoursProp = new ParameterObj("OFFICEHOURSPROPERTIES", "Represents the options for office hours on the current extension", 0);
    public static readonly ParameterObj MaxBLFNumber = new ParameterObj("MAXBLFNUMBER", "Represents the maximum number of allowed blf\'s", 129);
    public static readonly ParameterObj SystemLoggingLevel = new ParameterObj("SYSTEMLOGGINGLEVEL", "This parameter saves the logging level", 0);
    /// <summary>
    /// The description gives 6 as the default pin length, and the third argument is the int 6,
    /// which matches.
    /// </summary>
    public static readonly ParameterObj ConferencePinLength = new ParameterObj("CONFPINLENGTH", "Specifies the length of the conference pin, by default is 6", 6);
    public static readonly ParameterObj AnalyseVoipPackets = new ParameterObj("ANALYSEVOIPPACKETS", "If set to 1, PBX will perform various consistency checks on VoIP Packets, and report results in server activity log. Useful when troubleshooting remote extensions", 0);
    public static readonly ParameterObj UseTunnel = new ParameterObj("USETUNNEL", "Enables Tunnel Connection ", 0);
    public static readonly ParameterObj ProvTemplateFilePath = new ParameterObj("PHDEVFILENAME", "Extension provisioning template file path", 0);
    public static readonly ParameterObj PbxPublicIp = new ParameterObj("PBXPUBLICIP", "Specifies the external public IP Address", "");
    public static readonly ParameterObj InboundCallerId = new ParameterObj("INBOUNDCALLERID", "Specifies the inbound caller id formatting", 0);
    public static readonly ParameterObj OutboundCallerId = new ParameterObj("OUTBOUNDCALLERID", "Specifies the outbound caller id formatting", 0);
    /// <summary>
    /// The SEC_ keys hold the flood and brute-force thresholds: 50 failed authentications, a
    /// blacklist interval of 1800 and a counting window of 1000 milliseconds. They are followed by
    /// two rate barriers of 1000 and then 2000 packets per second, and a limit of 1000 unanswered
    /// challenges.
    /// </summary>
    public static readonly ParameterObj HackFailedAuth = new ParameterObj("SEC_MAX_FAILED_AUTH", "Specifies the amount of failed authentications that the BRIVOLIA Phone System will accept", 50);
    public static readonly ParameterObj HackBlackList = new ParameterObj("SEC_BLACKLIST_TIME", "Specifies the time interval that an abusive IP Address remains in the blacklist", 1800);
    public static readonly ParameterObj HackSecurityTime = new ParameterObj("SEC_RATE_TIME_ALLOW", "Specifies the time interval in milliseconds where counting starts but no action is enforced", 1000);
    /// <summary>
    /// The descriptions call these the first and final protection layers. The defaults keep the
    /// first barrier, 1000 packets per second, below the final one, 2000.
    /// </summary>
    public static readonly ParameterObj HackSecurityRetry = new ParameterObj("SEC_RATE_BARRIER_1", "Specifies the first protection layer counted in packets per second", 1000);
    public static readonly ParameterObj HackSecurityBarrier = new ParameterObj("SEC_RATE_BARRIER_2", "Specifies the final protection layer counted in packets per second", 2000);
    public static readonly ParameterObj HackChallengeRequest = new ParameterObj("SEC_MAX_CHALLENGES", "Unanswered challenge requests", 1000);
    public static readonly ParameterObj ReboundScreening = new ParameterObj("REBOUNDSCREENING", "Specifies the call screening", 0);
    public static readonly ParameterObj AllowLanOnly = new ParameterObj("ALLOW_LAN_ONLY", "Blocks an extension from being registered outside the network", 0);
    public static readonly ParameterObj BlockRemoteTunnelConn = new ParameterObj("BLOCKREMOTETUNNEL", "Block Remote extensions registering to the BRIVOLIA Phone System using tunnel connections", 0);
    public static readonly ParameterObj PickupAnyCall = new ParameterObj("PICKUP_ANY", "Specifies that the extension can pickup any call", 0);
    /// <summary>
    /// Two keys relate to voicemail PIN prompting: VOICEMAILPINAUTH here and VMPINREQUIRED on the
    /// next line. Both descriptions say a value of 0 leads straight into the voicemail menu.
    /// </summary>
    public static readonly ParameterObj VoiceMailPinAuth = new ParameterObj("VOICEMAILPINAUTH", "Specifies that the extension can read voice mail without pin authentication.Set to 0 will access the VM menu directly", 0);
    public static readonly ParameterObj VoiceMailPinRequiredGen = new ParameterObj("VMPINREQUIRED", "Determines whether VM will ask for pin. By default it is 1. Set to 0 to access the VM menu directly(e.g. Hotel extensions).", 0);
    public static readonly ParameterObj DontShowExtPhBook = new ParameterObj("DONT_SHOW_EXT_IN_PHBK", "Do not show extension in BRIVOLIA company phonebook", 0);
    public static readonly ParameterObj FirmwareLangStringProp = new ParameterObj("FIRMWARE_LANG_STRING", "Firmware language string (cisco templates use it)", 0);
    public static readonly ParameterObj FirmwareNameProp = new ParameterObj("FIRMWARE", "Firmware file name", 0);
    public static readonly ParameterObj DST = new ParameterObj("DST", "DST option", 0);
    public static readonly ParameterObj TimeNtpServer = new ParameterObj("TIME_NTP_SERVER", "Specifies the time server", 0);
    /// <summary>
    /// The phone time zone entries mostly follow the TIME_TIMEZONE_ pattern. The field
    /// TimeZonePolycom is the exception and is keyed TIME_UTC_OFFSET_SECONDS.
    /// </summary>
    public static readonly ParameterObj TimeZoneLinksys = new ParameterObj("TIME_TIMEZONE_LINKSYS", "Specifies the time Zone compatible for Cisco/Linksys Phones", 0);
    public static readonly ParameterObj TimeZoneGrandstream = new ParameterObj("TIME_TIMEZONE_GRANDSTREAM", "Specifies the time Zone compatible for Grandstream Phones", 0);
    public static readonly ParameterObj TimeZoneGrandstreamExec = new ParameterObj("TIME_TIMEZONE_GRANDSTREAMEXEC", "Specifies the time Zone compatible for Grandstream executive phone models", 0);
    public static readonly ParameterObj TimeZoneYealink = new ParameterObj("TIME_TIMEZONE_YEALINK", "Specifies the time Zone compatible for Yealink Phones", 0);
    public static readonly ParameterObj TimeZoneSnom = new ParameterObj("TIME_TIMEZONE_SNOM", "Specifies the time Zone compatible for Snom Phones", 0);
    public static readonly ParameterObj TimeZoneAastra = new ParameterObj("TIME_TIMEZONE_AASTRA", "Specifies the time Zone compatible for Aastra Phones", 0);
    public static readonly ParameterObj TimeZonePolycom = new ParameterObj("TIME_UTC_OFFSET_SECONDS", "Specifies the time Zone compatible for Polycom Phones", 0);
    public static readonly ParameterObj TimeZoneFanvil = new ParameterObj("TIME_TIMEZONE_FANVIL", "Specifies the time Zone compatible for Fanvil Phones", 0);
    public static readonly ParameterObj PhoneBookGenerateFormat = new ParameterObj("PHONEBOOKFORMAT", "Specifies the PhoneBook format in generate file", 0);
    /// <summary>
    /// The offset is described in minutes, so a two-hour offset would be 120. The six DST keys
    /// after it form start and end triples of month, day and hour, all starting at the int 0.
    /// </summary>
    public static readonly ParameterObj TimeOffsetMinutes = new ParameterObj("TIME_UTC_OFFSET_MINUTES", "Specifies the time offset in minutes", 0);
    public static readonly ParameterObj TimeStartMonth = new ParameterObj("TIME_DST_START_MONTH", "Specifies the start time month update", 0);
    public static readonly ParameterObj TimeStartDay = new ParameterObj("TIME_DST_START_DAY", "Specifies the start time day update", 0);
    public static readonly ParameterObj TimeStartHour = new ParameterObj("TIME_DST_START_HOUR", "Specifies the start time hour update", 0);
    public static readonly ParameterObj TimeEndMonth = new ParameterObj("TIME_DST_END_MONTH", "Specifies the end time month update", 0);
    public static readonly ParameterObj TimeEndDay = new ParameterObj("TIME_DST_END_DAY", "Specifies the end time day update", 0);
    public static readonly ParameterObj TimeEndHour = new ParameterObj("TIME_DST_END_HOUR", "Specifies the end time hour update", 0);
    public static readonly ParameterObj PhonebookMinMatch = new ParameterObj("PHONEBOOK_MIN_MATCH", "Defines phone book match strategy", 0);
    /// <summary>
    /// The description contains a typographic apostrophe (’), not the ASCII ' used elsewhere. Any
    /// byte-level or encoding-sensitive comparison of this text sees a non-ASCII character.
    /// </summary>
    public static readonly ParameterObj PhonebookLastFirst = new ParameterObj("PHONEBOOK_LAST_FIRST", "Defines caller’s name replacement format", 0);
    /// <summary>
    /// PBXERRORCODES and PBXERRORMAIL form a pair, the codes that trigger notification and the
    /// address that receives them. QUEUE_ERRORCODES is the separate queue counterpart.
    /// </summary>
    public static readonly ParameterObj PBXErrorCodes = new ParameterObj("PBXERRORCODES", "Defines the email notification error codes", string.Empty);
    public static readonly ParameterObj NewUpdatesAvailableNotification = new ParameterObj("NOTIFY_NEW_UPDATES_AVAILABLE", "Notify when new updates are available ", 1);
    public static readonly ParameterObj EmailErrorCodes = new ParameterObj("PBXERRORMAIL", "Specifies the email to send to for notification error codes", string.Empty);
    public static readonly ParameterObj EmailEmergNo = new ParameterObj("EMERGENCY_NUMBERS", "Defines the dialed emergency numbers for email notification", string.Empty);
    public static readonly ParameterObj NotAllowedCountryCodes = new ParameterObj("NOTALLOWED_COUNTRYCODES", "Specifies the country codes which are not allowed for outbound calls", string.Empty);
    public static readonly ParameterObj EnableHolidayServiceIVR = new ParameterObj("ENABLE_HOLIDAYSERVICEIVR", "Specifies if this Ivr has Holiday Service enabled", 0);
    public static readonly ParameterObj LogInLogOutFromManagement = new ParameterObj("LOGINOUTEVENT", "Sends an email notification to the administrator when a system extension has logged in to Management Console", 0);
    /// <summary>
    /// SEPARATEAUTHID and USESEPARATEAUTHID are separate entries. The descriptions place the
    /// identifier in the first and the use switch in the second, and both start at the int 0.
    /// </summary>
    public static readonly ParameterObj SeparateAuthID = new ParameterObj("SEPARATEAUTHID", "Used for VoIP Providers that support 3 way authentication.", 0);
    public static readonly ParameterObj UseSeparateAuthID = new ParameterObj("USESEPARATEAUTHID", "Specify if this VoIP Providers uses 3 way authentication.", 0);
    public static readonly ParameterObj DisableVideoCalls = new ParameterObj("DISABLE_VIDEO_CALLS", "Disable video media for calls which are bound to media server", 0);
    /// <summary>
    /// The call center entries mix value types: WRAPUP_TIME and CB_DIAL_PREFIX take the int 0,
    /// while MAXCALLERSINQUEUE and the QUEUESCHEDULEDTASKS pair take string.Empty.
    /// </summary>
    public static readonly ParameterObj WrapUpTimeCallC = new ParameterObj("WRAPUP_TIME", "Used for Call Center Edition to specify the wrap-up time", 0);
    public static readonly ParameterObj CallBackPrefixCallC = new ParameterObj("CB_DIAL_PREFIX", "Used for Call Center Edition to specify the Callback Outbound Rule ", 0);
    public static readonly ParameterObj CallBackEnableTimeCallC = new ParameterObj("CALLBACK_ENABLE_TIME", "Used to enable the Call Back Option for Queue", 0);
    public static readonly ParameterObj QueueManagerEmailNotif = new ParameterObj("QUEUE_MANAGER_EMAIL", "Specifies the Queue Manager Email Address for Callback Notification", 0);
    public static readonly ParameterObj QueueTimeoutNotif = new ParameterObj("TOO_LONG_WAIT_NOTIFY_TIME", "Specifies the timeout for Queue Callback Notification", 0);
    public static readonly ParameterObj QueueErrorCodes = new ParameterObj("QUEUE_ERRORCODES", "Defines the Queue email notification error codes", string.Empty);
    public static readonly ParameterObj MaxCallersInQueueCCE = new ParameterObj("MAXCALLERSINQUEUE", "Maximum callers in Queue", string.Empty);
    public static readonly ParameterObj TaskSchedulerCCE = new ParameterObj("QUEUESCHEDULEDTASKS", "Used to save the task scheduler settings to reset statistics", string.Empty);
    public static readonly ParameterObj TaskSchedulerEnabledCCE = new ParameterObj("QUEUESCHEDULEDTASKSEN", "Specifies if the queue has task scheduled to reset statistics", string.Empty);
    public static readonly ParameterObj PriorityQueueCCE = new ParameterObj("PRIORITY", "Specifies the queue priority", 0);
    public static readonly ParameterObj OptOutOfRecordingsCCE = new ParameterObj("OPTOUTREC", "Specifies the queue ability to opt out of recording (DTMF 3)", 0);
    public static readonly ParameterObj InvalidKeyPress = new ParameterObj("REDIRECT_UNKNOWN_TO", "When an invalid key press is pressed in a digital Receptionist transfer to some destination", string.Empty);
    /// <summary>
    /// The call parking keys all share the PARK_ prefix and all start as string.Empty. That
    /// includes the timeout, which the description measures in seconds.
    /// </summary>
    public static readonly ParameterObj CallParkingMusicOnHold = new ParameterObj("PARK_MOH_SOURCE", "Specify alternative source for the audio provided for parked calls", string.Empty);
    public static readonly ParameterObj CallParkingTimeout = new ParameterObj("PARK_TIMEOUT", "Specifies the amount of seconds to reach timeout for parked calls", string.Empty);
    public static readonly ParameterObj CallParkingTimeoutPickup = new ParameterObj("PARK_TIMEOUT_PICKUP", "Keeps the timeout value when the automatic pickup is enabled", string.Empty);
    public static readonly ParameterObj CallParkingTimeoutDest = new ParameterObj("PARK_TIMEOUT_DESTINATION", "Specifies the action when a call is parked and reached the timeout", string.Empty);
    public static readonly ParameterObj CallParkingAutoPickup = new ParameterObj("PARK_AUTOPICKUP", "Enable Automatic Pickup option to automatically un-park calls that are currently parked", string.Empty);
    /// <summary>
    /// The remote PBX link uses keys under the REMOTEPBX_ prefix. PUBLISH and RECEIVE are separate
    /// int 0 switches, so sending and receiving are enabled independently.
    /// </summary>
    public static readonly ParameterObj RemotePbxPublishInfo = new ParameterObj("REMOTEPBX_PUBLISH", "Specify if the current PBX can send information to the remote BRIVOLIA PBX", 0);
    public static readonly ParameterObj RemotePbxReceiveInfo = new ParameterObj("REMOTEPBX_RECEIVE", "Specify if the current PBX can receive information from the remote BRIVOLIA PBX", 0);
    public static readonly ParameterObj RemotePbxIP = new ParameterObj("REMOTEPBX_IP", "Specifies the BRIVOLIA PBX remote IP Address", string.Empty);
    public static readonly ParameterObj RemotePbxPort = new ParameterObj("REMOTEPBX_PORT", "Specifies the BRIVOLIA PBX HTTP port", string.Empty);
    public static readonly ParameterObj RemotePbxUsers = new ParameterObj("REMOTEPBX_USERS", "Specifies the extensions that can view this PBX connection", string.Empty);
    public static readonly ParameterObj RemotePbxPrefix = new ParameterObj("REMOTEPBX_PREFIX", "Specifies the prefix needed to reach the remote PBX", string.Empty);
    public static readonly ParameterObj RemotePbxUri = new ParameterObj("REMOTEPBX_URI", "Specifies the BRIVOLIA PBX remote URI to MyPhone server", string.Empty);
    public static readonly ParameterObj DefaultHolidayPrompt = new ParameterObj("DEFAULTHOLIDAYPROMPT", "Contains the path to the default holiday prompt used by the holiday service digital receptionist to play in case the specific holiday does not have a holiday prompt", string.Empty);
    public static readonly ParameterObj BillingNotificationPrm = new ParameterObj("BILLINGNOTIFIER", "Used to notify other applications when billing changes", "0");
    public static readonly ParameterObj SharedParkingCount = new ParameterObj("SHAREDPARKINGCOUNT", "Specifies the number of shared parking extensions", string.Empty);
    /// <summary>
    /// PINPROTECTED and its unlock timeout both take the string "0", not the int 0.
    /// </summary>
    public static readonly ParameterObj PINProtect = new ParameterObj("PINPROTECTED", "Pin protect feature for extension", "0");
    public static readonly ParameterObj PINProtectTimeout = new ParameterObj("PINPROTECTEDUNLOCKTIMEOUT", "The timeout for PIN protect feature", "0");
    /// <summary>
    /// The two custom profile names start with visible text rather than an empty string, so a
    /// display name exists before anything is configured.
    /// </summary>
    public static readonly ParameterObj Custom1Name = new ParameterObj("CUSTOM1NAME", "The name used for custom1 profile", "Available 2");
    public static readonly ParameterObj Custom2Name = new ParameterObj("CUSTOM2NAME", "The name used for custom2 profile", "Out of office 2");
    /// <summary>
    /// Per the description, the value is in milliseconds and 0 disables the check. A setting of
    /// 1500 would discard voicemails of 1.5 seconds or shorter, including one of exactly 1500 ms,
    /// because the rule is less or equal.
    /// </summary>
    public static readonly ParameterObj MinVMDuration = new ParameterObj("MINVOICEMAILDURATION", "Voice mails that are less or equal to the value specified are not saved. Default value is 0 - disabled. Value is in milliseconds 0", "0");
    /// <summary>
    /// The maintenance entries mix value types: MAINTENANCE_KEEP_LOGS is the string "0", while the
    /// day count 3 and the binary log file limit 2 are ints.
    /// </summary>
    public static readonly ParameterObj KeepBackupLogs = new ParameterObj("MAINTENANCE_KEEP_LOGS", "Keep backup of log files", "0");
    public static readonly ParameterObj KeepLogsDays = new ParameterObj("MAINTENANCE_KEEP_DAYS", "Number of days to keep backup logs", 3);
    public static readonly ParameterObj BinLogsMaxFiles = new ParameterObj("MAINTENANCE_CMBINLOG_MAXFILES", "Maximum number of binary log files to keep", 2);
    /// <summary>
    /// The busy monitor dial code starts empty, and its wait timeout is the string "2" rather than
    /// an int.
    /// </summary>
    public static readonly ParameterObj DialCodeBusyMonitor = new ParameterObj("BUSYMONITOR", "Configure a unique DialCode (Example *3*) to enable this feature", "");
    public static readonly ParameterObj BusyMonitorTimeout = new ParameterObj("BUSYMONITOR_TIMEOUT", "Configure a timeout that caller will wait for destination to answer", "2");
    /// <summary>
    /// The description gives this timeout in seconds, so 3600 allows one hour for an update
    /// download.
    /// </summary>
    public static readonly ParameterObj DownloadTimeout = new ParameterObj("MC_DOWNLOADTIMEOUT", "File download timeout for updates (seconds)", 3600);
    /// <summary>
    /// HOTELIVR is the one entry with an empty description string.
    /// </summary>
    public static readonly ParameterObj HotelIvr = new ParameterObj("HOTELIVR", "", string.Empty);
    public static readonly ParameterObj BackupRepositoryPath = new ParameterObj("INST_BACKUP_REPOSITORY", "FTP backup repository for tenant in cloud", "ftp://");
    public static readonly ParameterObj BackupRepositoryUser = new ParameterObj("INST_BACKUP_REPOSITORY_USER", "FTP backup repository for tenant in cloud", "");
    public static readonly ParameterObj BackupRepositoryPassword = new ParameterObj("INST_BACKUP_REPOSITORY_PASS", "FTP backup repository for tenant in cloud", "");
    public static readonly ParameterObj BackupRepositoryFileSystem = new ParameterObj("INST_BACKUP_REPOSITORY_FILESYSTEM", "Type of backup file system", 0);
    public static readonly ParameterObj BackupRepositoryGDrivePath = new ParameterObj("INST_BACKUP_REPOSITORY_GDRIVE_PATH", "Path to backup repository inside GDrive", "");
    public static readonly ParameterObj BackupLastDateTime = new ParameterObj("INST_BACKUP_LAST_DATETIME", "Specifies the end time hour update", "");
    //SMB
    public static readonly ParameterObj BackupNSPath = new ParameterObj("INST_BACKUP_NS_PATH", "Network Share path", "smb://");
    /// <summary>
    /// The network share connection is split into separate domain, user, password and options keys,
    /// each starting with an empty string.
    /// </summary>
    public static readonly ParameterObj BackupNSDomain = new ParameterObj("INST_BACKUP_NS_DOMAIN", "Network Share user domain", "");
    public static readonly ParameterObj BackupNSUser = new ParameterObj("INST_BACKUP_NS_USER", "Network Share user", "");
    public static readonly ParameterObj BackupNSPassword = new ParameterObj("INST_BACKUP_NS_PASSWORD", "Network Share password", "");
    public static readonly ParameterObj BackupNSOptions = new ParameterObj("INST_BACKUP_NS_OPTIONS", "Network Share specific options", "");
    //SFTP
    public static readonly ParameterObj BackupSftpPath = new ParameterObj("INST_BACKUP_SFTP_PATH", "SFTP path", "sftp://");
    public static readonly ParameterObj BackupSftpUser = new ParameterObj("INST_BACKUP_SFTP_USER", "SFTP user", "");
    public static readonly ParameterObj BackupSftpPassword = new ParameterObj("INST_BACKUP_SFTP_PASSWORD", "SFTP Password", "");
    /// <summary>
    /// The SFTP private key and its file name are stored as two separate entries. The bucket JSON
    /// content and its file name are split the same way.
    /// </summary>
    public static readonly ParameterObj BackupSftpPrivateKey = new ParameterObj("INST_BACKUP_SFTP_PRIVATEKEY", "SFTP PrivateKey", "");
    public static readonly ParameterObj BackupSftpPrivateKeyName = new ParameterObj("INST_BACKUP_SFTP_PRIVATEKEY_NAME", "SFTP PrivateKey file name", "");
    //Google Bucket
    public static readonly ParameterObj BackupGbJson = new ParameterObj("INST_BACKUP_GB_JSON", "Google Bucket json", "");
    public static readonly ParameterObj BackupGbJsonFileName = new ParameterObj("INST_BACKUP_GB_JSON_NAME", "Google Bucket json file name", "");
    public static readonly ParameterObj BackupGbPath = new ParameterObj("INST_BACKUP_GB_PATH", "Path inside Bucket", "");
    /// <summary>
    /// BACKUP_PASSWORD_ENABLED is an int 0 switch, and BACKUP_PASSWORD holds the scheduled backup
    /// password as a string, starting at string.Empty.
    /// </summary>
    public static readonly ParameterObj PsBackupEncryptEnabled = new ParameterObj("BACKUP_PASSWORD_ENABLED", "Backup encryption enabled", 0);
    public static readonly ParameterObj PsBackupEncryptPassword = new ParameterObj("BACKUP_PASSWORD", "Scheduled backup password", string.Empty);

    /// <summary>
    /// The key spells fallback while the field name spells failback. Use the key string when
    /// referring to this setting.
    /// </summary>
    public static readonly ParameterObj G711ToT38Failback = new ParameterObj("FAX_PCMU_T38_FALLBACK_TIMEOUT", "Specifies T38 failback timeout for faxes", 0);
    public static readonly ParameterObj DownloadsUrl = new ParameterObj("DOWNLOADS_URL", "URL to downloads for this version", "");
    public static readonly ParameterObj ResellerName = new ParameterObj("LICENSE_RESELLER_NAME", "Reseller name", "");
    /// <summary>
    /// STOP_RECORDINGS and STOP_VM are independent int 0 flags, one for call recordings and one for
    /// voicemail recordings.
    /// </summary>
    public static readonly ParameterObj StopRecordings = new ParameterObj("STOP_RECORDINGS", "Is recording stopped", 0);
    public static readonly ParameterObj StopVMRecordings = new ParameterObj("STOP_VM", "Is voicemail recording stopped", 0);
    /// <summary>
    /// The value is a percentage of the recordings quota. With the default 75, a 200 GB quota
    /// reaches the notification threshold at 150 GB used.
    /// </summary>
    public static readonly ParameterObj RecordingSendEmailQuota = new ParameterObj("SEND_EMAIL_WHEN_RECQUOTA_REACHED", "percent of used recordings quota for sending notification e-mail", 75);
  }
}
