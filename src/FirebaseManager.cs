/*
 * Static helpers that send game events and user properties to Firebase Analytics. Most build one
 * or more Parameter values from their arguments and pass them to LogEvent. Level start and level
 * up use Firebase's predefined event and parameter names. Win, loss and challenge events use
 * custom event names with empty parameter names.
 */
using UnityEngine;
using Firebase.Analytics;

public class FirebaseManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// These hold the same strings that EventLevelWin and EventLevelLost pass directly to LogEvent.
	/// </summary>
	public static string UserLevelWin = "level_win";
	public static string UserLevelLost =  "level_lost";
    
	public static void EventLevelStart(int level)
	{
		FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLevelStart, FirebaseAnalytics.ParameterLevelName, level);
	}

	public static void EventLevelUp(int stars, int level)
	{
		Parameter[] parameters = {
			new Parameter(FirebaseAnalytics.ParameterScore, stars),
			new Parameter(FirebaseAnalytics.ParameterLevelName, level)
		};
		FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLevelUp, parameters);
	}

	public static void EventLevelLost(int level)
	{
		FirebaseAnalytics.LogEvent("level_lost", new Parameter(string.Empty, level));
	}

	public static void EventLevelWin(int level)
	{
		FirebaseAnalytics.LogEvent("level_win", new Parameter(string.Empty, level));
	}

	public static void EventLevelWinChallenge(int level, int bestTime)
	{
		Parameter[] parameters = {
			new Parameter(string.Empty, level),
			new Parameter(string.Empty, bestTime)
		};
		FirebaseAnalytics.LogEvent("level_win_challenge", parameters);
	}

	public static void EventTutorialBegin()
	{
		FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventTutorialBegin);
	}

	public static void EventTutorialComplete()
	{
		FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventTutorialComplete);
	}

	public static void EventPresentOffer(string id, string category, string name, double price, string currency, int quantity)
	{
		Parameter[] parameters = {
			new Parameter(FirebaseAnalytics.ParameterItemId, id),
			new Parameter(FirebaseAnalytics.ParameterItemCategory, category),
			new Parameter(FirebaseAnalytics.ParameterItemName, name),
			new Parameter(FirebaseAnalytics.ParameterPrice, price),
			new Parameter(FirebaseAnalytics.ParameterCurrency, currency),
			new Parameter(FirebaseAnalytics.ParameterQuantity, quantity)
		};

	}

	/// <summary>
	/// The caller supplies the event name and the name of its single integer parameter, as it does
	/// for EventShopCharacter.
	/// </summary>
	public static void EventClickButton(string  name, string para, int value)
	{
		 
		FirebaseAnalytics.LogEvent(name, new Parameter(para, value));
	}

	public static void EventShopCharacter(string name, string para, int value)
	{
		FirebaseAnalytics.LogEvent(name, new Parameter(para, value));
	}

	/// <summary>
	/// Sets the sign-up method property to a fixed value and then stores the level under the
	/// caller's property name. The level is converted to text because SetUserProperty takes string
	/// values.
	/// </summary>
	public static void SetUserLevel(string eventName, int currentLevel)
	{
		FirebaseAnalytics.SetUserProperty(
		FirebaseAnalytics.UserPropertySignUpMethod,
		"Google");
		FirebaseAnalytics.SetUserProperty(eventName, currentLevel.ToString());

	}

}
