// Stand-in for the SmartFox 2X client API's Sfs2X.SmartFox (not the real client): JSON over HTTP to the game server stand-in instead of the binary socket protocol.
//
// Wire format (the game server stand-in in stubs/server answers it):
// - Connect(host, port): POST http://host:port/sfs/connect with the body {}.
// - Every request is a POST of a JSON body to http://host:port/sfs/<name>, sent one after another in
//   the order of Send:
//     login                 {"zone", "userName", "password", "params": {SFSObject}}
//     logout                {}
//     extension/<cmd>       {"cmd", "params": {SFSObject}, "roomId": null}
//     publicmessage         {"message", "params": {SFSObject} or null}
//     privatemessage        {"message", "recipient": <user id>, "params": null}
//     setuservariables      {"variables": {name: value}}
//     leaveroom             {"roomId": <id of the last joined room> or null}
//   An SFSObject goes as a JSON object of its values (nested SFSObject -> object, SFSArray -> array).
// - Every reply is {"events": [{"type": "<SFSEvent value>", "params": {...}}, ...]}, with the type
//   strings of SFSEvent (connection, connectionLost, connectionRetry, connectionResume, login,
//   loginError, logout, socketError, publicMessage, privateMessage, extensionResponse, roomJoin,
//   userEnterRoom, userExitRoom, userCountChange, userVariablesUpdate, pingPong).
//   The params become BaseEvent.Params by key:
//     "user", "sender" -> a User from {"id", "name", "variables": {name: value}}
//     "room"           -> a Room from {"id", "name"} (an optional "users": [user, ...] fills UserList)
//     "params", "data" -> an SFSObject from the JSON object
//     "errorCode"      -> a short
//     anything else    -> a plain value: string, bool, number (int when integral and in range, else
//                         long or double), null; an object -> SFSObject, an array -> SFSArray.
//   The same user id or room id gives the same User or Room object, whose name and variables the
//   later events update.
// - The replies' events are queued and reach the listeners only from ProcessEvents() (on the main
//   thread), never from the HTTP thread. A failed request (refused, HTTP error such as 404, reply not
//   JSON) queues nothing, except: a failed connect queues CONNECTION {success: false, errorMessage},
//   a failed login queues LOGIN_ERROR {errorMessage}.
// - While posts are out, the player's frames wait on them (in real time, up to a frame's length
//   each), as on WWW requests.
// - A message that the server sends unasked (a push: an extension response, a chat message, ...) is
//   a file in the same form as a reply, handed in by the host (the typed line `push <file>`); its
//   events are queued on the client that connected last, as if they came over its connection.
// - State: IsConnecting from Connect until the connect reply; IsConnected from the arrival of a
//   CONNECTION event with success true; MySelf and CurrentZone (the "zone" param, else the zone of
//   the LoginRequest) from the LOGIN event; ROOM_JOIN adds to JoinedRooms, USER_ENTER_ROOM and
//   USER_EXIT_ROOM update the room's users (the own user's exit leaves the room); LOGOUT and
//   CONNECTION_LOST clear the session. Disconnect() ends the connection at once and queues
//   CONNECTION_LOST {reason: "manual"}; replies of requests sent before it are dropped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Logging;
using Sfs2X.Requests;

namespace Sfs2X
{
    public class SmartFox
    {
        // An event of a reply, kept as JSON until ProcessEvents turns it into a BaseEvent.
        private class RawEvent
        {
            public string Type;
            public JsonElement Params;
        }

        private static readonly HttpClient Http = new HttpClient();

        private readonly object mLock = new object();
        private readonly List<object> mQueue = new List<object>();
        private readonly Dictionary<string, List<EventListenerDelegate>> mListeners = new Dictionary<string, List<EventListenerDelegate>>();
        private readonly Dictionary<LogLevel, List<EventListenerDelegate>> mLogListeners = new Dictionary<LogLevel, List<EventListenerDelegate>>();
        private readonly Dictionary<int, SFSUser> mUsers = new Dictionary<int, SFSUser>();
        private readonly Dictionary<int, SFSRoom> mRooms = new Dictionary<int, SFSRoom>();
        private readonly List<Room> mJoinedRooms = new List<Room>();
        private Task mLastPost = Task.CompletedTask;
        private int mGeneration;
        private volatile bool mConnected;
        private volatile bool mConnecting;
        private string mLoginZone;

