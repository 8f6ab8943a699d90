/*
 * Wraps Unity PlayerPrefs with shared key names and adds storage for bools and string lists. Bools
 * are stored as the ints 1 or 0, and lists are stored as one comma-joined string.
 */
using System;
using UnityEngine; 
using System.Collections.Generic;

public class Prefs : MonoBehaviour {
  public static string IsStartedKey         = "com.velvarex.freekick.isstarted";
  public static string TotalGoalsKey        = "com.velvarex.freekick.totalgoals";
  public static string TotalPointsKey       = "com.velvarex.freekick.totalpoints";
  public static string CurrentBallsKey      = "com.velvarex.freekick.currentballs";
  public static string AdsDisabled          = "com.velvarex.freekick.adsdisabled";
  public static string RateStatus           = "com.velvarex.freekick.ratestatus";
  public static string OwnedBallsKey        = "com.velvarex.freekick.ownedballs";
  public static string BestScoreKey         = "com.velvarex.freekick.bestscore";
  public static string BestScoreFreeKey     = "com.velvarex.freekick.bestscorefree";
  public static string HasKidsModeKey       = "com.velvarex.freekick.haskidsmode";
  public static string IsUsingKidsModeKey   = "com.velvarex.freekick.isusingkidsmode";
  public static string HasDoublePointsKey   = "com.velvarex.freekick.hasdoublepoints";
  public static string IsUsingDoublePointsKey = "com.velvarex.freekick.isusingdoublepoints";
  
  void Start() {}

  void Update() {}

  public static void SetBool(string key, bool x) {
    PlayerPrefs.SetInt(key, x ? 1 : 0);
  }

  public static bool GetBool(string key) {
    // A missing key reads as 0, so unset keys give false; any nonzero stored int counts as true.
    return PlayerPrefs.GetInt(key) == 0 ? false : true;
  }

  public static void SetInt(string key, int x) {
    PlayerPrefs.SetInt(key, x);
  }

  public static int GetInt(string key) {
    return PlayerPrefs.GetInt(key);
  }

  public static void SetString(string key, string x) {
    PlayerPrefs.SetString(key, x);
  }

  public static string GetString(string key) {
    return PlayerPrefs.GetString(key);
  }

  public static void SetStringList(string key, List<string> x) {
    if (x != null) {
      // An item that contains a comma comes back as separate items. A null list leaves the stored
      // value unchanged, while an empty list stores an empty string.
      string stringToSave = String.Join(",", x.ToArray());
      PlayerPrefs.SetString(key, stringToSave);
    }
  }

  public static List<string> GetStringList(string key) {
    string valueToRead = PlayerPrefs.GetString(key);
    // An unset or empty value splits into one empty element, so it comes back as a list holding a
    // single "" entry rather than an empty list; "a,b" gives ["a","b"].
    string[] listToRead = valueToRead.Split(',');
    List<string> result = new List<string>(listToRead.Length);
    result.AddRange(listToRead);
    return result;
  }

  public static void Dump() {}

}
