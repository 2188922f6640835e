using UnityEngine;
using UnityEngine.UI;

public class typemenu : MonoBehaviour {
	// Shows how many hints the player has.
	public Text has;

	public void refreshhas()
	{
		has.text = main.ins.hintnumber.ToString();
	}
}
