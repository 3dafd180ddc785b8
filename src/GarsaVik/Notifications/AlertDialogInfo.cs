/*
 * Builds and parses the data model for alert dialogs. An AlertDialogInfo holds a type, an
 * AlertMessage with text, title and buttons, and a response callback. The
 * GetSimpleAlertWithActions overloads all lead to one builder that keeps at most two buttons. The
 * JSON paths unwrap an optional "alert" object and pass nodes to the Parse methods.
 * GetAlertDialogInfo maps an HTTP status either to a parsed body or to a ready-made error with one
 * OK button. The constant classes supply localized button labels, command strings, type names and
 * error codes used to fill these objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using SimpleJSON;


namespace GarsaVik.Notifications
{
    /** 
        * @struct
        * 
        * Alert dialog data information
        * 
        */
    public class AlertDialogInfo
    {
        public int instanceId;
        /// <summary>
        /// Dialog type string such as the AlertMessageType values; the JSON paths copy it from
        /// "type", the HTTP error paths set it to ERROR, and the GetSimpleAlertWithActions builder
        /// leaves it null.
        /// </summary>
        public string type;
        public AlertMessage message;
        public string command;
        public string inputText;
        public string emailInputText;
        /// <summary>
        /// Starts at 1 on every instance; nothing in this file changes it.
        /// </summary>
        public int timer = 1;

        /// <summary>
        /// Invoked when the user picks a button; the builders and GetAlertDialogInfo set it, but
        /// Parse and ParseFromJSONData leave it null, so JSON-parsed dialogs have no callback
        /// unless the caller assigns one.
        /// </summary>
        public AlertResponseDelegate actionCB;
        public DeInitResponseDelegate deInitCB;
        public object data;
        public PickitUtils.Validation validate;

        /// <summary>
        /// Copied from the "aid" key by Parse.
        /// </summary>
        public string aId;

        public List<string> Values;

        public AlertDialogItem Instance;

        /// <summary>
        /// Shortcut for a one-button dialog: a single OK action with an empty command, sent through
        /// the title overload, so the callback is null. The result is null only if the localized OK
        /// label comes back null or empty.
        /// </summary>
        public static  AlertDialogInfo GetSimpleAlertDialog(string alertMessage, string alertTitle = null)
        {
            var oAction = new AlertDialogAction ();
            oAction.Button = AlertButton.OK;
            oAction.Command = string.Empty;

            return GetSimpleAlertWithActions (alertMessage, alertTitle, actionsList: oAction);
        }

        /**
         *  obsolete - not used
         *  
         *  Returns alert Dialog info with 0-2 actions
         *
         *  @deprecated Use GetSimpleAlertWithActions(string alertMessage, string alertTitle = null, params AlertDialogAction[] actionsList); instead.
         */

        [Obsolete("Please Overload with the array of actions")]
        public static AlertDialogInfo GetSimpleAlertWithActions(string alertMessage, List<AlertDialogAction> actionsList, AlertResponseDelegate alertResponseCB) {

            // ToArray needs a non-null list; the title is passed as null, so the message gets no
            // title.
            return GetSimpleAlertWithActions(alertMessage, null, alertResponseCB, actionsList.ToArray());
        }

        /**
         *  Generates AlertDialogInfo with 0-2 actions
         *  
         *  @param alertMessage  0-2 actions will be extracted
         *  
         *  @return AlertDialogInfo
         *
         */
        public static AlertDialogInfo GetSimpleAlertWithActions(string alertMessage, string alertTitle, params AlertDialogAction[] actionsList) {

            // Delegates with a null callback.
            return GetSimpleAlertWithActions(alertMessage ,alertTitle, null, actionsList);
        }

        /**
         *  Generates AlertDialogInfo with 0-2 actions
         *  
         *  @return AlertDialogInfo
         *
         */
        public static AlertDialogInfo GetSimpleAlertWithActions(string alertMessage, params AlertDialogAction[] actionsList) {

            // Delegates with no title and no callback.
            return GetSimpleAlertWithActions(alertMessage, null, null, actionsList);
        }

        /**
         *  Generates AlertDialogInfo with 0-2 actions
         *  
         *  @param alertMessage  0-2 actions will be extracted
         *  @param alertResponseCB callback delegate to be called once user selects the button selected
         *  
         *  @return AlertDialogInfo
         *
         */
        public static AlertDialogInfo GetSimpleAlertWithActions(string alertMessage, AlertResponseDelegate alertResponseCB, params AlertDialogAction[] actionsList) {

            // Delegates with no title.
            return GetSimpleAlertWithActions(alertMessage, null, alertResponseCB, actionsList);
        }

        /**
         *  Generates AlertDialogInfo with 0-2 actions
         *  expected json format:
         *  {"type":"error", "message":[{"code":"", "value":""}, {"button":"", "command":""}]}
         *  - the message block has 3 parts the code block, which only needs the 'value'. the value block is what is displayed on the dialog.
         *  the other parts of the message block are the buttons, each with a button type and command argument. The command tells the 
         *  application what action to perform when the button is selected.
         *  There can be a max of 2 buttons. the first button is the positive 'yes' response, the 2nd button is the negative 'no' response.
         *  
         *  @param alertMessage  0-2 actions will be extracted
         *  @param alertResponseCB callback delegate to be called once user selects the button selected
         *  
         *  @return AlertDialogInfo
         *
         */
        public static AlertDialogInfo GetSimpleAlertWithActions(string alertMessage, string alertTitle, AlertResponseDelegate alertResponseCB, AlertDialogAction[] actionsList)
        {

            // A null or empty array gives null rather than a dialog without buttons, so every
            // dialog built here has at least one action.
            if ((actionsList == null) || (actionsList.Length <= 0)) {
                return null;
            }

            var aInfo = new AlertDialogInfo ();

            aInfo.message = new AlertMessage ();
            aInfo.message.Value = alertMessage;

            aInfo.message.Actions = new List<AlertDialogAction> ();

            // Title stays null when none is given; the message's Code is never set on this path.
            if (alertTitle != null) {
                aInfo.message.Title = alertTitle;
            }

            // Copies actions in order and stops after index 1, so at most two are kept; e.g. three
            // actions give a two-button dialog, and the third is never checked, even if its label
            // is empty.
            for (int i=0; i<actionsList.Length; i++) {

                // If either of the first two actions has a null or empty Button label, the whole
                // dialog is discarded and null is returned instead of a partial one.
                if ((actionsList [i].Button == null) || (actionsList[i].Button.Length <= 0)) {
                    aInfo = null;
                    break;
                }
                aInfo.message.Actions.Add (actionsList[i]);
                if (i == 1) {
                    break;
                }
            }

            // aInfo is null here only if the loop rejected an action.
            if (aInfo != null) {
                aInfo.actionCB = alertResponseCB;
            }

            return aInfo;
        }

        /// <summary>
        /// Parses raw text, steps into an "alert" wrapper object when there is one, and builds a
        /// dialog only if "type" is non-empty; e.g. {"alert":{"type":"error","message":{...}}} and
        /// {"type":"error",...} both parse, while a body with no type gives null.
        /// </summary>
        private static AlertDialogInfo ParseFromJSONData(string jsonData)
        {
            AlertDialogInfo aInfo = null;

            var json = JSONNode.Parse(jsonData);

            if (json == null)
            {
                return null;
            }

            // When an "alert" key is present, its object replaces the root for every read below.
            if (json["alert"] != null)
            {
                json = json["alert"];
            }

            var aType = json["type"].Value;

            if ((aType != null) && (aType.Length > 0))
            {
                aInfo = new AlertDialogInfo();

                aInfo = Parse(json);
            }

            return aInfo;
        }

        /// <summary>
        /// Reads "type", the "message" object and "aid" from a node that is already parsed; a null
        /// or empty node gives null, and the callback is left for the caller to set.
        /// </summary>
        public static AlertDialogInfo Parse(JSONNode parsedData) {

            AlertDialogInfo aInfo = null;
            if ((parsedData != null) && (parsedData.Count > 0)) {
                aInfo = new AlertDialogInfo ();

                aInfo.type = parsedData["type"].Value;
                // A missing or empty "message" object gives a null message.
                aInfo.message = AlertMessage.Parse (parsedData["message"]);
                aInfo.aId = parsedData ["aid"].Value;
            }
            return aInfo;
        }
        /* Alert Data is IS JSON from server.
         * "{"type":"error","message":{"value":"This URL needs to be loaded via POST method.","button":[{"command":"retry","value":"Retry"},{"command":"cancel",value":"Cancel"}]}}" -- > valid
         */
        public static AlertDialogInfo ParseFromJSONMessage(string jsonData)
        {
            // Treats the whole document as the message body, so "code", "value", "ref_id",
            // "actions" and "title" are read at the top level; the dialog's type, id and callback
            // stay null.
            AlertDialogInfo aInfo = null;

            // This parse serves only as a gate; the text is parsed again inside
            // AlertMessage.Parse.
            var json = JSONNode.Parse(jsonData);

            if (json == null)
            {
                return null;
            }

            aInfo = new AlertDialogInfo();

            aInfo.message = AlertMessage.Parse(jsonData);

            return aInfo;
        }

        public static AlertDialogInfo GetAlertDialogInfoFromJson(string jsonData)
        {
            AlertDialogInfo aInfo = null;

            // Null or empty text returns null without parsing.
            if((jsonData != null) && (jsonData.Length > 0)) {

                aInfo = ParseFromJSONData(jsonData);
            }

            return aInfo;
        }

        /* Returns a AlertDialogInfo from the http response back from server
         */
        public static AlertDialogInfo GetAlertDialogInfo(HTTPResponse response, AlertResponseDelegate alertResponseCB = null)
        {
            // A null response gives null, status 200 parses the body, and every other status
            // produces a one-button error dialog; the callback is attached in each case that
            // yields a dialog.
            AlertDialogInfo aInfo = null;

            if (response == null)
            {
                return null;
            }

            // E.g. 404 takes the first branch with the unable-to-reach text, 401 falls to default
            // and shows the response's own error text, and 200 with a body that lacks "type"
            // returns null.
            switch (response.httpStatusCode)
            {
                case 500:
                case 503:
                case 400:
                case 404:
                case 408:
                    {
                        aInfo = new AlertDialogInfo();
                        AlertMessage aMessage = new AlertMessage();
                        AlertDialogAction aAction = new AlertDialogAction();

                        aInfo.type = AlertMessageType.ERROR;

                        // All five statuses share this code; only the shown text tells 500 apart
                        // from the others.
                        aMessage.Code = AlertMessageCode.UNABLE_TO_REACH_SERVER;
                        if (response.httpStatusCode == 500) {
                            aMessage.Value = Localization.Get("ERR_HTTP_SERVER_INTERNAL");
                        } else {
                            aMessage.Value = Localization.Get("ERR_HTTP_SERVER_UNABLE_TO_REACH");
                        }

                        // The OK label is the localized text read at construction time; NONE is
                        // the same empty command that GetSimpleAlertDialog uses.
                        aAction.Button = AlertButton.OK;
                        aAction.Command = AlertButtonCommand.NONE;
                        aMessage.Actions = new List<AlertDialogAction>();
                        aMessage.Actions.Add(aAction);

                        aInfo.message = aMessage;
                        aInfo.actionCB = alertResponseCB;
                    }
                    break;

                case 200:
                    {
                        // A success status can still carry an alert in its body; a body without
                        // "type" gives null, so callers must handle a null result for 200.
                        aInfo = ParseFromJSONData(response.responseData);
                        if (aInfo != null)
                        {
                            aInfo.actionCB = alertResponseCB;
                        }
                    }
                    break;
                default:
                    {
                        aInfo = new AlertDialogInfo();
                        AlertMessage aMessage = new AlertMessage();
                        AlertDialogAction aAction = new AlertDialogAction();

                        aInfo.type = AlertMessageType.ERROR;

                        // Catches every status not listed above, including other 2xx and 3xx
                        // codes.
                        aMessage.Code = AlertMessageCode.SYSTEM_FAIL;
                        aMessage.Value = response.httpErrorText;

                        aAction.Button = AlertButton.OK;
                        aAction.Command = AlertButtonCommand.NONE;
                        aMessage.Actions = new List<AlertDialogAction>();
                        aMessage.Actions.Add(aAction);

                        aInfo.message = aMessage;
                        aInfo.actionCB = alertResponseCB;
                    }
                    break;
            }
            return aInfo;
        }
    }
    /** 
        * @struct
        * 
        * Constant for the alert message
        * {"type":"error", "message":[{"code":"", "value":""}, {"button":"", "command":""}]}
        * 
        * 
        */
    public class AlertMessage
    {
        private string code;
        private string val;
        private string title;
        private List<AlertDialogAction> actions;

        //If you use this it acts like a cached version of the object state and will not reflect changes to the properties.
        private string mJSONData;
        private string ref_id;

        public AlertMessage()
        {
        }


        public string Code
        {
            get { return this.code; }
            set { code = value; }
        }

        public string Value
        {
            get { return this.val; }
            set { val = value; }
        }

        public string Ref_id
        {
            get { return this.ref_id; }
            set { ref_id = value; }
        }


        public List<AlertDialogAction> Actions
        {
            get { return this.actions; }
            set { actions = value; }
        }

        public string Title {
            get { return this.title; }
            set { title = value; }
        }

        /// <summary>
        /// Null or empty text gives null; otherwise the text is parsed and passed to the node
        /// overload.
        /// </summary>
        public static AlertMessage Parse(string jsonData) {
            AlertMessage aInfo = null;

            if ((jsonData != null) && (jsonData.Length > 0)) {
                var json = JSONNode.Parse(jsonData);
                aInfo = Parse (json);
            }
            return aInfo;
        }

        /// <summary>
        /// Needs a node with at least one key; reads "code", "value" and "ref_id", builds actions
        /// from the "actions" array and reads "title" last. The raw JSON is kept for ToString.
        /// </summary>
        public static AlertMessage Parse(JSONNode jsonData) {
            AlertMessage aInfo = null;

            if ((jsonData != null) && (jsonData.Count > 0)) {
                aInfo = new AlertMessage ();
                aInfo.mJSONData = jsonData.ToString ();
                // The null check lets an absent key produce null instead of a string value.
                aInfo.Code = (jsonData ["code"] == null) ? null : jsonData ["code"].Value;
                aInfo.Value = (jsonData ["value"] == null) ? null : jsonData ["value"].Value;
                aInfo.Ref_id = (jsonData ["ref_id"] == null) ? null : jsonData ["ref_id"].Value;

                aInfo.Actions = new List<AlertDialogAction> ();
                var jsonActions = jsonData ["actions"].AsArray;

                // Each entry goes through AlertDialogAction.Parse, which returns null for an empty
                // object; those entries are dropped.
                if (jsonActions != null && jsonActions.Count > 0) {
                    var actionsList = new List<AlertDialogAction> ();

                    foreach (JSONNode jsonAction in jsonActions) {
                        AlertDialogAction anAction = AlertDialogAction.Parse (jsonAction);
                        if (anAction != null) {
                            actionsList.Add (anAction);
                        }
                    }

                    // If no entry survived, or the array is missing or empty, one OK button with
                    // an empty command is added, so a parsed message never has an empty Actions
                    // list; e.g. "actions":[{}] ends up with one OK button.
                    if (actionsList.Count > 0) {
                        aInfo.Actions = actionsList;
                    } else {
                        aInfo.Actions.Add (new AlertDialogAction { Button = AlertButton.OK, Command = string.Empty });
                    }
                } else {
                    aInfo.Actions.Add (new AlertDialogAction { Button = AlertButton.OK, Command = string.Empty });
                }
                aInfo.Title = (jsonData ["title"]==null)?null:jsonData ["title"].Value;
            }
            return aInfo;
        }

        /// <summary>
        /// Parsed messages return the cached raw JSON, so later property changes are not shown;
        /// built messages format their fields, with Actions printed through the list's own
        /// ToString.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(mJSONData)) {
                return String.Format("[AlertMessage: Code={0}, Value={1}, Ref_id={2}, Actions={3}, Title={4}]", Code, Value, Ref_id, Actions, Title);
            } else {
                return mJSONData;
            }

        }

    }

    /** 
        * @struct
        * 
        * Constant for the alert action
        * {"button":"ok" , "command":"LOGIN"}
        * 
        */
    public class AlertDialogAction
    {
        public object ActionContent; //if alert dialog content != text content, this should contain the actual content

        private string button;
        private string command;

        private List<string> values;

        /// <summary>
        /// Initializes a new instance of the <see cref="AlertDialogAction"/> class.
        /// </summary>
        /// <param name="Button">Button.</param>
        /// <param name="Command">Command.</param>
        public AlertDialogAction(string Button, string Command)
        {
            button = Button;
            command = Command;
        }

        /// <summary>
        /// list of values to display in the dropdown/picker
        /// </summary>
        /// <param name="Button">Button.</param>
        /// <param name="Command">Command.</param>
        /// <param name="values">Values.</param>
        [Obsolete("Please Overload with the array of actions")]
        public AlertDialogAction(string Button, string Command, List<string> values)
        {
            // Stores the caller's list itself, so later changes to that list show up in Values.
            button = Button;
            command = Command;
            Values = values;
        }

        /// <summary>
        /// Values stays null when no extra strings are passed, rather than becoming an empty list.
        /// </summary>
        public AlertDialogAction(string Button, string Command, params string[] values)
        {
            button = Button;
            command = Command;
            if ((values != null) && (values.Length > 0)) {
                this.Values = values.ToList ();
            }
        }


        public AlertDialogAction()
        {
        }

        public string Button
        {
            get { return this.button; }
            set { button = value; }
        }

        public string Command
        {
            get { return this.command; }
            set { command = value; }
        }

        public List<string> Values
        {
            get { return this.values; }
            set { values = value; }
        }


        public static AlertDialogAction Parse(string jsonData) {
            AlertDialogAction aInfo = null;

            if ((jsonData != null) && (jsonData.Length > 0)) {
                var json = JSONNode.Parse(jsonData);
                aInfo = Parse (json);
            }
            return aInfo;
        }

        /// <summary>
        /// Needs a non-empty node; a missing "button" gives null and a missing "command" gives an
        /// empty string, equal to AlertButtonCommand.NONE.
        /// </summary>
        public static AlertDialogAction Parse(JSONNode jsonNode) {
            AlertDialogAction aInfo = null;

            if ((jsonNode != null) && (jsonNode.Count > 0)) {
                aInfo = new AlertDialogAction ();

                aInfo.Button = (jsonNode ["button"]==null)?null:jsonNode ["button"].Value;
                aInfo.Command = (jsonNode ["command"]==null)?string.Empty:jsonNode ["command"].Value;

                // Picker entries come from the "value" key; only a non-empty array fills Values,
                // storing each element's string form in order.
                var jsonValues = jsonNode ["value"].AsArray;
                if (jsonValues != null && jsonValues.Count > 0) {
                    var valuesList = new List<string> ();

                    foreach (JSONNode value in jsonValues) {
                        valuesList.Add (value.Value);
                    }

                    if (valuesList.Count > 0) {
                        aInfo.Values = valuesList;
                    }
                }
            }

            return aInfo;
        }
    }

	/** 
    * @struct
    * 
    * Constant for alert dialog buttons
    * 
    */
	public class AlertButton
	{
        /// <summary>
        /// Each read calls Localization.Get, so every access looks the label up again; these are
        /// not constants and cannot be used as switch cases.
        /// </summary>
        public static string OK { get { return Localization.Get("ALERT_BUTTON_OK"); } }
        public static string CANCEL { get { return Localization.Get("ALERT_BUTTON_CANCEL"); } }
        public static string CONTINUE { get { return Localization.Get("ALERT_BUTTON_CONTINUE"); } }
        public static string RETRY { get { return Localization.Get("ALERT_BUTTON_RETRY"); } }
        public static string DONE { get { return Localization.Get("ALERT_BUTTON_DONE"); } }
        public static string BACKGROUND { get { return Localization.Get("ALERT_BUTTON_BACKGROUND"); } }
        public static string BACK { get { return Localization.Get("ALERT_BUTTON_BACK"); } }
        public static string EXIT { get { return Localization.Get("ALERT_BUTTON_EXIT"); } }
        public static string RELOAD { get { return Localization.Get("ALERT_BUTTON_RELOAD"); } }
        public static string CHANGE_INSTANCE { get { return Localization.Get("ALERT_BUTTON_CHANGE_INSTANCE"); } }
        public static string CONTINUE_AS_GUEST { get { return Localization.Get("CONTINUE_AS_GUEST_BTN"); } }

		public AlertButton()
		{}
	}

	/** 
    * @struct
    * 
    * Constant for the alert commands
    * {"command":"LOGIN"}
    * 
    */
	public class AlertButtonCommand
	{
        /// <summary>
        /// Command strings sent back by a button; NONE is the empty string, so an action with no
        /// command and one with NONE compare equal.
        /// </summary>
        public const string NONE = "";
        public const string BACK = "BACK";
        public const string CLOSE = "CLOSE";
        public const string ACK = "ACK";
        public const string AUTO_LOGIN = "AUTOLOGIN";
        public const string LOGIN = "LOGIN";
        public const string GUEST_LOGIN = "GUEST_LOGIN";
        public const string CLEAR_USER_CACHE = "CLEARUSERCACHE";
        public const string ADDCHIPS = "ADDCHIPS";
        public const string BREAKTHEBANK = "BREAKTHEBANK";
        public const string LOBBY = "LOBBY";
        public const string SPORTSLOBBY = "SPORTSLOBBY";
        public const string LEAGUELOBBY = "LEAGUELOBBY";
        public const string RETRY = "RETRY";
        public const string RETRY_SFS = "RETRYSFS";
        public const string CONTINUE = "CONTINUE";
        public const string CLEAR = "CLEAR";
        public const string ALLOWGPS = "ALLOWGPS";
        public const string DENYGPS = "DENYGPS";
        public const string GAMESCREEN = "GAMESCREEN";
        public const string CONNECTSFS = "CONNECTSFS";
        public const string LOGINSFS = "LOGINSFS";
        public const string LISTGAMES = "LISTGAMES";
        public const string REFUND = "REFUND";
        /// <summary>
        /// CANCELGAME and CANCEL share the value "CANCEL", so a handler that receives it cannot
        /// tell which constant was meant.
        /// </summary>
        public const string CANCELGAME = "CANCEL";
        public const string CANCEL = "CANCEL";
        public const string MARKETING = "MAR";
        public const string FREEZE = "FRZ";
        public const string CREATEGAMES = "CREATEGAMES";
        public const string SEARCHFILTER = "SEARCHFILTER";
        public const string ADDFUNDS = "ADDFUNDS";
        public const string BUYCHIPS = "BUYCHIPS";
        public const string BACKGROUND = "BACKGROUND";
        public const string DENYBET = "DENYBET";
        public const string DENYBET_REGULAR = "DENYBET_REGULAR";
        public const string DENYBET_KICK_OR_PUNT = "DENYBET_KICK_OR_PUNT";
        public const string DENYBET_PAT = "DENYBET_PAT";
        public const string DENYBET_POPUP_PICKS = "DENYBET_POPUP_PICKS";
        public const string EXIT = "EXIT";
        public const string URL = "URL";
        public const string COMPLETE = "COMPLETE";
        public const string OKAY = "OK";
        public const string IN_APP_BROWSER_FULLSCREEN = "LOAD_IAB_FULL";
        public const string SWITCH_MODE_SOC = "SWITCH_MODE_SOC";
        public const string RETRY_ASSET_DOWNLOAD = "RETRY_ASSET_DOWNLOAD";
        public const string REFRESH = "REFRESH";
        public const string SHOW_RESULT = "SHOW_RESULT";
        public const string DECLINE_RESULT = "DECLINE_RESULT";
        public const string PROCESS_GAME_JOIN = "PROCESS_GAME_JOIN";
        public const string DECLINE_GAME_JOIN = "DECLINE_GAME_JOIN";
        public const string CHANGE_INSTANCE = "CHANGE_INSTANCE";
        public const string GAME_JOIN = "GAME_JOIN";

        public AlertButtonCommand()
		{}
	}

	/** 
    * @struct
    *  
    *  Constant for the alert message types
    *  
    *  "{"type":"error", "message": { "value" : "sample error message"}"}
    * 
    */
    public class AlertMessageType
    {
        /// <summary>
        /// Values for the dialog's "type" field; ParseFromJSONData only requires "type" to be
        /// non-empty, so strings outside this list are also accepted.
        /// </summary>
        public const string ERROR = "error";
        public const string MESSAGE = "message";
        public const string NOTIFICATION = "notification";
        public const string TOAST = "toast";
        public const string PASSWORD = "password";
        public const string INPUT = "input";
        public const string EMAIL = "email";

        public const string GAMEMODE_FANTASY = "gm_fantasy";
        public const string GAMEMODE_SOCIAL = "gm_social";
        public const string GAMEMODE_REAL = "gm_real";

        public const string CHIP_PURCHASE_THANKS = "chipPurchaseThanks";

        public AlertMessageType()
        {}
    }

    /** 
    * @struct
    * 
      *  Constant for the alert error codes
      * 
      * "{"type":"error", "message":{"code":"1001", "value":"sample error message"}}"
    * 
    */
    public class AlertMessageCode
    {
        /// <summary>
        /// Codes are strings and are compared as text, not as numbers.
        /// </summary>
        public const string SYSTEM_FAIL = "1001";
        public const string AUTH_FAIL = "1002";
        public const string PURCHASE_FAIL = "1003";
        public const string APP_SYSTEM_FAIL = "1004";
        public const string APP_AUTH_FAIL = "1005";
        public const string LOCATION_AUTH_FAIL = "1020";
        /// <summary>
        /// GetAlertDialogInfo sets this for HTTP 400, 404, 408, 500 and 503.
        /// </summary>
        public const string UNABLE_TO_REACH_SERVER = "1100";
        public const string GAME_JOIN ="1006";
        public const string FORGOT_PASSWORD = "1007";
        public const string APP_INSTALL = "1009";
        public const string SIDE_BET_ACCEPT = "1010";
        public const string ADD_CHIPS_SUCCESS = "1021";
        public const string THANKS_EMAIL = "1026";

        public const string REDIRECTION = "1030";
        public const string AGE_VERIFICATION = "1031";

        /// <summary>
        /// The leading zero is part of the value, so "503" would not match.
        /// </summary>
        public const string SERVER_MAINTENANCE = "0503";


        public AlertMessageCode()
        {}
    }

}
