/*
 * Builds a grid of squaresX by squaresZ copies of gridPrefab once at start, each parented to this
 * object. Copy (i, j) sits at local (i*spacing, 0, j*spacing); with spacing 2, copy (3, 1) lands
 * at (6, 0, 2). Each copy's own scale is multiplied by scaleSize.
 */
using UnityEngine;

public class CubeGrid : MonoBehaviour {
    
    public int squaresX;
    public int squaresZ;

    public float spacing;
    public float scaleSize;
    public GameObject gridPrefab;

    void Start () {
        for (int i = 0; i < squaresX; i++)
        {
            for (int j = 0; j < squaresZ; j++)
            {
                GameObject square = Instantiate(gridPrefab);
                square.transform.parent = transform;
                Vector3 newPos = new Vector3();
                newPos.x = i * spacing;
                newPos.z = j * spacing;
                square.transform.localPosition = newPos;
                Vector3 newScale = square.transform.localScale;
                newScale *= scaleSize;
                square.transform.localScale = newScale;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnValidate()
    {

    }
}
