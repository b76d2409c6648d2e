/*
 * Keeps the game-wide language in a static field, loads it from PlayerPrefs when the component
 * starts, and saves it each time SetLanguage or SwitchLanguage changes it.
 */
using UnityEngine;

public class A_Language : MonoBehaviour {

	public enum L{
		TURKISH=0,
		ENGLISH=1,
	}

	public static L language;

	static string LanguageStringName(
		L l
	){
		switch(l){
		case L.ENGLISH:
			return "ENGLISH";
		case L.TURKISH:
			return "TURKISH";
		}
		return "NULL";
	}

	public static void SwitchLanguage(
	){
		switch (language) {
			case L.ENGLISH:
				SetLanguage(L.TURKISH);
				break;
			case L.TURKISH:
				SetLanguage(L.ENGLISH);
				break;
		}
	}
	
	void Start () {

		// A missing key falls back to English; any other unknown string leaves language at its
		// prior value, which is TURKISH (0) until something sets it.
		string sLanguage = PlayerPrefs.GetString("Language",LanguageStringName(L.ENGLISH));
		print("PlayerPrefs language is " + sLanguage);

		switch(sLanguage){
		case "ENGLISH":
			language = L.ENGLISH;
			break;
		case "TURKISH":
			language = L.TURKISH;
			break;
		}
	
	}

	public static void SetLanguage(
		L newLanguage
	){
		language = newLanguage;
		print("new language is " + LanguageStringName(newLanguage));
		PlayerPrefs.SetString("Language",LanguageStringName(newLanguage));
	}
	
	void Update () {
	
	}

}