        public SmartFox()
        {
        }

        // Kept for src; there is no socket here, every call is HTTP anyway.
        public bool UseBlueBox { get; set; }

        public bool IsConnected
        {
            get { return mConnected; }
        }

        public bool IsConnecting
        {
            get { return mConnecting; }
        }

        public string CurrentIp { get; private set; }

        public int CurrentPort { get; private set; }

        public string CurrentZone { get; private set; }

        public User MySelf { get; private set; }

        public List<Room> JoinedRooms
        {
            get { return new List<Room>(mJoinedRooms); }
        }

        internal Room LastJoinedRoom
        {
            get { return mJoinedRooms.Count > 0 ? mJoinedRooms[mJoinedRooms.Count - 1] : null; }
        }

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            List<EventListenerDelegate> list;
            if (!mListeners.TryGetValue(eventType, out list))
            {
                list = new List<EventListenerDelegate>();
                mListeners[eventType] = list;
            }
            list.Add(listener);
        }

        public void RemoveAllEventListeners()
        {
            mListeners.Clear();
        }

        public void AddLogListener(LogLevel level, EventListenerDelegate listener)
        {
            List<EventListenerDelegate> list;
            if (!mLogListeners.TryGetValue(level, out list))
            {
                list = new List<EventListenerDelegate>();
                mLogListeners[level] = list;
            }
            list.Add(listener);
        }

        public void Connect(string host, int port)
        {
            if (mConnected || mConnecting)
            {
                Log(LogLevel.WARN, "Connect ignored: already connected or connecting to " + CurrentIp + ":" + CurrentPort);
                return;
            }
            CurrentIp = host;
            CurrentPort = port;
            mConnecting = true;
            lock (mLock)
            {
                mGeneration++;
            }
            Log(LogLevel.INFO, "Connecting to " + host + ":" + port);
            Post("connect", "{}", SFSEvent.CONNECTION);
        }

        public void Disconnect()
        {
            bool wasOpen;
            lock (mLock)
            {
                mGeneration++;
                wasOpen = mConnected || mConnecting;
                mConnected = false;
                mConnecting = false;
                if (wasOpen)
                {
                    Hashtable args = new Hashtable();
                    args["reason"] = "manual";
                    mQueue.Add(new SFSEvent(SFSEvent.CONNECTION_LOST, args));
                }
            }
            ClearSession();
        }

        public void Send(IRequest request)
        {
            BaseRequest req = request as BaseRequest;
            if (req == null)
                throw new ArgumentException("Unknown request: " + request);
            if (!mConnected)
            {
                Log(LogLevel.WARN, "Request " + req.Path + " not sent: not connected");
                return;
            }
            string failureEvent = null;
            if (req is LoginRequest)
            {
                mLoginZone = ((LoginRequest)req).ZoneName;
                failureEvent = SFSEvent.LOGIN_ERROR;
            }
            Log(LogLevel.DEBUG, "Sending " + req.Path);
            Post(req.Path, req.ToBody(this).ToJsonString(SFSJson.Options), failureEvent);
        }

        // Dispatches the queued events to their listeners, in order, on the caller's thread.
        public void ProcessEvents()
        {
            List<object> batch;
            lock (mLock)
            {
                if (mQueue.Count == 0)
                    return;
                batch = new List<object>(mQueue);
                mQueue.Clear();
            }
            foreach (object item in batch)
            {
                RawEvent raw = item as RawEvent;
                BaseEvent evt = raw != null ? ToEvent(raw) : (BaseEvent)item;
                List<EventListenerDelegate> list;
                if (evt is LoggerEvent)
                {
                    mLogListeners.TryGetValue(((LoggerEvent)evt).Level, out list);
                }
                else
                {
                    // Only the server's events change the session; the client's own (failed connect
                    // or login, manual disconnect) were applied when they were queued.
                    if (raw != null)
                        ApplyState(evt);
                    mListeners.TryGetValue(evt.Type, out list);
                }
                if (list == null)
                    continue;
                foreach (EventListenerDelegate listener in list.ToArray())
                    listener(evt);
            }
        }

        private string BaseUrl
        {
            get { return "http://" + CurrentIp + ":" + CurrentPort + "/sfs/"; }
        }

