// Stand-in for Firebase.Analytics (the analytics service), which can't be had here: each event and
// user property is recorded in memory and logged.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public readonly string name;
        public readonly object value;
        public Parameter(string name, long value) { this.name = name; this.value = value; }
        public Parameter(string name, double value) { this.name = name; this.value = value; }
        public Parameter(string name, string value) { this.name = name; this.value = value; }
        public override string ToString() { return name + "=" + value; }
    }

    public static class FirebaseAnalytics
    {
        public const string EventLevelStart = "level_start", EventLevelUp = "level_up";
        public const string EventTutorialBegin = "tutorial_begin", EventTutorialComplete = "tutorial_complete";
        public const string ParameterLevelName = "level_name", ParameterScore = "score", ParameterItemId = "item_id";
        public const string ParameterItemCategory = "item_category", ParameterItemName = "item_name";
        public const string ParameterPrice = "price", ParameterCurrency = "currency", ParameterQuantity = "quantity";
        public const string UserPropertySignUpMethod = "sign_up_method";

        public static readonly List<string> events = new List<string>();
        public static readonly Dictionary<string, string> userProperties = new Dictionary<string, string>();

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            string line = name + "(" + string.Join(", ", parameters.Select(p => p.ToString())) + ")";
            events.Add(line);
            Debug.Log("Analytics event " + line);
        }
        public static void LogEvent(string name, string parameterName, int value) { LogEvent(name, new Parameter(parameterName, value)); }
        public static void SetUserProperty(string name, string value)
        {
            userProperties[name] = value;
            Debug.Log("Analytics user property " + name + "=" + value);
        }

        internal static void Reset() { events.Clear(); userProperties.Clear(); }
    }
}
