using UnityEngine;

public class AktivujVlajku : MonoBehaviour
{
	private void Awake()
	{
		// A missing key reads as 0, so with no saved setting the static mesh is shown.
		if (PlayerPrefs.GetInt("GrafikaPostProces") == 1)
		{
			base.gameObject.GetComponent<MeshRenderer>().enabled = false;
			base.gameObject.GetComponent<InteractiveCloth>().enabled = true;
			base.gameObject.GetComponent<ClothRenderer>().enabled = true;
		}
		else
		{
			base.gameObject.GetComponent<MeshRenderer>().enabled = true;
			base.gameObject.GetComponent<InteractiveCloth>().enabled = false;
			base.gameObject.GetComponent<ClothRenderer>().enabled = false;
		}
	}

	private void Update()
	{
	}
}