        // Posts after the previous post has ended, so the replies are queued in the order of the requests.
        private void Post(string path, string body, string failureEvent)
        {
            string url = BaseUrl + path;
            lock (mLock)
            {
                int generation = mGeneration;
                mLastPost = mLastPost.ContinueWith(t => PostAsync(url, path, body, failureEvent, generation)).Unwrap();
                sLastPost = mLastPost;
            }
        }

        // The last post of any client, for the player to wait on as on a WWW.
        private static Task sLastPost = Task.CompletedTask;

        // The posts still out (none or the last one).
        public static Task[] Pending()
        {
            Task last = sLastPost;
            return last.IsCompleted ? new Task[0] : new[] { last };
        }

        private async Task PostAsync(string url, string path, string body, string failureEvent, int generation)
        {
            string error = null;
            List<RawEvent> events = new List<RawEvent>();
            try
            {
                using (StringContent content = new StringContent(body, Encoding.UTF8, "application/json"))
                using (HttpResponseMessage response = await Http.PostAsync(url, content))
                {
                    string text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                    else
                    {
                        events = ParseEvents(text);
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }

            lock (mLock)
            {
                if (generation != mGeneration)
                    return;
                bool isConnect = failureEvent == SFSEvent.CONNECTION;
                if (error != null)
                {
                    mQueue.Add(NewLogEvent(LogLevel.WARN, "Request " + path + " failed: " + error));
                    if (failureEvent != null)
                    {
                        Hashtable args = new Hashtable();
                        if (isConnect)
                            args["success"] = false;
                        args["errorMessage"] = error;
                        mQueue.Add(new SFSEvent(failureEvent, args));
                    }
                }
                else
                {
                    foreach (RawEvent raw in events)
                    {
                        // The connection is open from the moment its reply is here, so that
                        // ProcessEvents delivers it.
                        if (isConnect && raw.Type == SFSEvent.CONNECTION && IsTrue(raw.Params, "success"))
                        {
                            mConnected = true;
                            sConnected = this;
                        }
                        mQueue.Add(raw);
                    }
                }
                if (isConnect)
                    mConnecting = false;
            }
        }

        // The events of a reply: {"events": [{"type", "params"}, ...]}.
        private static List<RawEvent> ParseEvents(string text)
        {
            List<RawEvent> events = new List<RawEvent>();
            using (JsonDocument doc = JsonDocument.Parse(text))
            {
                JsonElement list;
                if (doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("events", out list) && list.ValueKind == JsonValueKind.Array)
                {
                    foreach (JsonElement e in list.EnumerateArray())
                    {
                        JsonElement type, args;
                        if (e.ValueKind != JsonValueKind.Object || !e.TryGetProperty("type", out type) || type.ValueKind != JsonValueKind.String)
                            continue;
                        RawEvent raw = new RawEvent();
                        raw.Type = type.GetString();
                        raw.Params = e.TryGetProperty("params", out args) ? args.Clone() : default(JsonElement);
                        events.Add(raw);
                    }
                }
            }
            return events;
        }

        // The client that connected last: the one the game server's unasked messages reach.
        private static SmartFox sConnected;

        // Queues the events of a message that the server sends unasked (text in the form of a reply),
        // as they would come over the open connection; false when no client is connected.
        public static bool Push(string text)
        {
            SmartFox sfs = sConnected;
            if (sfs == null || !sfs.mConnected)
                return false;
            List<RawEvent> events = ParseEvents(text);
            lock (sfs.mLock)
            {
                sfs.mQueue.AddRange(events);
            }
            return true;
        }

        private static bool IsTrue(JsonElement args, string key)
        {
            JsonElement val;
            return args.ValueKind == JsonValueKind.Object && args.TryGetProperty(key, out val) && val.ValueKind == JsonValueKind.True;
        }

        // Session state that follows from an event, set before its listeners run.
        private void ApplyState(BaseEvent evt)
        {
            Room room = evt.Params["room"] as Room;
            User user = evt.Params["user"] as User;
            switch (evt.Type)
            {
                case SFSEvent.LOGIN:
                    MySelf = user;
                    CurrentZone = (evt.Params["zone"] as string) ?? mLoginZone ?? string.Empty;
                    break;
                case SFSEvent.LOGOUT:
                    ClearSession();
                    break;
                case SFSEvent.CONNECTION_LOST:
                    mConnected = false;
                    mConnecting = false;
                    ClearSession();
                    break;
                case SFSEvent.ROOM_JOIN:
                    if (room != null && !mJoinedRooms.Contains(room))
                        mJoinedRooms.Add(room);
                    break;
                case SFSEvent.USER_ENTER_ROOM:
                    if (room != null && user != null)
                        ((SFSRoom)room).AddUser(user);
                    break;
                case SFSEvent.USER_EXIT_ROOM:
                    if (room != null && user != null)
                    {
                        ((SFSRoom)room).RemoveUser(user);
                        if (user == MySelf)
                            mJoinedRooms.Remove(room);
                    }
                    break;
            }
        }

        private void ClearSession()
        {
            MySelf = null;
            CurrentZone = null;
            mJoinedRooms.Clear();
        }

        private BaseEvent ToEvent(RawEvent raw)
        {
            Hashtable args = new Hashtable();
            if (raw.Params.ValueKind == JsonValueKind.Object)
            {
                foreach (JsonProperty property in raw.Params.EnumerateObject())
                    args[property.Name] = ToParam(property.Name, property.Value);
            }
            return new SFSEvent(raw.Type, args);
        }

        private object ToParam(string key, JsonElement val)
        {
            switch (key)
            {
                case "user":
                case "sender":
                    if (val.ValueKind == JsonValueKind.Object)
                        return ToUser(val);
                    break;
                case "room":
                    if (val.ValueKind == JsonValueKind.Object)
                        return ToRoom(val);
                    break;
                case "params":
                case "data":
                    if (val.ValueKind == JsonValueKind.Object)
                        return SFSJson.ToSFSObject(val);
                    break;
                case "errorCode":
                    short code;
                    if (val.ValueKind == JsonValueKind.Number && val.TryGetInt16(out code))
                        return code;
                    break;
            }
            return SFSJson.ToValue(val);
        }

        private User ToUser(JsonElement json)
        {
            int id = GetInt(json, "id");
            string name = GetString(json, "name");
            SFSUser user;
            if (!mUsers.TryGetValue(id, out user))
            {
                user = new SFSUser(id, name);
                mUsers[id] = user;
            }
            else if (name != null)
            {
                user.Name = name;
            }
            JsonElement variables;
            if (json.TryGetProperty("variables", out variables) && variables.ValueKind == JsonValueKind.Object)
            {
                foreach (JsonProperty property in variables.EnumerateObject())
                    user.SetVariable(new SFSUserVariable(property.Name, SFSJson.ToValue(property.Value)));
            }
            return user;
        }

        private Room ToRoom(JsonElement json)
        {
            int id = GetInt(json, "id");
            string name = GetString(json, "name");
            SFSRoom room;
            if (!mRooms.TryGetValue(id, out room))
            {
                room = new SFSRoom(id, name);
                mRooms[id] = room;
            }
            else if (name != null)
            {
                room.Name = name;
            }
            JsonElement users;
            if (json.TryGetProperty("users", out users) && users.ValueKind == JsonValueKind.Array)
            {
                room.ClearUsers();
                foreach (JsonElement u in users.EnumerateArray())
                {
                    if (u.ValueKind == JsonValueKind.Object)
                        room.AddUser(ToUser(u));
                }
            }
            return room;
        }

        private static int GetInt(JsonElement json, string key)
        {
            JsonElement val;
            int result;
            if (json.TryGetProperty(key, out val) && val.ValueKind == JsonValueKind.Number && val.TryGetInt32(out result))
                return result;
            return 0;
        }

        private static string GetString(JsonElement json, string key)
        {
            JsonElement val;
            if (json.TryGetProperty(key, out val) && val.ValueKind == JsonValueKind.String)
                return val.GetString();
            return null;
        }

        private void Log(LogLevel level, string message)
        {
            lock (mLock)
            {
                mQueue.Add(NewLogEvent(level, message));
            }
        }

        private static LoggerEvent NewLogEvent(LogLevel level, string message)
        {
            Hashtable args = new Hashtable();
            args["message"] = message;
            return new LoggerEvent(level, args);
        }
    }
}
