using UnityEngine;

/// <summary>
/// Gate that powers its outputs only once at least powerCount inputs are on; each input calls Power
/// or Unpower once.
/// </summary>
public class MultiInputPower : Powerable
{
    public int powerCount;

    public int curPowerCount = 0;

    public Powerable[] poweredObjects;

    MeshRenderer mrenderer;

    public Color poweredColor, unpoweredColor;

	void Start ()
    {
        mrenderer = GetComponent<MeshRenderer>();
		// Pushes the starting state to every output, so outputs match even when curPowerCount
		// starts preset in the inspector.
		if(curPowerCount >= powerCount)
        {
            SendPower();
            mrenderer.material.color = poweredColor;
            powered = true;
        }
        else
        {
            UnpowerAll();
            mrenderer.material.color = unpoweredColor;
            powered = false;
        }
	}
	
	void Update ()
    {
		
	}

    public override void Power()
    {
        // Power and Unpower must come in pairs; an extra Unpower drives the count below zero and
        // later inputs then fall short.
        curPowerCount++;
        if (curPowerCount >= powerCount)
        {
            powered = true;
            SendPower();
            mrenderer.material.color = poweredColor;
        }
    }

    public override void Unpower()
    {
        curPowerCount--;
        // Below the threshold every Unpower re-sends Unpower to all outputs, not only the first
        // one that crosses it.
        if (curPowerCount < powerCount)
        {
            powered = false;
            UnpowerAll();
            mrenderer.material.color = unpoweredColor;
        }
    }

    void SendPower()
    {
        if (poweredObjects != null)
        {
            foreach (Powerable p in poweredObjects)
            {
                p.Power();
            }
        }
    }

    void UnpowerAll()
    {
        if (poweredObjects != null)
        {
            foreach (Powerable p in poweredObjects)
            {
                p.Unpower();
            }
        }
    }
}
