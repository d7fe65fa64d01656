/*
 * Breakable collectible box whose colour and index come from its name. A box already recorded as
 * taken deactivates at start. Contact with layer-9 objects wears its life down. At zero life it
 * spawns an effect, plays its sound, hides itself, turns off its colliders and records itself as
 * taken. It is destroyed a set number of frames later.
 */
using UnityEngine;

public class ItemLifeScript : MonoBehaviour
{
	public GameObject destroyEffectPrefab;

	public float life = 50;
	
	private int index;
	private string boxColor;

	/// <summary>
	/// Keeps the dead box alive for 60 LateUpdate frames, so its sound can play.
	/// </summary>
	private int destroyDelayCount = 60;

	// Use this for initialization
	void Start () 
	{
		string[] nameToks = name.Split ('_');
		// The name needs at least three underscore-separated parts with a numeric third, or this
		// throws.
		index = int.Parse (nameToks [2]);
		boxColor = nameToks [1];

		bool isTaken = CarSetupData.getBoxTaken (boxColor, index);

		if (isTaken) {
			gameObject.SetActive (false);
		}
	}
	
	void LateUpdate()
	{
		if(life <=0)
		{
			if(destroyDelayCount<=0)
			{
				GameObject.Destroy(gameObject);
			}
			else
			{
				destroyDelayCount--;
			}
		}
	}

	public void ObjectHit(float damage)
	{
		if (life <= 0)
			return;

		// Removes one life per call, whatever damage is passed.
		life --;

		if (life <= 0)
		{
			PlayDead();
		}
	}

	public void ObjectBreakHit(float damage)
	{
		if (life <= 0)
			return;

		if (damage <= 0)
			return;

		life -= damage;

		if (life <= 0)
		{
			PlayDead();
		}
	}

	private void PlayDead()
	{
		if (destroyEffectPrefab != null)
		{
			Instantiate(destroyEffectPrefab, gameObject.transform.position, Quaternion.identity);
		}

		if (audio != null && GameDataScript.isSoundOn && !audio.isPlaying)
		{
			audio.Play ();
		}

		if (renderer != null) 
		{
			renderer.enabled = false;
		}

		Component[] allColliders = GetComponents<Collider>();

		foreach(Collider col in allColliders)
		{
			col.enabled = false;
		}

		CarSetupData.setBoxTaken (boxColor, index);
	}

	void OnCollisionStay(Collision collision) 
	{
		if(collision.collider.transform.root.gameObject.layer == 9)
		{
			//check life
			if (life <= 0)
				return;

			// The box's own squared speed; 23 is about 4.8 units per second.
			float hitMag = rigidbody.velocity.sqrMagnitude;
			bool obsHasGravity = rigidbody.useGravity;

			// A slow, gravity-driven contact wears off 1 life. Any other contact deals 51, which
			// exceeds the default life of 50 and breaks the box at once.
			if (hitMag < 23f && obsHasGravity )
			{
				ObjectHit(1);
			}
			else
			{
				ObjectBreakHit(51);
			}
		}
	}
}
