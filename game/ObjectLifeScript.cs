using UnityEngine;

public class ObjectLifeScript : MonoBehaviour {

    public GameObject destroyEffectPrefab;

    public float life = 100.0f;

    public bool isExplosive;

    public float explosionForce = 100f;

    public bool isMineBomb;

    GameObject destroyEffectsObj;


    int destroyDelayCount = 60;

	void Start () {
	
	}


    void LateUpdate()
    {
        if (life <= 0)
        {
            if (destroyDelayCount <= 0)
                Destroy(gameObject);
            else
                destroyDelayCount--;
        }
    }

    public void ObjectHit(float damage)
    {
        if (life <= 0)
            return;

        life--;

        if (life <= 0)
            PlayDead();
    }

    public void ObjectBreakHit(float damage)
    {
        if (life <= 0)
            return;

        if (damage <= 0)
            return;

        life -= damage;

        if (life <= 0)
            PlayDead();
    }

    void PlayDead()
    {
        if (destroyEffectPrefab != null)
            destroyEffectsObj = (GameObject)Instantiate(destroyEffectPrefab, 
                gameObject.transform.position, Quaternion.identity);

        if (isExplosive)
        {
            DetonatorForce detScript = destroyEffectsObj.GetComponent<DetonatorForce>();
            detScript.size = 20f;
            detScript.radius = 20f;
        }

        if (audio != null && GameDataScript.isSoundOn && audio.isPlaying == false)
            audio.Play();

        if (renderer != null)
            renderer.enabled = false;

        Collider[] cols = GetComponents<Collider>();
        foreach (Collider col in cols)
        {
            col.enabled = false;
        }
    }

    void OnCollisionStay(Collision collision)
    {

        if (collision.collider.transform.root.gameObject.layer == 9)
        {

            if (life <= 0)
                return;

            float sqrMag = this.rigidbody.velocity.sqrMagnitude;
            if (sqrMag < 23f && !isMineBomb)
            {
                ObjectHit(1f);
            }
            else
            {
                ObjectBreakHit(100f);

                collision.collider.transform.root.rigidbody.AddForceAtPosition
                    (-collision.collider.transform.forward * collision.collider.transform.root.rigidbody.mass * 100f,
                    collision.contacts[0].point);

                if (isExplosive)
                {
                    collision.collider.transform.root.rigidbody.AddForceAtPosition
                    (Vector3.up * collision.collider.transform.root.rigidbody.mass * explosionForce,
                    collision.contacts[0].point);
                }
            }
        }
    }
}
