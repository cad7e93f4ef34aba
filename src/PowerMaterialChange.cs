/*
 * Swaps the mesh's material between powerMat and unpoweredMat on Power and Unpower, keeping the
 * powered flag in step.
 */
using UnityEngine;

public class PowerMaterialChange : Powerable {

    public Material powerMat, unpoweredMat;

    public override void Power()
    {
        powered = true;
        GetComponent<MeshRenderer>().material = powerMat;
    }

    public override void Unpower()
    {
        powered = false;
        GetComponent<MeshRenderer>().material = unpoweredMat;
    }
}
