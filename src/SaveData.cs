/*
 * Static helper that writes an integer to PlayerPrefs under a key.
 */
using UnityEngine;

public class SaveData : MonoBehaviour {
	

	// Simpan data ------------
	public static void Save(string _nama, int _point)
	{
		PlayerPrefs.SetInt(_nama, _point);
	}
	
	public static void Load()
	{
	}

}
