/*
 * Only exposes inspector-set flags and a texture; its Awake and Update are empty.
 */
using UnityEngine;

public class Respawn : MonoBehaviour {
	
	public bool zombieSimulant;
	public bool zombiePari;
	public bool zastavHo;
	
	public Texture2D texturaZombika;
	
	public bool muzeObzivnout = true;
	
	void Awake ()
	{
		
	}
	
	void Update ()
	{
		
	}
}
