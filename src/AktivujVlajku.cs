/*
 * On wake, reads the saved GrafikaPostProces setting and shows the object either as simulated
 * cloth or as its plain mesh, never both.
 */
using UnityEngine;

public class AktivujVlajku : MonoBehaviour
{
	private void Awake()
	{
		// Only the value 1 selects cloth; a missing key reads as 0 and falls through to the plain
		// mesh.
		if (PlayerPrefs.GetInt("GrafikaPostProces") == 1)
		{
			gameObject.GetComponent<MeshRenderer>().enabled = false;
			gameObject.GetComponent<InteractiveCloth>().enabled = true;
			gameObject.GetComponent<ClothRenderer>().enabled = true;
		}
		else
		{
			gameObject.GetComponent<MeshRenderer>().enabled = true;
			gameObject.GetComponent<InteractiveCloth>().enabled = false;
			gameObject.GetComponent<ClothRenderer>().enabled = false;
		}
	}

	private void Update()
	{
	}
}
