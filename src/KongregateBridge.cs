using UnityEngine;

public class KongregateBridge : MonoBehaviour
{
public bool isKongregate;
public int userId;
[System.NonSerialized]
public static string username = "Guest";
public string gameAuthToken = string.Empty;

public void OnKongregateAPILoaded (object userInfoString)
	{
	isKongregate = true;

	Debug.Log("ON KONG");
	
	string[] userInfoParts = ((string) userInfoString).Split('|');
	userId = int.Parse(userInfoParts[0]);
	username = userInfoParts[1];
	gameAuthToken = userInfoParts[2];
	
	}
	
	public void Awake()
	{
	//This is what receives the message from the Kongregate API
	DontDestroyOnLoad(this);

	//This asks the SWF to initiate communication with the API
	Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){" + " kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');" + "}");
	Application.LoadLevel("Menu");
	}
	
	public void Update()
	{
	Application.ExternalCall("kongregate.stats.submit", "Longest_distance_traveled", PlayerPrefs.GetInt("Player Score"));
	}
}
