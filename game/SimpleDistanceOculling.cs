using UnityEngine;

public class SimpleDistanceOculling : MonoBehaviour
{
    private CarMain carMain;

    CarControl carControl;

    public float renderDist = 400f;

    void Awake()
    {
        carMain = GameObject.Find("MAIN").GetComponent<CarMain>();

        carControl = carMain.getSelectedCar();
    }


    void Start()
    {

    }

    void LateUpdate()
    {

        if (carControl == null)
        {
            carControl = carMain.getSelectedCar();
            return;
        }

            
        float dist = 0f;

        if (renderer != null)
        {
            dist = Vector3.Distance(renderer.bounds.center, carControl.transform.position);
            
        }
        else
        {
            dist = Vector3.Distance(transform.position, carControl.transform.position);
        }

        if (dist > renderDist)
        {
            if (renderer != null)
            {
                renderer.enabled = false;
            }
            else
            {
                SetChildRenderers(false);
            }
            collider.enabled = false;
        } else
        {
            if (renderer != null)
            {
                renderer.enabled = true;
            } else
            {
                SetChildRenderers(true);
            }
            collider.enabled = true;
        }

    }

    private void SetChildRenderers(bool enable)
    {
        Renderer [] rends = gameObject.GetComponentsInChildren<Renderer>();
        
        for (int i = 0; i < rends.Length; ++i )
        {
            rends[i].enabled = enable;
        }
    }
}
