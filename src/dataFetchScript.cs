/*
 * Finds the DB component under the object named DB and asks it for the ad configuration of this
 * account and game.
 */
using UnityEngine;

internal class dataFetchScript : MonoBehaviour {

	private DB db;
	public WWW results;
	public string gameAbbrev = string.Empty;
	public string Account = string.Empty;

	// Use this for initialization
	void Start () {
		//First connect
		db = GameObject.Find("DB").GetComponentInChildren<DB>();
		
		results = db.GET("http://www.adconfig.example/getdata/" + Account + ".php?ID=" + gameAbbrev);
	}
}
