using UnityEngine;
using UnityEngine.UI;

public class SwapCredits : MonoBehaviour
{
    public Text credits1;
    public Text credits2;
    public bool showFirst = true;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

	public void Toggle()
	{
		// showFirst must match which text starts visible. Each call shows exactly one of the two.
		if (showFirst)
		{
			credits1.enabled = false;
			credits2.enabled = true;
            showFirst = false;
		}
		else
		{
			credits1.enabled = true;
			credits2.enabled = false;
            showFirst = true;
		}
	}
}
