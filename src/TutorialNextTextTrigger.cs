using UnityEngine;
using UnityEngine.UI;

public class TutorialNextTextTrigger : MonoBehaviour {

    public Text disableText;
    public Text enableText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any collider entering swaps the texts. The trigger then destroys itself so later entries do
    /// nothing.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        disableText.gameObject.SetActive(false);
        enableText.enabled = true;
        Object.Destroy(gameObject);
    }
}
