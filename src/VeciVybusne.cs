/*
 * Explosive scorable item. Like Veci, it scores the first time it moves more than 0.5 units from
 * the position saved at 2 s, and it also scores when it explodes. Setting exploduj or
 * explodujVlnou makes the next Update swap in the exploded mesh and texture, play a sound, spawn
 * an effect and push everything within radiusExploze. Nearby explosives get explodujVlnou, so
 * blasts chain from frame to frame. A vehicle collision sets exploduj and makes radius and force
 * 20% larger.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(AudioSource))]
public class VeciVybusne : VeciObecne{
	
	public int body;
	public Vector3 offsetCisla;
	
	public bool exploduj;
	public bool explodujVlnou;
	private bool explodovano;
	public Mesh vybuchnutyModel;
	public Texture2D vybuchnutaTextura;
	
	private Vector3 statickaPozice;
	
	public float radiusExploze = 5.0f;
	public float silaExploze = 1500.0f;
	
	void Awake ()
	{
		Inicializace();
		
		gameObject.tag = "VeciVybusne";
		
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
				ZapocitejVec();
			}
		}
	}
	
	void Update ()
	{
		// explodovano makes the blast run only once, even though the triggering flags stay set.
		if (!explodovano)
		{
			if (exploduj || explodujVlnou)
			{
				if (vybuchnutyModel != null)
				{
					gameObject.GetComponent<MeshFilter>().mesh = vybuchnutyModel;
				}
				
				if (vybuchnutaTextura != null)
				{
					renderer.material.mainTexture = vybuchnutaTextura;
				}
				
				engineAU.PlayOneShot(engine.VratNahodnyZvuk(engine.AudioVybuchy));
				explodovano = true;
				
				if (!zapocitano) //pokud se nezapocitala, tak se zapocitej
				{
					ZapocitejVec();
				}
				
				Instantiate(engine.vybuchPrefab, tr.position, Quaternion.identity);
				
				if (explodujVlnou)
				{
					// A chained blast is half as large again: a radius of 5 becomes 7.5, or 6
					// becomes 9 after one vehicle hit.
					radiusExploze = radiusExploze + radiusExploze/2;
				}
				
				Collider[] hitColliders = Physics.OverlapSphere(tr.position, radiusExploze);
				foreach (Collider hit in hitColliders)
				{
					if (hit.tag == "Zombie Prefab")
					{
						hit.GetComponent<Zombie>().zabijVybuchem = true;
					}
					
					if (hit.tag == "VeciVybusne")
					{
						// A neighbour explodes in its own next Update. This object is also in the
						// overlap, but it is already marked explodovano, so it does not fire
						// again.
						hit.GetComponent<VeciVybusne>().explodujVlnou = true;
					}
					
					if (hit.tag == "Player")
					{
						// The knock-back trigger is skipped while the Player is already in that
						// state, so overlapping blasts do not restart it; the camera shake still
						// starts.
						if (!kozaAnimator.GetCurrentAnimatorStateInfo(0).IsName("Vybuch_Odhozeni"))
						{
							kozaAnimator.SetTrigger("VybuchOdhodilTrigger");
							ovladani.kozaSchopnosti = false;
						}
						
						Camera.main.GetComponent<Trepani>().zapniTrepani = true;
						
						print("Odhazuju vybuchem");
					}
					
					// Every rigidbody in range is pushed, including the Player and this item, with
					// an upward modifier of 3.
					if (hit && hit.rigidbody)
					{
						hit.rigidbody.AddExplosionForce(silaExploze, tr.position, radiusExploze, 3.0f);
					}
					
					if (hit.tag == "Vozidlo")
					{
						hit.GetComponent<Vozidlo>().jede = false;
					}
				}
			}
		}
		
		TestujPohyb();
		
		NastavIsKinematic();
	}
	
	protected override void OnCollisionEnter (Collision collision)
	{
		base.OnCollisionEnter(collision);
		
		if (collision.gameObject.tag == "Vozidlo")
		{
			exploduj = true;
			
			// Each vehicle hit before the blast compounds the increase: two hits give a radius of
			// 5 × 1.44 = 7.2.
			radiusExploze *= 1.2f;
			silaExploze *= 1.2f;
		}
	}
	
	void ZapocitejVec ()
	{
		// Marks the item as scored first, so the movement test and the blast path count it only
		// once between them.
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
