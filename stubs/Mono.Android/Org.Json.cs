// Stands in for the org.json library of the Android OS (Org.Json): hands on to System.Text.Json.
using System;
using System.Text.Json.Nodes;
using Android.Runtime;

namespace Org.Json
{
    [Register("org/json/JSONObject", DoNotGenerateAcw = true)]
    public partial class JSONObject : Java.Lang.Object
    {
        readonly JsonObject obj;
        public JSONObject() { obj = new JsonObject(); }
        public JSONObject(string json) { obj = JsonNode.Parse(json) as JsonObject ?? throw new JSONException("not a JSON object"); }
        public JSONObject(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { obj = new JsonObject(); }
        public bool Has(string name) => obj.ContainsKey(name);
        public string GetString(string name) => obj[name]?.ToString() ?? throw new JSONException("No value for " + name);
        public string OptString(string name, string fallback = "") => obj[name]?.ToString() ?? fallback;
        /// <summary>
        /// A value that int.Parse rejects, such as 2.5, throws FormatException here, whereas
        /// org.json truncates a double to int.
        /// </summary>
        public int GetInt(string name) => obj[name] != null ? int.Parse(obj[name].ToString()) : throw new JSONException("No value for " + name);
        public JSONObject Put(string name, string value) { obj[name] = value; return this; }
        public JSONObject Put(string name, int value) { obj[name] = value; return this; }
        public override string ToString() => obj.ToJsonString();
    }

    public partial class JSONException : Java.Lang.Exception
    {
        public JSONException(string message) : base(message) { }
    }
}
