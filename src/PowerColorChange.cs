/*
 * Fades the mesh colour toward the powered or unpowered colour as Power and Unpower calls arrive,
 * starting from the inherited powered flag.
 */
using UnityEngine;

public class PowerColorChange : Powerable {

    public Color poweredCol;
    public Color unpoweredCol;

    Material _mat;
    Color _targetCol;
	// Use this for initialization
	void Start () {
        _mat = GetComponent<MeshRenderer>().material;
        if(powered)
        {
            _targetCol = poweredCol;
        }
        else
        {
            _targetCol = unpoweredCol;
        }
	}
	
	// Update is called once per frame
	void Update () {

        // Moves 10% of the remaining gap each frame, so the speed depends on frame rate: a gap of
        // 1 shrinks to about 0.35 after ten frames.
        _mat.color = Color.Lerp(_mat.color, _targetCol, 0.1f);
    }

    public override void Power()
    {
        powered = true;
        _targetCol = poweredCol;
    }

    public override void Unpower()
    {
        powered = false;
        _targetCol = unpoweredCol;
    }
}
