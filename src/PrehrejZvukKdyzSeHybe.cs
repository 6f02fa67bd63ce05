using UnityEngine;

public class PrehrejZvukKdyzSeHybe : MonoBehaviour {

	public AudioSource zvuk;
	Transform tr;
	bool hybeSe;
	Vector3 predchoziPozice = Vector3.zero;

	void Awake(){
		tr = transform; //transform cachovani
		predchoziPozice = tr.position;
		// Position is compared once per second, so the sound starts or stops up to a second after
		// movement changes.
		InvokeRepeating("Prehravej", 0.0f, 1);//cim mene to bude provadet porovnavani transformu, tim mene to bude narocne na system
	}

	void Prehravej(){
		if(tr.position != predchoziPozice)
			hybeSe = true;
		else
			hybeSe = false;
		predchoziPozice = tr.position;//popravde to je vlastne to same jako predchoziPozice = transform.position;

		if(hybeSe && !zvuk.isPlaying)
			zvuk.Play();
		else if(!hybeSe && zvuk.isPlaying)
			zvuk.Stop();
	}


}
