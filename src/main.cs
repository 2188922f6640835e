using UnityEngine;

public class main : MonoBehaviour {
	private static main _ins;
	public int hintnumber;
	public static main ins
	{
		get
		{
			if(_ins==null)
			{
				_ins = GameObject.FindObjectOfType<main>();
			}
			return _ins;
		}
	}

	void Awake () {
		// Reads back the hints that banner saved, so they survive a restart.
		hintnumber = PlayerPrefs.GetInt("hintnumber");
	}
}
