/*
 * Defines the short JSON field names used in collected log records. The file handler stamps each
 * written record with the view id, view name, date stamp and both device identifiers. The manager
 * picks Actions, ClickCollection, NotificationCollection or Datas as the key of the record's entry
 * array, depending on the log type.
 */
namespace GarsaVik.DataCollection.Internal
{
    public class DataCollectionKeys {

        /// <summary>
        /// These strings appear literally in written files and uploads, so changing one changes the
        /// stored and sent format.
        /// </summary>
        public const string ViewID = "vid";
        public const string ViewName = "vn";
        public const string TimeStamp = "ts";
        public const string DateStamp = "ds";
        public const string Actions = "actions";
        public const string Action = "action";
        public const string HTTPResponse = "HTTPResponse";
        public const string Type = "type";
        public const string URL = "url";
        public const string RequestData = "req";
        public const string ResponseData = "res";
        public const string Error = "err";
        public const string QueuedAt = "queuedat";
        public const string Sent = "sentAft";
        public const string Recived = "recivedAft";
        public const string Validated = "validatedAft";
        public const string Failed = "failedAft";
        public const string HTTPRequest = "HTTPRequest";
        public const string SFSRequest = "SFSRequest";
        public const string SFSResposne = "SFSResposne";
        public const string SessionId = "sesid";
        public const string UserName = "uname";
        public const string Email = "email";
        public const string ButtonId = "bid";
        public const string ButtonName = "bname";
        public const string ButtonInfo = "info";
        public const string VariantId = "bv";
        public const string ClickCollection = "clicks";
        public const string NotificationCollection = "notif";
        public const string ViewLogKey = "ViewActions";
        public const string ClickKey = "click";
        public const string Datas = "DataCollection";
        public const string Data = "data";
        public const string UDID = "UDID";
        public const string UUID_EXT = "UUID_EXT";
    }
}
