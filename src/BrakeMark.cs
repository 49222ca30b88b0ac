using UnityEngine;

public class BrakeMark : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		Invoke("DestroySelf", 1f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void DestroySelf()
	{
		Destroy(transform.gameObject);
	}
}
