using UnityEngine;

/// <summary>
/// Na popisku s plusovymi body: po nastaveni animuj se popisek ukaze cely a behem sekundy zmizi.
/// </summary>
public class AnimacePruhlednosti : MonoBehaviour {

	public bool animuj;

	private UILabel popisek;

	void Awake () {
		popisek = GetComponent<UILabel>();
	}

	void Update () {
		Color barva = popisek.color;
		if(animuj){
			barva.a = 1;
			animuj = false;
		}else{
			barva.a = Mathf.Max(barva.a - Time.deltaTime, 0);
		}
		popisek.color = barva;
	}
}
