/*
 * Scorable item that stores its position two seconds after Awake. Then, every 0.2 s, it checks
 * whether it has moved more than 0.5 units. The first such move adds its points to the engine,
 * lowers the remaining-object count and spawns a floating score number. Each frame it also runs
 * the shared rest detection and kinematic logic.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(AudioSource))]
public class Veci : VeciObecne{
	
	public int body;
	public Vector3 offsetCisla;
	
	private Vector3 statickaPozice;
	
	private bool poziceUlozena;
	
	void Awake ()
	{
		Inicializace();
		
		gameObject.tag = "Veci";
		
		// The stored position is taken after 2 s, and the tests start at 2.1 s, so the position is
		// always saved before the first test.
		Invoke("UlozPoziciProBody", 2);
		InvokeRepeating("TestujPoziciProBody", 2.1f, 0.2f);
	}
	
	void UlozPoziciProBody ()
	{
		statickaPozice = tr.position;
	}
	
	void TestujPoziciProBody ()
	{
		if (Vector3.Distance(statickaPozice, tr.position) > 0.5f)
		{
			if (!zapocitano)
			{
				zapocitano = true;
				
				engine.skore += body;
				engine.zbyvaObjektu--;
				
				Transform skoreCislo = Instantiate(engine.skoreCisloPrefab, tr.position + offsetCisla, Camera.main.transform.rotation) as Transform;
				skoreCislo.GetComponent<TextMesh>().text = body.ToString();
				
				if (engine.padlRekord == false)
				{
					engine.scorePridavekLabel.text = body.ToString();
					engine.scorePridavekAnimace.animuj = true;
				}
			}
		}
	}
	
	void Update ()
	{
		TestujPohyb();
		
		NastavIsKinematic();
	}
}
