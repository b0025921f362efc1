using UnityEngine;

public class FirstBuyDiamond : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Removes the whole popup object and its children, not only this component. This takes effect
    /// at the end of the frame.
    /// </summary>
    public void Close()
    {
		Destroy(this.gameObject);
    }
}
