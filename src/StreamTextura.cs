/*
 * At Start, shows the Android fallback texture and link on this renderer on every platform; the
 * other fields are not read here and Update is empty.
 */
using UnityEngine;

public class StreamTextura : MonoBehaviour {
	
	public string adresaPromoTxt;	
	private string adresaOdkazu;
	
	public Texture2D zalozniTexturaAndroid;
	public string zalozniOdkazAndroid;
	
	public Texture2D zalozniTexturaIOS;
	public string zalozniOdkazIOS;
	
	private GameObject go;
	
	void Start ()
	{
		adresaOdkazu = zalozniOdkazAndroid;
		renderer.material.mainTexture = zalozniTexturaAndroid;
		
		go = gameObject;
	}
	
	void Update ()
	{
		
	}
}
