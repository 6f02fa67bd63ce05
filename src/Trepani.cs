/*
 * Shakes this transform each frame while zapniTrepani is set, for about 0.95 s. It then restores
 * the start position and clears the flag. The local x and y are clamped to the configured ranges
 * every shaking frame.
 */
using UnityEngine;

public class Trepani : MonoBehaviour {
	
	public float clampX0;
	public float clampX1;
	public float clampY0;
	public float clampY1;
	
	public float nasobic = 1.0f;
	
	public bool zapniTrepani;
	private Vector3 puvodniPozice;
	
	public float rychlost = 1;
	
	private Transform tr;
	
	void Start ()
	{
		puvodniPozice = gameObject.transform.position;
		tr = transform;
	}
	
	void Update ()
	{
		if (zapniTrepani)
		{
			// x and y come from the same noise sample, so they are equal. With nasobic 1 and noise
			// between 0 and 1, each lies between about -0.5 and -0.4.
			float x = ((nasobic/10) * Mathf.PerlinNoise(Time.time,Time.time) - nasobic/2);
			float y = ((nasobic/10) * Mathf.PerlinNoise(Time.time,Time.time) - nasobic/2);
			print(x + " | " + y);
			
			tr.localPosition = new Vector3(tr.localPosition.x + x , tr.localPosition.y + y, tr.localPosition.z);
			
			rychlost -= Time.deltaTime;
			// rychlost counts down from 1 by frame time, so shaking lasts about 0.95 s; it is
			// reset to 1 for the next shake.
			if (rychlost <= 0.05)
			{
				zapniTrepani = false;
				rychlost = 1;
				tr.position = puvodniPozice;
			}
			
			tr.localPosition = new Vector3(Mathf.Clamp(tr.localPosition.x, clampX0, clampX1), Mathf.Clamp(tr.localPosition.y, clampY0, clampY1), tr.localPosition.z);
		}
	}
}
