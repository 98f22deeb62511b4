using UnityEngine;

public class ScaleInvert : MonoBehaviour
{
	public Vector3 scaleSpeed0;
	public bool expanding;
	private Vector3 scaleSpeed;
	public float texpand;
	public float tcontract;
	public float t0;

    // Start is called before the first frame update
    void Start()
    {
		// scaleSpeed starts at zero, so the scale holds still for t0 seconds.
		Invoke("Invert", t0);
    }

    // Update is called once per frame
    void Update()
    {
		transform.localScale += scaleSpeed * Time.deltaTime;
    }

    void Invert()
	{
		// Toggles first, so starting with expanding false makes the first phase expand.
		expanding = !expanding;
		if (expanding)
		{
			scaleSpeed = scaleSpeed0;
			Invoke("Invert", texpand);
		}
		else
		{
			scaleSpeed = -scaleSpeed0;
			Invoke("Invert", tcontract);
		}
	}
}
